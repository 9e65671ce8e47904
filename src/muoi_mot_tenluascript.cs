/*
 * Homes an object onto the FirePoint transform. Once it comes within khoangcachkhaihoa it starts
 * moving, turning toward the target until it gets within khoangcachtha, then flies straight on
 * (pass). It destroys itself when it moves beyond khoangcachtha again, when the target is gone, or
 * on any trigger contact, where it first spawns no.
 */
using UnityEngine;

public class muoi_mot_tenluascript : MonoBehaviour {
	
	public Transform player;
	public float speed;
	public float khoangcachkhaihoa = 100;
	public float khoangcachtha= 100;
	float distance=99999;
	bool fire=false;
	bool pass=false;
	public danphongscript x;
	public bool banphatcuoi=false;
	public Transform no;
	// Use this for initialization
	void Start () {
	if(!player)
	{
		player=GameObject.Find("FirePoint").transform;
	}
		if(!x)
		{
			x=GameObject.Find("DanPhong").GetComponent<danphongscript>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!player)
		{
			Destroy(gameObject);
		}
		else{
		// World distance is tripled, so with the default thresholds of 100 the object activates
		// inside about 33.3 world units.
		distance=Vector3.Distance(transform.position, player.transform.position)*3;
		if(distance>khoangcachtha & pass)
		{
			Destroy(gameObject);
		}
		if(distance<khoangcachkhaihoa)
		{
			fire=true;
			// reload is called on every frame the distance stays under the threshold, not just
			// once.
			if(banphatcuoi)
			{
				x.reload();
			}
		}
		if(fire)
			{  
			if(distance>khoangcachtha)
			{
			transform.LookAt(player.position);
			}
			else{
				pass=true;
				}
		   transform.Translate(new Vector3(0,0,speed*Time.deltaTime));
			}
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{	
		Instantiate(no, transform.position,transform.rotation);

	Destroy(gameObject);
		
	}
	
}
