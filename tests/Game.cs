// Starts a scene as the example builds it, with a prefs file of the tests' own.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	public static void Start(int scene) {
		Scenes.Register();
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "tests-PlayerPrefs.json");
		Host.Start(scene);
		Host.Frame();
	}

	// The lab with time running, the player landed on the first floor.
	public static GameObject Lab() {
		Start(6);
		Time.timeScale = 1;
		Host.Wait(0.1f);
		return GameObject.FindWithTag("Player");
	}

	// Lets a fade out run, then the scene is the one named.
	public static void FadesTo(string scene) {
		Host.Wait(1.1f);
		Assert.Equal(scene, Host.scene);
	}

	// Moves a menu's selection down one row at a time, each slide let to finish.
	public static void Down(int rows) {
		for (int i = 0; i < rows; i++) {
			Host.Axis("Vertical", -1);
			Host.Frame();
			Host.Axis("Vertical", 0);
			Host.Wait(0.3f);
		}
	}

	public static int Selected(GameObject[] rows) {
		var xs = rows.Select(r => r.transform.localPosition.x).ToList();
		return xs.IndexOf(xs.Min());
	}

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static bool Shows(string text) => Host.drawn.Contains(text) || Host.Live().Any(g => g.GetComponent<TextMesh>()?.text == text);
}
