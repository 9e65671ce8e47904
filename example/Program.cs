// Plays the engine's part for one run of the game: builds the level-select scene from the
// scripts, launches the selected level, flies it onto the target and returns to the menu.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program {
	/// <summary>
	/// Build index is 5 plus the position in this array: Main passes 5 + IndexOf to Level, and
	/// Level reads levels[index - 5] back, so "1_1" is 5 and "3_3" is 13.
	/// </summary>
	static string[] levels = { "1_1", "1_2", "1_3", "2_1", "2_2", "2_3", "3_1", "3_2", "3_3" };
	/// <summary>
	/// Objects that have already had Start, kept across frames so Awake and Start reach each object
	/// only once.
	/// </summary>
	static HashSet<GameObject> started = new HashSet<GameObject>();

	static T Make<T>(string name, Transform parent = null) where T : Component, new() {
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent;
		return g.AddComponent<T>();
	}

	static GUITexture[] Textures(string name, int n) {
		GUITexture[] a = new GUITexture[n];
		for (int i = 0; i < n; i++) a[i] = Make<GUITexture>(name + i);
		return a;
	}

	// One frame: Awake and Start for new objects, then Update and OnGUI for all.
	static void Frame() {
		// A snapshot taken once per frame, so objects created during this frame, such as clones,
		// get Awake and Start on the next one.
		GameObject[] all = Object.FindObjectsOfType<GameObject>();
		// Every new object gets Awake before any gets Start; this line must stay ahead of the
		// next, which is where objects are added to started.
		foreach (GameObject g in all) if (!started.Contains(g)) g.SendMessage("Awake");
		foreach (GameObject g in all) if (started.Add(g)) g.SendMessage("Start");
		foreach (GameObject g in all) g.SendMessage("Update");
		foreach (GameObject g in all) g.SendMessage("OnGUI");
		// A click lasts a single frame: it is cleared here after OnGUI has had its chance to read
		// it.
		Input.mouseButtonDown = -1;
	}

	/// <summary>
	/// Wires the level-select scene by hand, then runs one frame so Awake and Start size the
	/// controls, set locks and stars and fill in the completion text before it is printed.
	/// </summary>
	static launchScript LevelSelect() {
		launchScript l = Make<launchScript>("Launch");
		l.selectArrow = Make<GUITexture>("SelectArrow");
		l.lockTexture = Textures("Lock", 2);
		l.starTexture = Textures("Star", 4);
		l.VATTHECamera = Make<Camera>("VATTHECamera");
		l.bgSlideScript = Make<bgSlide>("Background");
		l.bgSlideScript.lscript = l;
		l.VATTHEScr = Make<VATTHEScript>("VATTHE");
		l.VATTHEScr.vatthe = new GameObject[9];
		for (int i = 0; i < 9; i++) l.VATTHEScr.vatthe[i] = new GameObject("Preview " + levels[i]);
		l.SceneTrang1 = new[] { "1_1", "1_2", "1_3" };
		l.SceneTrang2 = new[] { "2_1", "2_2", "2_3" };
		l.SceneTrang3 = new[] { "3_1", "3_2", "3_3" };
		FITScript f = Make<FITScript>("FIT");
		f.trang = Textures("Page", 3);
		// The launch texture sits on the launchScript's own object, the one Main sends OnMouseDown
		// to.
		f.launch = l.gameObject.AddComponent<GUITexture>();
		f.select = l.selectArrow;
		f.lock1 = l.lockTexture[0];
		f.lock2 = l.lockTexture[1];
		f.starTexture = l.starTexture;
		f.selectArr = new GUITexture[3];
		for (int i = 0; i < 3; i++) {
			selectClick s = Make<selectClick>("Slot" + (i + 1));
			s.gameObject.tag = "sl" + (i + 1);
			s.lscript = l;
			f.selectArr[i] = s.gameObject.AddComponent<GUITexture>();
		}
		slideClick next = Make<slideClick>("Next"), back = Make<slideClick>("Back");
		next.gameObject.tag = "slidePhai";
		back.gameObject.tag = "slideTrai";
		next.slideScript = back.slideScript = l.bgSlideScript;
		f.next = next.gameObject.AddComponent<GUITexture>();
		f.back = back.gameObject.AddComponent<GUITexture>();
		GUIText rate = Make<CompletionRateScript>("CompletionRate").gameObject.AddComponent<GUIText>();
		Frame();
		Console.WriteLine("Level select: {0}; slot 2 {1}, slot 3 {2}; launch button {3}", rate.text, Locked(l, 0), Locked(l, 1), f.launch.pixelInset.width);
		return l;
	}

	/// <summary>
	/// A lock texture at z 1 is the one shown; lockTexture[0] belongs to slot 2 and [1] to slot 3,
	/// as the printout labels them.
	/// </summary>
	static string Locked(launchScript l, int i) { return l.lockTexture[i].transform.position.z == 1 ? "locked" : "open"; }

	/// <summary>
	/// Builds one level scene for the given build index, plays frames steering toward the target
	/// until the missile's menucode leaves -1, then clicks the result menu's button.
	/// </summary>
	static void Level(int index) {
		Application.loadedLevel = index;
		TenLuaScript m = Make<TenLuaScript>("TenLua");
		m.delayStart = 1;
		m.thoigian = 30;
		m.gameObject.AddComponent<Collider>();
		m.joystick = Make<Joysticks>("Joystick");
		GUITexture area = Make<GUITexture>("JoystickArea", m.joystick.transform), thumb = Make<GUITexture>("JoystickThumb", m.joystick.transform);
		// Viewport (0.12, 0.2) on the 1280 by 720 screen is pixel (153.6, 144), the joystick
		// centre that the steering touch below is offset from.
		area.transform.position = thumb.transform.position = new Vector3(0.12f, 0.2f, 0);
		new GameObject("FirePoint").transform.parent = m.transform;
		target t = Make<target>("Target");
		t.gameObject.AddComponent<Collider>();
		t.transform.position = new Vector3(60, 40, 600);
		m.muctieu = t.transform;
		truckscript truck = Make<truckscript>("Truck");
		truck.gameObject.AddComponent<Animation>();
		truck.transform.position = new Vector3(30, 0, 560);
		truck.tenlua = m.gameObject;
		truck.scrpt = m;
		antiair_Dau_script dau = Make<antiair_Dau_script>("AntiAirBase");
		antiair_Nong_script nong = Make<antiair_Nong_script>("AntiAirGun");
		nong.gameObject.AddComponent<AudioSource>();
		dau.transform.position = nong.transform.position = new Vector3(-80, 0, 400);
		dau.TenLuaObject = nong.TenLuaObject = m.transform;
		nong.mainscript = m;
		nong.Dau = dau.transform;
		nong.DauNong = nong.DauNong2 = nong.transform;
		nong.bulletPrefab = new GameObject("Bullet").transform;
		danphongscript dan = Make<danphongscript>("DanPhong");
		dan.transform.position = new Vector3(100, 40, 520);
		muoi_mot_tenluascript enemy = Make<muoi_mot_tenluascript>("EnemyMissile");
		enemy.gameObject.AddComponent<Collider>();
		enemy.speed = 20;
		enemy.khoangcachkhaihoa = 300;
		enemy.khoangcachtha = 60;
		enemy.banphatcuoi = true;
		enemy.no = new GameObject("Explosion").transform;
		dan.tenluaPrefab = enemy.transform;
		// The prefab pieces are hidden; the enemy is copied first and hidden after, so only its
		// clone at the launcher flies.
		enemy.no.gameObject.SetActive(false);
		nong.bulletPrefab.gameObject.SetActive(false);
		Object.Instantiate(enemy, dan.transform.position, dan.transform.rotation);
		enemy.gameObject.SetActive(false);
		sound music = Make<sound>("Music");
		music.gameObject.AddComponent<AudioSource>();
		music.scpt = m;
		nameScript name = Make<nameScript>("LevelName");
		name._1_1 = "Level 1-1";
		GUIText label = name.gameObject.AddComponent<GUIText>();
		test_explo wreck = Make<test_explo>("Wreck");
		wreck.gameObject.AddComponent<Renderer>();
		wreck.s = wreck.gameObject.AddComponent<MeshExploder>();
		wreck._1_1 = new Color(1, 0.5f, 0, 1);
		myMenu menu = Make<myMenu>("Menu");
		menu.mainscript = m;
		menu.scenename = levels[index - 5];
		menu.thisScene = index;
		menu.nextScene = index + 1;
		menu.menuScene = 1;
		menu.mucthoigianBac = 10;
		menu.mucthoigianVang = 15;

		for (int frame = 1; m.menucode == -1; frame++) {
			Vector3 d = t.transform.position - m.transform.position;
			// Sideways offset to the target, scaled by m.speed over the distance still ahead,
			// divided by tocdore and times 64 pixels; Math.Max keeps the divisor at least 1, so a
			// target level with or behind the missile gives no division by zero or flipped sign.
			Vector2 lai = new Vector2(d.x, d.y) * (m.speed / Math.Max(d.z, 1) / m.tocdore * 64);
			Input.touches = new[] { new Touch { position = new Vector2(153.6f + lai.x, 144 + lai.y) } };
			Frame();
			// No physics runs, so any live collider within 5 units of the missile triggers
			// OnTriggerEnter on both sides; the c check skips colliders destroyed earlier in this
			// loop.
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c && c.gameObject != m.gameObject && Vector3.Distance(c.transform.position, m.transform.position) < 5) {
					m.gameObject.SendMessage("OnTriggerEnter", c);
					c.gameObject.SendMessage("OnTriggerEnter", m.GetComponent<Collider>());
				}
			if (frame == 1) Console.WriteLine("{0} (build index {1}): wreck pieces {2}", label.text, index, GameObject.Find("Wreck pieces") ? "left" : "missing");
			// Every 100 frames is 2 s of game time at the default 0.02 s frame.
			if (frame % 100 == 0) Console.WriteLine("  t={0,4:F1}s distance {1,5:F1} time left {2,4:F1}", frame * Time.deltaTime, m.khoangcachdenmuctieu, m.thoigian);
		}
		Frame();
		Console.WriteLine("Result: menucode {0} ({1}), time left {2:F1}, rating {3} stars; anti-air bullets {4}, enemy missiles in the air {5}",
			m.menucode, m.menucode == 1 ? "target hit" : "lost", m.thoigian, PlayerPrefs.GetInt(menu.scenename, 0),
			Count("Bullet(Clone)"), Count("EnemyMissile(Clone)"));
		float size = Screen.height / menu.chiakichthuoc;
		Input.mouseButtonDown = 0;
		// Input.mousePosition counts y up from the bottom and GUI.Button flips it, so in GUI terms
		// this lands 1.5 button sizes right of centre and half a size below Screen.height /
		// chiatungdo.
		Input.mousePosition = new Vector3(Screen.width / 2 + 1.5f * size, Screen.height - Screen.height / menu.chiatungdo - size / 2, 0);
		Frame();
	}

	static int Count(string name) { return Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name == name).Length; }

	static void Main() {
		Screen.width = 1280;
		Screen.height = 720;
		// Loading build index 1 destroys every object first; the level-select scene is then built
		// by hand.
		Application.LoadLevel(1);
		launchScript l = LevelSelect();
		l.gameObject.SendMessage("OnMouseDown");
		Console.WriteLine("Launch pressed: loading {0}", Application.loadedLevelName);
		// The launch click set loadedLevelName, so its array position gives back the build index.
		Level(5 + Array.IndexOf(levels, Application.loadedLevelName));
		Console.WriteLine("Menu button pressed: loading scene {0}", Application.loadedLevel);
		// The menu click has loaded index 1, clearing the level, so the level select is rebuilt
		// and now reflects the saved rating.
		l = LevelSelect();
		Console.WriteLine("Slot 1 shows star texture {0}", Array.FindIndex(l.starTexture, s => s.transform.position.z == 1));
	}
}
