// Stand-in for Unity's renderers, camera, audio and animation: flags the host shows, no drawing or sound.
using System.Collections.Generic;

namespace UnityEngine {

public class Renderer : Component {
	public bool enabled = true;
}

public class TrailRenderer : Renderer {
	public float time;
}

public class Camera : Component {
	public bool enabled = true;
}

//--A blank placeholder of a set length
public class AudioClip {
	public readonly float length;
	public AudioClip (float length) => this.length = length;
}

public class AudioSource : Component {
	public AudioClip clip;
	public float volume = 1;
	public bool isPlaying;
	public void Play () => isPlaying = true;
	public void Stop () => isPlaying = false;
}

public class AnimationState {
	public int layer;
	public float speed = 1;
	public bool enabled;
	public readonly List<Transform> mixing = new();
	public void AddMixingTransform (Transform mix) => mixing.Add(mix);
}

public class Animation : Component {
	//--The clips the host added, by name
	public readonly Dictionary<string, AnimationState> clips = new();
	public AnimationState this[string name] => clips[name];

	//--Plays the clip and stops the others of its layer
	public void Play (string animation) {
		foreach (var s in clips.Values) s.enabled &= s.layer != clips[animation].layer;
		clips[animation].enabled = true;
	}

	public void CrossFade (string animation) => Play(animation);
	public void Stop () { foreach (var s in clips.Values) s.enabled = false; }
	public void Stop (string name) => clips[name].enabled = false;
}

}
