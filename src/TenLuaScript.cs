using UnityEngine;

/// <summary>
/// The player's missile. It waits delayStart seconds, then flies forward while thoigian counts
/// down, moved sideways and up/down by the joystick. menucode stays -1 while it flies: 1 for a
/// hit on the target, 0 for any other hit or when the time runs out.
/// </summary>
public class TenLuaScript : MonoBehaviour {
	public float delayStart = 3;
	public float thoigian = 60;
	public float khoangcachdenmuctieu;
	public bool vacham = false;
	public int menucode = -1;
	public float speed = 50;
	public float tocdore = 20;
	public Joysticks joystick;
	public Transform muctieu;

	void Update () {
		khoangcachdenmuctieu = Vector3.Distance (transform.position, muctieu.position);
		if (vacham) {
			return;
		}
		if (delayStart > 0) {
			delayStart -= Time.deltaTime;
			return;
		}
		thoigian -= Time.deltaTime;
		if (thoigian <= 0) {
			thoigian = 0;
			ketthuc (0);
			return;
		}
		Vector2 re = joystick.outputXY * (joystick.outputForce * tocdore);
		transform.Translate (new Vector3 (re.x, re.y, speed) * Time.deltaTime);
	}

	void OnTriggerEnter (Collider other) {
		if (!vacham) {
			ketthuc (other.GetComponent<target> () ? 1 : 0);
		}
	}

	// A win on the last level (build index 13) marks the game won once, for selectClick.
	void ketthuc (int code) {
		vacham = true;
		menucode = code;
		if (code == 1 && Application.loadedLevel == 13 && PlayerPrefs.GetInt ("win", -1) == -1) {
			PlayerPrefs.SetInt ("win", 0);
		}
	}
}
