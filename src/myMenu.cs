/*
 * Draws the pause menu and the end-of-level menu with immediate-mode GUI. Escape toggles pause by
 * setting time scale and audio, but only while mainscript.menucode is -1. Any other menucode shows
 * result buttons. Code 1 also stores a rating of 1 to 3 under scenename, comparing
 * mainscript.thoigian with the silver and gold thresholds. Button geometry is fixed once in Awake
 * from the screen size.
 */
using UnityEngine;

public class myMenu : MonoBehaviour {
	public string scenename;
	public float mucthoigianBac;
	public float mucthoigianVang;
	float x1;
	float x2;
	float x3;
	float y;
	float lx1;
	float lx2;
	float btnSize;

	public TenLuaScript mainscript;
	
	public int nextScene;
	public int thisScene;
	public int menuScene;

	public Texture reTryBtn;
	public Texture nextBtn;
	public Texture menuBtn;
	public Texture resumeBtn;
	
	private bool paused=false;
	
	public float chiakichthuoc=5;
	public float chiatungdo=5;	
	void Awake()
	{
		// Example: on a 1920x1080 screen with both divisors at 5, btnSize and y are 216; x1=528,
		// x2=852 and x3=1176 leave 108-pixel gaps, and lx1=636, lx2=1068 centre two buttons.
		// Screen.width/2 is integer division.
		btnSize = Screen.height / chiakichthuoc;
		y = Screen.height / chiatungdo ;
		x1 = Screen.width / 2 - 2 * btnSize;
		x2 = Screen.width / 2 - btnSize / 2;
		x3 = Screen.width / 2 + btnSize;
		lx1 = Screen.width / 2 - 1.5f * btnSize;
		lx2 = Screen.width / 2 + btnSize / 2;
	}
	
	void Update()
	{
		// Once the level ends (menucode not -1), Escape no longer toggles pause.
		if (Input.GetKeyDown(KeyCode.Escape)&&mainscript.menucode==-1)
		{
			if(paused==true)
			{
				paused = false;
				AudioListener.pause=false;
				Time.timeScale = 1;
			}
			else
			{
				paused = true;
				AudioListener.pause=true;
				Time.timeScale = 0;
			}
		}	
	}
		
	void OnGUI()
	{		
		if(paused==true){
			
			GUI.backgroundColor = new Color(0,0,0,0);
			if (GUI.Button(new Rect(x1,y,btnSize,btnSize), reTryBtn)) {
				// Time.timeScale and AudioListener.pause persist across scene loads, so both are
				// reset before loading, or the new scene would start frozen and silent.
				Time.timeScale = 1;
				AudioListener.pause=false;
				Application.LoadLevel(thisScene);
			}
			
			if (GUI.Button(new Rect(x2,y,btnSize,btnSize), resumeBtn)) {
			paused = false;
			AudioListener.pause=false;
				Time.timeScale = 1;
			}
			if (GUI.Button(new Rect(x3,y,btnSize,btnSize), menuBtn)) {
				Time.timeScale = 1;
				AudioListener.pause=false;
				Application.LoadLevel(menuScene);
			}
		}
		else if(mainscript.menucode!=-1)
		{
			
			GUI.backgroundColor = new Color(0,0,0,0);
			
			if (mainscript.menucode == 1) {
					
				// Runs on every GUI call while the menu is up. Gold always writes 3; silver and
				// the base case only raise the stored value. For example, with Bac 30 and Vang 60,
				// a time of 45 keeps an earlier 3.
				if(mainscript.thoigian>=mucthoigianVang)
				{
					PlayerPrefs.SetInt(scenename,3);
				}
				else if(mainscript.thoigian>=mucthoigianBac)
				{
					if(PlayerPrefs.GetInt(scenename,0)<2)
					{
						PlayerPrefs.SetInt(scenename,2);
					}
				}
				else
				{
					if(PlayerPrefs.GetInt(scenename,0)<1)
					{
						PlayerPrefs.SetInt(scenename,1);
					}
				}
				
				if (GUI.Button(new Rect(x1,y,btnSize,btnSize), reTryBtn)) {
					Application.LoadLevel(thisScene);
				}
				if (GUI.Button(new Rect(x2,y,btnSize,btnSize), nextBtn)) {
					Application.LoadLevel(nextScene);
				}
				if (GUI.Button(new Rect(x3,y,btnSize,btnSize), menuBtn)) {
					Application.LoadLevel(menuScene);
				}
			} else {
				// Any menucode other than -1 and 1 shows only retry and menu, with no rating
				// written.
				if (GUI.Button(new Rect(lx1,y,btnSize,btnSize), reTryBtn)) {
					Application.LoadLevel(thisScene);
				}			
				if (GUI.Button(new Rect(lx2,y,btnSize,btnSize), menuBtn)) {
					Application.LoadLevel(menuScene);
				}
			}
		}
	}
}
