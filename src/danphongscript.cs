using UnityEngine;

/// <summary>
/// Launcher of a salvo. reload is called on every frame while the salvo's last missile is in
/// range, so a new missile leaves once every timeOut seconds of that.
/// </summary>
public class danphongscript : MonoBehaviour {
	public Transform tenluaPrefab;
	public float timeOut = 2;
	float cur;

	public void reload()
	{
		cur += Time.deltaTime;
		if (cur >= timeOut) {
			Instantiate (tenluaPrefab, transform.position, transform.rotation);
			cur = 0;
		}
	}
}
