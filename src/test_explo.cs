/*
 * Tints this object by level, then explodes it with s and destroys it, all within Start.
 */
using UnityEngine;

public class test_explo : MonoBehaviour {
	public MeshExploder s;
	public Color tuto;
	public Color _1_1;
	public Color _1_2;
	public Color _1_3;
	
	public Color _2_1;
	public Color _2_2;
	public Color _2_3;
	
	public Color _3_1;
	public Color _3_2;
	public Color _3_3;
	
	// Use this for initialization
	void Start () {
		// Scene indices outside 4 to 13 keep the material's current colour. Reading
		// renderer.material gives this renderer its own material copy, so other objects are not
		// tinted.
		switch(Application.loadedLevel)
		{
		case 4:
			renderer.material.color= tuto; 
			break;
		case 5:
			renderer.material.color= _1_1; 
			break;
		case 6:
			renderer.material.color= _1_2; 
			break;
		case 7:
			renderer.material.color= _1_3; 
			break;
			
		case 8:
			renderer.material.color= _2_1;  
			break;
		case 9:
			renderer.material.color= _2_2; 
			break;
		case 10:
			renderer.material.color= _2_3; 
			break;
			
		case 11:
			renderer.material.color= _3_1; 
			break;
		case 12:
			renderer.material.color= _3_2; 
			break;
		case 13:
			renderer.material.color= _3_3; 
			break;
		}
		s.Explode();
		Destroy(gameObject);
	}	
}
