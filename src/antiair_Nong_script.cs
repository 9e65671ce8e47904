/*
 * Each frame while TenLuaObject is set, aims this object and Dau at it if its elevation is under
 * GocDung, and within 300 units, unless mainscript.vacham is set, fires bullets from DauNong and
 * DauNong2 about every timeOut seconds.
 */
using UnityEngine;

public class antiair_Nong_script : MonoBehaviour
{
	public TenLuaScript mainscript;
	public Transform TenLuaObject;
	public Transform Dau;
	public Transform bulletPrefab;
	public Transform DauNong;
	public Transform DauNong2;
	public float GocDung=55f;
	public float timeOut=0.25f;
	private Vector3 targetDir;
	private Vector3 forward;
	private float angle;
	private float cur;

	private void Start()
	{
	}
	
	private void Update()
	{
		if (TenLuaObject)
		{
			targetDir = -TenLuaObject.transform.position + transform.position;
			forward = new Vector3(targetDir.x, 0, targetDir.z);
			// Angle between the offset and its flat projection is the elevation; equal horizontal
			// and vertical distances give 45, under the default GocDung of 55.
			angle = Vector3.Angle(forward, targetDir);
			if (angle > 90f) 
			{
				angle=180f-angle;
			}
			Debug.Log(angle);
			if (angle<GocDung)
			{
				transform.LookAt(TenLuaObject.transform.position);
				Dau.transform.LookAt(new Vector3(TenLuaObject.transform.position.x, transform.position.y, TenLuaObject.transform.position.z));
			}
			if (Vector3.Distance(TenLuaObject.transform.position, transform.position) < 300 && !mainscript.vacham)
			{
				// cur grows only while in range, and a firing frame adds no time.
				if (cur>timeOut)
				{
					audio.Play();
					Instantiate(bulletPrefab, DauNong.position, DauNong.rotation);
					Instantiate(bulletPrefab, DauNong2.position, DauNong2.rotation);
					cur=0f;
				}
				else
				{
					cur+=Time.deltaTime;
				}
			}
		}
	}
	
	
}
