using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the engine's part for the tests: a new empty scene, objects, messages.
static class Scene {
	public static void New() {
		Application.LoadLevel(0);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		Input.keyDown = KeyCode.None;
		Input.mouseButtonDown = -1;
		Screen.width = 1280;
		Screen.height = 720;
	}

	public static T Make<T>(string name = "o", Transform parent = null) where T : Component, new() {
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent;
		return g.AddComponent<T>();
	}

	public static T[] Many<T>(int n) where T : Component, new() {
		T[] a = new T[n];
		for (int i = 0; i < n; i++) a[i] = Make<T>();
		return a;
	}

	public static void Send(Component c, string message, object value = null) { c.gameObject.SendMessage(message, value); }

	public static float Z(Component c) { return c.transform.position.z; }

	// A left click at a GUI point (y down from the top of the screen).
	public static void Click(float x, float y) {
		Input.mouseButtonDown = 0;
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
	}
}
