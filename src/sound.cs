/*
 * Restarts this object's audio whenever it stops, once scpt.delayStart reaches zero.
 */
using UnityEngine;

public class sound : MonoBehaviour {
	public TenLuaScript scpt;
	void Start ()
	{		
	}
	void Update(){
		if (!audio.isPlaying && scpt.delayStart <= 0) {
			audio.Play();
		}
	}

}
