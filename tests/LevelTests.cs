/*
 * Checks the in-level scripts one message at a time: the player missile and its joystick, the
 * pause and result menu, anti-air gun and base, enemy missile, truck, music, level label, wreck
 * and click spawner. The constructor puts the missile at the origin with a joystick and a target
 * 100 units ahead on z; tests set the stub's static Input, Time and PlayerPrefs fields and send
 * Update, OnGUI or OnTriggerEnter directly.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class LevelTests {
	TenLuaScript m;

	public LevelTests() {
		New();
		m = Make<TenLuaScript>("tenlua");
		m.joystick = Make<Joysticks>();
		m.muctieu = Make<target>("target").transform;
		m.muctieu.position = new Vector3(0, 0, 100);
	}

	/// <summary>
	/// A 0.01 tolerance absorbs float rounding from the rotation arithmetic.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " vs " + actual); }

	static Vector3 Forward(Component c) { return c.transform.rotation * new Vector3(0, 0, 1); }

	static int Count(string name) { return System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name == name).Length; }

	static void Frames(Component c, int n) { for (int i = 0; i < n; i++) Send(c, "Update"); }

	[Fact]
	public void JoystickFollowsTouch() {
		Joysticks j = m.joystick;
		GUITexture area = Make<GUITexture>("area", j.transform), thumb = Make<GUITexture>("thumb", j.transform);
		area.transform.position = thumb.transform.position = new Vector3(0.1f, 0.2f, 0);
		Send(j, "Awake");
		Send(j, "Start");
		Input.touches = new[] { new Touch { position = new Vector2(160, 144) } };
		Send(j, "Update");
		// Area and thumb sit at viewport (0.1, 0.2), pixel (128, 144) on 1280 by 720; a touch 32
		// pixels right gives force 0.5 and moves the thumb's 128-wide inset from -64 to -32.
		Assert.Equal(0.5f, j.outputForce, 3);
		Assert.Equal(Mathf.Atan2(1, 0), j.outputAngleRadian, 3);
		Assert.Equal(-32, thumb.pixelInset.x, 3);
		Input.touches[0].position = new Vector2(128, 400);
		Send(j, "Update");
		// A touch 256 pixels up is clamped to force 1, and the thumb moves up by at most 64
		// pixels.
		Assert.Equal(1, j.outputForce);
		Near(new Vector2(0, 1), j.outputXY);
		Assert.Equal(new Rect(-64, 0, 128, 128), thumb.pixelInset);

		Input.touches = new Touch[0];
		Send(j, "Update");
		Assert.Equal(0, j.outputForce);
		Assert.Equal(new Rect(-64, -64, 128, 128), thumb.pixelInset);

		j.isDynamicJoystick = true;
		Input.touches = new[] { new Touch { position = new Vector2(320, 360) } };
		Send(j, "Update");
		// A dynamic joystick jumps to the new touch, pixel (320, 360) being viewport (0.25, 0.5),
		// and reports no force on that frame.
		Near(new Vector3(0.25f, 0.5f, 0), area.transform.position);
		Assert.Equal(0, j.outputForce);
	}

	[Fact]
	public void MissileFliesSteeredAfterDelay() {
		Time.unscaledDeltaTime = 0.1f;
		m.delayStart = 0.1f;
		m.thoigian = 10;
		m.joystick.outputXY = new Vector2(1, 0);
		m.joystick.outputForce = 1;
		Frames(m, 2);
		// With 0.1 s frames and a 0.1 s delay, two frames give only one 0.1 s step of countdown.
		Assert.Equal(9.9f, m.thoigian, 3);
		Near(new Vector3(2, 0, 5), m.transform.position);
		Send(m, "Update");
		Assert.Equal(Vector3.Distance(new Vector3(2, 0, 5), m.muctieu.position), m.khoangcachdenmuctieu, 3);
		Assert.Equal(-1, m.menucode);
		// Time is static and shared, so the default frame length is put back for later tests.
		Time.unscaledDeltaTime = 0.02f;
	}

	[Fact]
	public void MissileWinsOnlyOnTarget() {
		// Build index 13 is "3_3", the last level; a win there sets the win flag to 0, which the
		// level select reads to show scene 14.
		Application.loadedLevel = 13;
		Collider hit = m.muctieu.gameObject.AddComponent<Collider>();
		TenLuaScript other = Make<TenLuaScript>(), late = Make<TenLuaScript>();
		other.muctieu = late.muctieu = m.muctieu;
		Send(other, "OnTriggerEnter", Make<Collider>());
		Send(other, "OnTriggerEnter", hit);
		// The first contact, with a collider that is not the target, decides the outcome: the
		// later hit on the target keeps menucode 0.
		Assert.Equal(0, other.menucode);
		Assert.Equal(-1, PlayerPrefs.GetInt("win", -1));
		late.delayStart = 0;
		late.thoigian = 0.01f;
		Send(late, "Update");
		Assert.True(late.vacham);
		Assert.Equal(0, late.menucode);

		Send(m, "OnTriggerEnter", hit);
		Assert.Equal(1, m.menucode);
		Assert.Equal(0, PlayerPrefs.GetInt("win", -1));
		Vector3 p = m.transform.position;
		Frames(m, 3);
		Assert.Equal(p, m.transform.position);
		PlayerPrefs.SetInt("win", 1);
		Send(Make<TenLuaScript>(), "OnTriggerEnter", hit);
		Assert.Equal(1, PlayerPrefs.GetInt("win", -1));
	}

	/// <summary>
	/// Level "1_1" at build index 5, next 6, menu 1, with thresholds mucthoigianBac 20 and
	/// mucthoigianVang 40 seconds of time left.
	/// </summary>
	myMenu Menu() {
		myMenu u = Make<myMenu>();
		u.mainscript = m;
		u.scenename = "1_1";
		u.mucthoigianBac = 20;
		u.mucthoigianVang = 40;
		u.thisScene = 5;
		u.nextScene = 6;
		u.menuScene = 1;
		Send(u, "Awake");
		return u;
	}

	[Fact]
	public void EscapePausesWhileFlying() {
		myMenu u = Menu();
		Input.keyDown = KeyCode.Escape;
		Send(u, "Update");
		// Escape toggles the pause: this Update stops time and sound, and the next one resumes
		// them.
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Send(u, "Update");
		Assert.Equal(1, Time.timeScale);
		Send(u, "Update");
		Input.keyDown = KeyCode.None;
		Click(580, 150);
		Send(u, "OnGUI");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);

		Input.keyDown = KeyCode.Escape;
		Send(u, "Update");
		Click(360, 150);
		Send(u, "OnGUI");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		m.menucode = 0;
		Send(u, "Update");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WinRatingIsOnlyRaised() {
		myMenu u = Menu();
		m.menucode = 1;
		m.thoigian = 50;
		Send(u, "OnGUI");
		// 50 s left is above 40 and gives 3; a later 25 s, between 20 and 40, leaves a stored 3
		// but raises a stored 1 to 2.
		Assert.Equal(3, PlayerPrefs.GetInt("1_1", 0));
		m.thoigian = 25;
		Send(u, "OnGUI");
		Assert.Equal(3, PlayerPrefs.GetInt("1_1", 0));
		PlayerPrefs.SetInt("1_1", 1);
		Send(u, "OnGUI");
		Assert.Equal(2, PlayerPrefs.GetInt("1_1", 0));
		m.thoigian = 5;
		Click(580, 150);
		Send(u, "OnGUI");
		Assert.Equal(2, PlayerPrefs.GetInt("1_1", 0));
		// 5 s would rate lower, so the stored 2 is kept, and the click at (580, 150) moves on to
		// nextScene 6.
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void LossOffersRetryAndMenu() {
		myMenu u = Menu();
		m.menucode = 0;
		Click(430, 150);
		Send(u, "OnGUI");
		Assert.Equal(5, Application.loadedLevel);
		Click(720, 150);
		Send(Menu(), "OnGUI");
		Assert.Equal(1, Application.loadedLevel);
		// After a loss (430, 150) retries scene 5 and (720, 150) returns to menu scene 1, and no
		// rating is saved.
		Assert.Equal(-1, PlayerPrefs.GetInt("1_1", -1));
	}

	[Fact]
	public void AntiAirAimsAndFiresAwayFromOrigin() {
		antiair_Nong_script g = Make<antiair_Nong_script>("nong");
		g.gameObject.AddComponent<AudioSource>();
		g.transform.position = new Vector3(1000, 0, 0);
		m.transform.position = new Vector3(1000, 100, 100);
		g.mainscript = m;
		g.TenLuaObject = m.transform;
		g.Dau = new GameObject("dau").transform;
		g.Dau.position = g.transform.position;
		g.bulletPrefab = new GameObject("bullet").transform;
		g.DauNong = g.DauNong2 = g.transform;
		Frames(g, 13);
		// The missile is 100 up and 100 ahead, so the gun pitches to 45 degrees while the base Dau
		// only turns about y and keeps facing +z.
		Near(new Vector3(0, 0.7071f, 0.7071f), Forward(g));
		Near(new Vector3(0, 0, 1), Forward(g.Dau));
		Assert.Equal(0, Count("bullet(Clone)"));
		Frames(g, 1);
		// Nothing fires in the first 13 frames; the 14th fires one bullet from each of DauNong and
		// DauNong2, here both the gun itself.
		Assert.Equal(2, Count("bullet(Clone)"));
		Assert.True(g.audio.isPlaying);

		m.transform.position = new Vector3(1010, 500, 0);
		m.vacham = true;
		Frames(g, 30);
		Assert.Equal(2, Count("bullet(Clone)"));
		// Once the missile's vacham is set the gun neither fires nor turns.
		Near(new Vector3(0, 0.7071f, 0.7071f), Forward(g));

		antiair_Dau_script d = Make<antiair_Dau_script>();
		d.TenLuaObject = m.transform;
		d.transform.position = g.transform.position;
		Send(d, "Update");
		Near(new Vector3(1, 0, 0), Forward(d));
	}

	[Fact]
	public void EnemyMissileWaitsHomesPassesAndReloads() {
		new GameObject("FirePoint");
		danphongscript dan = Make<danphongscript>("DanPhong");
		dan.timeOut = 1;
		muoi_mot_tenluascript e = Make<muoi_mot_tenluascript>("enemy");
		dan.tenluaPrefab = e.transform;
		e.speed = 30;
		e.khoangcachkhaihoa = 300;
		e.khoangcachtha = 60;
		e.no = new GameObject("no").transform;
		e.transform.position = new Vector3(0, 0, 200);
		Send(e, "Start");
		Frames(e, 1);
		Assert.Equal(new Vector3(0, 0, 200), e.transform.position);

		e.transform.position = new Vector3(0, 30, 90);
		Frames(e, 1);
		// Homing step: speed 30 times 0.02 s is 0.6 units toward the missile at the origin, along
		// (0, -30, -90) normalised to (0, -0.316, -0.949).
		Near(new Vector3(0, 30, 90) + new Vector3(0, -0.3162f, -0.9487f) * 0.6f, e.transform.position);
		e.transform.position = new Vector3(0, 0, 10);
		Frames(e, 1);
		Near(new Vector3(0, -0.19f, 9.43f), e.transform.position);
		e.transform.position = new Vector3(0, 0, -30);
		Frames(e, 1);
		Assert.False(e);

		muoi_mot_tenluascript last = Make<muoi_mot_tenluascript>("last");
		last.banphatcuoi = true;
		last.no = e.no;
		Send(last, "Start");
		Frames(last, 50);
		Assert.Equal(0, Count("enemy(Clone)"));
		Frames(last, 2);
		// The clone of enemy appears only after more than 50 frames, over 1 s at 0.02 s each.
		Assert.Equal(1, Count("enemy(Clone)"));
		Send(last, "OnTriggerEnter", Make<Collider>());
		Assert.False(last);
		Assert.Equal(1, Count("no(Clone)"));
	}

	[Fact]
	public void TruckPlaysTheSideOfTheMissile() {
		truckscript t = Make<truckscript>("truck");
		Animation a = t.gameObject.AddComponent<Animation>();
		t.tenlua = m.gameObject;
		t.scrpt = m;
		t.transform.position = new Vector3(10, 0, 0);
		Send(t, "Start");
		m.khoangcachdenmuctieu = 150;
		Frames(t, 1);
		Assert.True(a.IsPlaying("movingtruck"));
		// With distance 150 the truck plays "movingtruck" and advances 0.14 units along z per 0.02
		// s frame.
		Near(new Vector3(10, 0, 0.14f), t.transform.position);
		m.transform.position = new Vector3(20, 0, 0);
		Frames(t, 1);
		Assert.True(a.IsPlaying("movingtruck"));
		m.khoangcachdenmuctieu = 300;
		Frames(t, 1);
		m.khoangcachdenmuctieu = 150;
		Frames(t, 1);
		Assert.True(a.IsPlaying("movingtruck2"));

		truckscript back = Make<truckscript>();
		back.daoChieu = true;
		back.deactiveTranh = true;
		Send(back, "Start");
		Frames(back, 1);
		Near(new Vector3(0, 0, -0.14f), back.transform.position);
	}

	[Fact]
	public void SoundStartsAfterDelay() {
		sound s = Make<sound>();
		s.gameObject.AddComponent<AudioSource>();
		s.scpt = m;
		m.delayStart = 0.5f;
		Frames(s, 1);
		Assert.False(s.audio.isPlaying);
		m.delayStart = 0;
		Frames(s, 1);
		Assert.True(s.audio.isPlaying);
	}

	[Fact]
	public void LevelNameFollowsBuildIndex() {
		nameScript n = Make<nameScript>();
		n.gameObject.AddComponent<GUIText>().fontSize = 10;
		n._2_1 = "2-1";
		Application.loadedLevel = 8;
		Send(n, "Start");
		// Build index 8 is "2_1" (5 plus its position 3), and the font is scaled from 10 to 24.
		Assert.Equal("2-1", n.guiText.text);
		Assert.Equal(24, n.guiText.fontSize);
	}

	[Fact]
	public void ExplosionTakesLevelColour() {
		test_explo x = Make<test_explo>("box");
		x.gameObject.AddComponent<Renderer>();
		x.s = x.gameObject.AddComponent<MeshExploder>();
		x._1_2 = new Color(1, 0, 0, 1);
		Application.loadedLevel = 6;
		Send(x, "Start");
		Assert.False(x);
		// Build index 6 is "1_2": the original is destroyed and its pieces object takes that
		// level's colour.
		Assert.Equal(x._1_2, GameObject.Find("box pieces").GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void ClickSpawnsPrefab() {
		test_click c = Make<test_click>();
		c.prefab = new GameObject("shell").transform;
		c.prefab.position = new Vector3(1, 2, 3);
		Send(c, "OnMouseDown");
		Send(c, "OnMouseDown");
		Assert.Equal(2, Count("shell(Clone)"));
		Assert.Equal(c.prefab.position, GameObject.Find("shell(Clone)").transform.position);
	}
}
