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

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static bool Shows(string text) => Host.drawn.Contains(text) || Host.Live().Any(g => g.GetComponent<TextMesh>()?.text == text);
}
