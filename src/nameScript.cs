/*
 * Sets this object's GUIText to a title chosen by the loaded scene index: 4 uses tuto, and 5 to 13
 * map in order to the nine _page_slot strings. Any other index keeps the existing text.
 */
using UnityEngine;

public class nameScript : MonoBehaviour {
	public string tuto;

	public string _1_1;
	public string _1_2;
	public string _1_3;

	public string _2_1;
	public string _2_2;
	public string _2_3;

	public string _3_1;
	public string _3_2;
	public string _3_3;

	// Use this for initialization
	void Start () {
		// On screens wider than 800 pixels, the font size grows by 14.
		if(Screen.width>800)
		{
			guiText.fontSize+=14;
		}

		
		switch(Application.loadedLevel)
		{
		case 4:
			guiText.text=tuto; 
			break;
		case 5:
			guiText.text=_1_1; 
			break;
		case 6:
			guiText.text=_1_2; 
			break;
		case 7:
			guiText.text=_1_3; 
			break;

		case 8:
			guiText.text=_2_1;  
			break;
		case 9:
			guiText.text=_2_2; 
			break;
		case 10:
			guiText.text=_2_3; 
			break;

		case 11:
			guiText.text=_3_1; 
			break;
		case 12:
			guiText.text=_3_2; 
			break;
		case 13:
			guiText.text=_3_3; 
			break;

		}
	}
}
