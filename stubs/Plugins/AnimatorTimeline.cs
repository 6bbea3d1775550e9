// Stand-in for the Animator timeline asset: a take of the length the scene gives it; an unknown take does not play.
using System.Collections.Generic;
using UnityEngine;

public class AnimatorTimeline : MonoBehaviour {
	public string take;
	public float length;
	static readonly List<AnimatorTimeline> takes = new List<AnimatorTimeline>();
	static AnimatorTimeline playing;
	float elapsed;
	bool loop;

	public static bool isPlaying => playing != null;

	public static void Play(string take, bool loop) {
		playing = takes.Find(t => t != null && t.take == take);
		if (playing == null) return;
		playing.elapsed = 0;
		playing.loop = loop;
	}

	void Awake() => takes.Add(this);

	void Update() {
		if (playing != this || (elapsed += Time.deltaTime) < length) return;
		if (loop) elapsed = 0;
		else playing = null;
	}
}
