/*
 * On start, a "win" value of 0 is flipped to 1 and scene 14 loads. Clicks forward slot 1 or 2 by
 * tag, and any other tag selects 3.
 */
using UnityEngine;

public class selectClick : MonoBehaviour {
	public launchScript lscript;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("win", -1) == 0) {
			PlayerPrefs.SetInt ("win", 1);
			Application.LoadLevel(14);
		}
	}
	
	void OnMouseDown()
	{
		if (tag == "sl1") 
		{
			lscript.select(1);
		}
		else if(tag == "sl2")
		{
			lscript.select(2);
		}
		else{
			lscript.select(3);
		}
	}
}
