/*
 * Drives a level-select screen with pages (y, copied from bgSlide.trang) and three slots per page
 * (x). Progress is read from PlayerPrefs under keys "y_x": -1 (missing) means the slot is locked,
 * and any other value picks which star texture to show. Textures are switched by setting their z
 * to 1 or -1; lock icons get z=1 when their slot has no record. select accepts only unlocked slots
 * and calls Change, which syncs the page, updates VATTHEScr and the camera, and refreshes the
 * stars. OnMouseDown loads the scene name for the current page and slot.
 */
using UnityEngine;

public class launchScript : MonoBehaviour {
	public GUITexture selectArrow;
	public bgSlide bgSlideScript;
	public VATTHEScript VATTHEScr;
	public GUITexture[] lockTexture;
	public GUITexture[] starTexture;
	/// <summary>
	/// Holds the current page's three PlayerPrefs values; Lock rebuilds it.
	/// </summary>
	int[] sceneLock;
	public bool ClearPref;
	
	/// <summary>
	/// Selected slot, 1 to 3; it is used both in the "y_x" key and as index x-1 into the scene-name
	/// arrays.
	/// </summary>
	public int x = 1;
	/// <summary>
	/// Current page; only Start (reset to 1) and Change (copied from bgSlide.trang) assign it.
	/// </summary>
	public int y = 1;
	
	public string[] SceneTrang1;
	public string[] SceneTrang2;
	public string[] SceneTrang3;
	
	public Camera VATTHECamera;
	
	/// <summary>
	/// If y is outside 1 to 3, nothing loads; each scene array needs at least x entries or the
	/// index throws.
	/// </summary>
	void OnMouseDown()
	{
		if (y == 1) {
			Application.LoadLevel (SceneTrang1 [x - 1]);
		} else if (y == 2) {
			Application.LoadLevel (SceneTrang2 [x - 1]);
		} else if (y == 3) {
			Application.LoadLevel (SceneTrang3 [x - 1]);
		}
	}
	
	void Start()
	{
		y = 1;
		// Runs before Lock and Star read any keys, so with ClearPref every slot reads -1 and shows
		// as locked.
		if (ClearPref) {
			PlayerPrefs.DeleteAll();
		}
		
		Lock ();
		Star ();
	}
	public void select(int selectx)
	{
		// Re-picking the current slot skips the lock check and only puts the arrow back at z=1,
		// undoing hideAll.
		if (selectx != x) {
			// A slot with no stored key is ignored; for example, on page 2, selecting 3 without a
			// "2_3" key leaves x unchanged.
			if (PlayerPrefs.GetInt (y + "_" + selectx, -1) != -1) {
				x = selectx;
				// Arrow heights step by 0.168 viewport units: slot 1 at 0.668, slot 2 at 0.5, and
				// any other value at 0.332.
				if (x == 1) {
					selectArrow.transform.position = new Vector3 (0.19f, 0.668f, 1);
				} else if (x == 2) {
					selectArrow.transform.position = new Vector3 (0.19f, 0.5f, 1);
				} else {
					selectArrow.transform.position = new Vector3 (0.19f, 0.332f, 1);
				}
				Change ();
			}
		} else if (selectArrow.transform.position.z != 1) {
			selectArrow.transform.position = new Vector3(selectArrow.transform.position.x, selectArrow.transform.position.y, 1);
		}
	}
	
	public void Change()
	{
		// y must be refreshed before VATTHEScr and Star use it, so a page slide is picked up only
		// here.
		y = bgSlideScript.trang;
		VATTHEScr.ChangeVatThe (x, y);
		// Restores depth 1 after hideAll set it to -1.
		if (VATTHECamera.depth != 1) {
			VATTHECamera.depth = 1;
		}
		Star ();
	}
	
	public void Lock()
	{
		// Slot 1's value is read but never shown; lockTexture[0] belongs to slot 2 and
		// lockTexture[1] to slot 3.
		sceneLock = new int[3];
		for (int p = 1; p <= 3; p++) {
			sceneLock [p - 1] = PlayerPrefs.GetInt (y + "_" + p, -1);
		}
		if (sceneLock [1] == -1) {
			lockTexture [0].transform.position = new Vector3(lockTexture [0].transform.position.x,lockTexture [0].transform.position.y,1);
		} else {
			lockTexture [0].transform.position = new Vector3(lockTexture [0].transform.position.x,lockTexture [0].transform.position.y,-1);
		}
		
		if (sceneLock [2] == -1) {
			lockTexture [1].transform.position = new Vector3(lockTexture [1].transform.position.x,lockTexture [1].transform.position.y,1);
		} else {
			lockTexture [1].transform.position = new Vector3(lockTexture [1].transform.position.x,lockTexture [1].transform.position.y,-1);
		}
	}
	
	public void Star()
	{
		// A missing key leaves all stars unchanged. A stored 2 sets starTexture[2] to z=1 and 0, 1
		// and 3 to -1; a value above 3 sends all four to -1.
		int star = PlayerPrefs.GetInt(y + "_" + x,-1);
		if (star != -1) {
				for (int j=0; j<=3; j++) {
					if (star == j) {
						starTexture [star].transform.position = new Vector3(starTexture [star].transform.position.x,starTexture [star].transform.position.y,1);
					} else {
						starTexture [j].transform.position = new Vector3(starTexture [j].transform.position.x,starTexture [j].transform.position.y,-1);
					}
				}
		}
	}
		
	/// <summary>
	/// Pushes the lock icons, the arrow and the four star textures to z=-1 and drops the camera to
	/// depth -1; select and Change bring the arrow and camera back.
	/// </summary>
	public void hideAll()
	{
		lockTexture [0].transform.position = new Vector3(lockTexture [0].transform.position.x,lockTexture [0].transform.position.y,-1);
		lockTexture [1].transform.position = new Vector3(lockTexture [1].transform.position.x,lockTexture [1].transform.position.y,-1);
		selectArrow.transform.position = new Vector3 (selectArrow.transform.position.x, selectArrow.transform.position.y, -1);
		
		starTexture [0].transform.position = new Vector3 (starTexture [0].transform.position.x, starTexture [0].transform.position.y, -1);
		starTexture [1].transform.position = new Vector3 (starTexture [1].transform.position.x, starTexture [1].transform.position.y, -1);
		starTexture [2].transform.position = new Vector3 (starTexture [2].transform.position.x, starTexture [2].transform.position.y, -1);
		starTexture [3].transform.position = new Vector3 (starTexture [3].transform.position.x, starTexture [3].transform.position.y, -1);
		
		VATTHECamera.depth = -1;
	}
}
