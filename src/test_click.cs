/*
 * Each click on this object's collider spawns one prefab copy at the prefab's own pose.
 */
using UnityEngine;

public class test_click : MonoBehaviour {
	public Transform prefab;
	void OnMouseDown()
	{
		Instantiate(prefab);
	}
}
