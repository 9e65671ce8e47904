/*
 * Checks the level-select scripts one message at a time: the constructor wires a launch script
 * with arrow, two lock and four star textures, camera, sliding background, nine previews and three
 * pages of scene names, and each test then sends Awake, Start or OnMouseDown and asserts on
 * positions, PlayerPrefs and the loaded level. xUnit makes a fresh instance per test, and a
 * texture's z reads 1 for shown and -1 for hidden.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class LevelSelectTests {
	launchScript l;

	public LevelSelectTests() {
		New();
		l = Make<launchScript>("launch");
		l.selectArrow = Make<GUITexture>("arrow");
		l.lockTexture = Many<GUITexture>(2);
		l.starTexture = Many<GUITexture>(4);
		l.VATTHECamera = Make<Camera>();
		l.bgSlideScript = Make<bgSlide>("bg");
		l.bgSlideScript.lscript = l;
		l.VATTHEScr = Make<VATTHEScript>();
		l.VATTHEScr.vatthe = new GameObject[9];
		for (int i = 0; i < 9; i++) l.VATTHEScr.vatthe[i] = new GameObject("vatthe" + i);
		l.SceneTrang1 = new[] { "1_1", "1_2", "1_3" };
		l.SceneTrang2 = new[] { "2_1", "2_2", "2_3" };
		l.SceneTrang3 = new[] { "3_1", "3_2", "3_3" };
	}

	/// <summary>
	/// The click scripts are told apart by tag, such as "sl2" or "slidePhai", so each clicker gets
	/// one.
	/// </summary>
	T Clicker<T>(string tag) where T : MonoBehaviour, new() {
		T c = Make<T>();
		c.gameObject.tag = tag;
		return c;
	}

	[Fact]
	public void FitSizesControlsFromScreen() {
		FITScript f = Make<FITScript>();
		f.trang = Many<GUITexture>(3);
		GUITexture[] g = Many<GUITexture>(6);
		f.launch = g[0]; f.next = g[1]; f.back = g[2]; f.select = g[3]; f.lock1 = g[4]; f.lock2 = g[5];
		f.selectArr = Many<GUITexture>(3);
		f.starTexture = Many<GUITexture>(4);
		Send(f, "Awake");
		// At the stub's 1280 by 720 screen these rects are centred on the texture's anchor, except
		// the launch button, which sits wholly below it.
		Assert.Equal(new Rect(-64, -128, 128, 128), f.launch.pixelInset);
		Assert.Equal(new Rect(-30, -15, 30, 30), f.select.pixelInset);
		Assert.Equal(new Rect(-18, -18, 36, 36), f.lock1.pixelInset);
		Assert.Equal(new Rect(-30, -30, 60, 60), f.starTexture[3].pixelInset);
	}

	[Fact]
	public void StartShowsLocksAndStars() {
		PlayerPrefs.SetInt("1_1", 2);
		PlayerPrefs.SetInt("1_2", 0);
		Send(l, "Start");
		// The slot 2 lock is open with 1_1 rated 2, slot 3 stays locked with 1_2 at 0, and star
		// texture 2 shows slot 1's rating of 2.
		Assert.Equal(-1, Z(l.lockTexture[0]));
		Assert.Equal(1, Z(l.lockTexture[1]));
		Assert.Equal(new[] { -1f, -1, 1, -1 }, System.Array.ConvertAll(l.starTexture, Z));

		l.ClearPref = true;
		Send(l, "Start");
		// ClearPref wipes the ratings, so 1_1 falls back to the default, and slot 2 locks again.
		Assert.Equal(-1, PlayerPrefs.GetInt("1_1", -1));
		Assert.Equal(1, Z(l.lockTexture[0]));
	}

	[Fact]
	public void SelectingSlotShowsItsPreview() {
		PlayerPrefs.SetInt("1_2", 1);
		selectClick two = Clicker<selectClick>("sl2"), three = Clicker<selectClick>("sl3");
		two.lscript = three.lscript = l;
		Send(two, "OnMouseDown");
		Assert.Equal(2, l.x);
		Assert.Equal(new Vector3(0.19f, 0.5f, 1), l.selectArrow.transform.position);
		Assert.True(l.VATTHEScr.vatthe[1].activeSelf);
		Assert.False(l.VATTHEScr.vatthe[0].activeSelf);
		Assert.Equal(1, l.VATTHECamera.depth);
		// Star texture 1 shows slot 2's rating of 1 for 1_2.
		Assert.Equal(1, Z(l.starTexture[1]));

		Send(three, "OnMouseDown");
		Assert.Equal(2, l.x);

		l.hideAll();
		Assert.Equal(-1, Z(l.selectArrow));
		Assert.Equal(-1, Z(l.starTexture[1]));
		Assert.Equal(-1, l.VATTHECamera.depth);
		Send(two, "OnMouseDown");
		Assert.Equal(1, Z(l.selectArrow));
	}

	[Fact]
	public void PageTurnsRightOnlyAfterSlotThreeIsRated() {
		slideClick right = Clicker<slideClick>("slidePhai"), left = Clicker<slideClick>("slideTrai");
		right.slideScript = left.slideScript = l.bgSlideScript;
		Send(l, "Start");
		l.x = 3;
		PlayerPrefs.SetInt("1_3", 0);
		Send(right, "OnMouseDown");
		// With slot 3 selected but 1_3 rated 0 the page stays at 1; once it is rated, turning
		// right reaches page 2 with slot 1 selected, whose preview is index 3.
		Assert.Equal(1, l.bgSlideScript.trang);

		PlayerPrefs.SetInt("1_3", 1);
		PlayerPrefs.SetInt("2_3", 2);
		Send(right, "OnMouseDown");
		Assert.Equal(2, l.bgSlideScript.trang);
		Assert.Equal(2, l.y);
		Assert.Equal(1, l.x);
		Assert.True(l.VATTHEScr.vatthe[3].activeSelf);
		Assert.Equal(new[] { 1f, -1 }, new[] { Z(l.lockTexture[0]), Z(l.lockTexture[1]) });

		Send(right, "OnMouseDown");
		Send(right, "OnMouseDown");
		Assert.Equal(3, l.bgSlideScript.trang);
		// Three left turns from page 3 stop at page 1 and put the background back at the origin.
		for (int i = 0; i < 3; i++) Send(left, "OnMouseDown");
		Assert.Equal(1, l.bgSlideScript.trang);
		Assert.Equal(Vector3.zero, l.bgSlideScript.transform.position);
	}

	[Fact]
	public void LaunchLoadsSelectedLevel() {
		l.x = 2;
		l.y = 3;
		Send(l, "OnMouseDown");
		// x is the slot and y the page, so slot 2 of page 3 loads "3_2".
		Assert.Equal("3_2", Application.loadedLevelName);
	}

	[Fact]
	public void CompletionRateSumsRatings() {
		PlayerPrefs.SetInt("1_1", 1);
		PlayerPrefs.SetInt("2_2", 2);
		PlayerPrefs.SetInt("3_3", 3);
		CompletionRateScript c = Make<CompletionRateScript>();
		c.gameObject.AddComponent<GUIText>().fontSize = 10;
		Send(c, "Start");
		Assert.Equal("COMPLETION RATE 28%", c.guiText.text);
		Assert.Equal(30, c.guiText.fontSize);
	}

	[Fact]
	public void VictorySceneShowsOnce() {
		PlayerPrefs.SetInt("win", 0);
		Send(Make<selectClick>(), "Start");
		// A win flag of 0 sends the first level-select Start to scene 14 and sets the flag to 1,
		// so the next Start stays on scene 1.
		Assert.Equal(14, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("win", -1));
		Application.LoadLevel(1);
		Send(Make<selectClick>(), "Start");
		Assert.Equal(1, Application.loadedLevel);

		Application.LoadLevel(14);
		Input.mouseButtonDown = 0;
		Send(Make<victoryScenescript>(), "Update");
		Assert.Equal(1, Application.loadedLevel);
	}
}
