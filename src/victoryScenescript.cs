using UnityEngine;

public class victoryScenescript : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Any left click returns to scene 1.
		if (Input.GetMouseButtonDown (0)) {	
				Application.LoadLevel (1); 
		}
	}
}
