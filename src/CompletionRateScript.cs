/*
 * Shows a completion percentage built from nine saved level values, and enlarges the text on
 * screens wider than 800 pixels.
 */
using UnityEngine;

public class CompletionRateScript : MonoBehaviour {
	 void Start () {
		int rate = 0;

		int[] level = new int[9];
		level[0] = PlayerPrefs.GetInt ("1_1",0);
		level[1] = PlayerPrefs.GetInt ("1_2",0);
		level[2] = PlayerPrefs.GetInt ("1_3",0);
		level[3] = PlayerPrefs.GetInt ("2_1",0);
		level[4] = PlayerPrefs.GetInt ("2_2",0);
		level[5] = PlayerPrefs.GetInt ("2_3",0);
		level[6] = PlayerPrefs.GetInt ("3_1",0);
		level[7] = PlayerPrefs.GetInt ("3_2",0);
		level[8] = PlayerPrefs.GetInt ("3_3",0);
		for (int i=0;i<9;i++) {
			if (level[i] != 0) 
			{
				// Value 1 adds 7, value 2 adds 9, any other nonzero value (negative too) adds 11,
				// and the last level adds one more, so all nine at 3 reach 9×11+1 = 100.
				if (level[i] == 1)
					rate = rate + 7;
				else if (level[i] == 2)
					rate = rate + 9;
				else {
					if (i == 8)
						rate = rate + 1 ;
					rate = rate + 11;
				}
			}
		}
		if (Screen.width > 800f)
			guiText.fontSize = guiText.fontSize + 20;
		guiText.text = "COMPLETION RATE " + rate + "%";
	}
}
