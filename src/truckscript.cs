/*
 * Moves along local z, at -7 when daoChieu is set, which overrides any inspector speed. Unless
 * deactiveTranh is set, it plays a dodge animation once each time scrpt.khoangcachdenmuctieu
 * enters the range 0 to 200, and re-arms when the value rises above 200.
 */
using UnityEngine;

public class truckscript : MonoBehaviour {
	public float speed =7;
	public bool deactiveTranh;
	public GameObject tenlua;
	bool daTranh = false;
	public TenLuaScript scrpt ;
	public bool daoChieu;
	// Use this for initialization
	void Start () {
		if(daoChieu){
		speed = -7;
		}

	}
	
	
	// Update is called once per frame
	void Update () {
		transform.Translate (new Vector3 (0, 0, speed * Time.deltaTime));

		if (!deactiveTranh) {
		
		if (0 < scrpt.khoangcachdenmuctieu&& scrpt.khoangcachdenmuctieu < 200 && !daTranh) {
				playTranh();
				daTranh = true;
			}
		if (daTranh && scrpt.khoangcachdenmuctieu > 200) {
				daTranh = false;
		}
		}
	}
	public void playTranh()
	{
		
		// Picks the animation by whether tenlua is left of the truck on the world x axis.
		if (tenlua.transform.position.x < transform.position.x) {
				animation.Play("movingtruck");
		} else {
				animation.Play("movingtruck2");
		}
	}
}
