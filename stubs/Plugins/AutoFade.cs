// Stand-in for the AutoFade asset: fades out, loads the level, fades in; calls made while a fade runs are ignored.
using System.Collections;
using UnityEngine;

public class AutoFade : MonoBehaviour {
	static AutoFade fading;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color) => Fade(() => Application.LoadLevel(level), fadeOutTime, fadeInTime);
	public static void LoadLevel(int level, float fadeOutTime, float fadeInTime, Color color) => Fade(() => Application.LoadLevel(level), fadeOutTime, fadeInTime);

	static void Fade(System.Action load, float fadeOutTime, float fadeInTime) {
		if (fading != null) return;
		var go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		fading = go.AddComponent<AutoFade>();
		fading.StartCoroutine(fading.Run(load, fadeOutTime, fadeInTime));
	}

	IEnumerator Run(System.Action load, float fadeOutTime, float fadeInTime) {
		for (float end = Time.realtimeSinceStartup + fadeOutTime; Time.realtimeSinceStartup < end;) yield return null;
		load();
		for (float end = Time.realtimeSinceStartup + fadeInTime; Time.realtimeSinceStartup < end;) yield return null;
		Destroy(gameObject);
	}
}
