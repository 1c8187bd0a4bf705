// Stand-in for Unity's engine core (Object, GameObject, Component, MonoBehaviour, the frame loop,
// Input, Time, Random, Application, Screen): only what the game's scripts call. The host in
// example/ builds the levels in code and drives Engine.Start and Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	static bool Gone (Object o) => o is null || (o as GameObject ?? ((Component)o).gameObject).destroyed;
	public static bool operator == (Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
	public static bool operator != (Object a, Object b) => !(a == b);

	public static void Destroy (Object obj) => Destroy(obj, 0);
	public static void Destroy (Object obj, float t) {
		// Only a GameObject can be passed here; Unity's Destroy also removes a single component,
		// while this cast throws for one.
		var go = (GameObject)obj;
		go.destroyAt = Math.Min(go.destroyAt, Engine.frame + Engine.Frames(t));
	}

	//--Copies the original's object and components (fields included) into the running level
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		var from = ((Component)original).gameObject;
		var go = new GameObject(from.name) { tag = from.tag };
		go.transform.localScale = from.transform.localScale;
		go.transform.position = position;
		go.transform.rotation = rotation;
		// Components are shallow MemberwiseClone copies and children are not copied, whereas Unity
		// clones the whole hierarchy.
		foreach (var c in from.components.Skip(1)) go.Add(c.Copy(go));
		return go.components[from.components.IndexOf((Component)original)];
	}

	public static void DontDestroyOnLoad (Object target) => Engine.kept.Add((GameObject)target);
}

public class GameObject : Object {
	public string name;
	public string tag = "Untagged";
	public readonly List<Component> components = new();
	internal bool destroyed;
	internal int destroyAt = int.MaxValue;

	//--A new object joins the running level, as in Unity
	public GameObject (string name) {
		this.name = name;
		Add(new Transform());
		Engine.objects.Add(this);
	}

	public Transform transform => (Transform)components[0];
	public T GetComponent<T> () where T : class => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T> () where T : Component, new() => (T)Add(new T());
	public static GameObject Find (string name) => Engine.objects.Find(o => o.name == name);

	internal Component Add (Component c) {
		c.gameObject = this;
		components.Add(c);
		return c;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () where T : class => gameObject.GetComponent<T>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Renderer renderer => GetComponent<Renderer>();
	public Collider collider => GetComponent<Collider>();
	public Collider2D collider2D => GetComponent<Collider2D>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
	public Animation animation => GetComponent<Animation>();

	internal Component Copy (GameObject to) {
		var c = (Component)MemberwiseClone();
		c.gameObject = to;
		return c;
	}
}

public class MonoBehaviour : Component {
	//--Unity's log: kept off the screen the host prints
	public static void print (object message) => Console.Error.WriteLine(message);

	public void StartCoroutine (string methodName) => Engine.Run(this, methodName, (IEnumerator)Engine.Call(this, methodName));
	public void StopCoroutine (string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
}

[AttributeUsage(AttributeTargets.Class)]
public class AddComponentMenu : Attribute {
	public AddComponentMenu (string menuName) { }
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds (float seconds) => this.seconds = seconds;
}

//--Unity's part: the running level and one frame of it
public static class Engine {
	public static readonly List<GameObject> objects = new();
	public static Action[] levels = { };
	public static int frame;
	internal static readonly HashSet<GameObject> kept = new();
	internal static int pending = -1;
	static readonly HashSet<MonoBehaviour> awoken = new();
	internal static readonly List<(MonoBehaviour owner, string name, IEnumerator body, int wake)> routines = new();

	//--Starts a level in a cleared world
	public static void Start (int level) {
		kept.Clear();
		pending = -1;
		Load(level);
		routines.Clear();
		awoken.Clear();
		Input.held.Clear();
		Input.before.Clear();
		frame = 0;
	}

	static void Load (int level) {
		foreach (var go in objects.ToList()) if (!kept.Contains(go)) Remove(go);
		Application.loadedLevel = level;
		levels[level]();
	}

	static void Remove (GameObject go) {
		go.destroyed = true;
		objects.Remove(go);
		foreach (var child in go.transform.children) Remove(child.gameObject);
	}

	internal static int Frames (float seconds) => (int)Math.Ceiling(seconds / Time.deltaTime - 1e-3);

	internal static object Call (MonoBehaviour script, string method, params object[] args) {
		var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return m?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
	}

	static IEnumerable<MonoBehaviour> Scripts (IEnumerable<GameObject> gos) => gos.SelectMany(o => o.components).OfType<MonoBehaviour>();

	internal static void Send (GameObject go, string method, object arg) {
		foreach (var s in Scripts(new[] { go }).ToList()) Call(s, method, arg);
	}

	internal static void Run (MonoBehaviour owner, string name, IEnumerator body) {
		if (body.MoveNext()) routines.Add((owner, name, body, frame + Math.Max(1, Frames((body.Current as WaitForSeconds)?.seconds ?? 0))));
	}

	public static void Frame () {
		var now = objects.ToList();
		// In this stub, Awake and Start run together in the first Frame after an object appears;
		// Unity calls Awake as soon as the object is created.
		var fresh = Scripts(now).Where(awoken.Add).ToList();
		foreach (var s in fresh) Call(s, "Awake");
		foreach (var s in fresh) Call(s, "Start");
		foreach (var s in Scripts(now).ToList()) Call(s, "FixedUpdate");
		Physics.Step();
		foreach (var s in Scripts(now).ToList()) Call(s, "Update");
		foreach (var r in routines.Where(r => r.wake <= frame).ToList()) {
			routines.Remove(r);
			Run(r.owner, r.name, r.body);
		}
		foreach (var go in objects.Where(o => o.destroyAt <= frame).ToList()) Remove(go);
		if (pending >= 0) {
			Load(pending);
			pending = -1;
		}
		routines.RemoveAll(r => r.owner.gameObject.destroyed);
		frame++;
		Input.before = new Dictionary<string, float>(Input.held);
	}
}

public static class Input {
	//--What the host holds this frame: buttons at 1, axes at their value
	public static readonly Dictionary<string, float> held = new();
	internal static Dictionary<string, float> before = new();

	/// <summary>
	/// The held value comes back unsmoothed; Unity's GetAxis eases keyboard axes toward their
	/// target.
	/// </summary>
	public static float GetAxis (string axisName) => held.GetValueOrDefault(axisName);
	public static bool GetButton (string buttonName) => GetAxis(buttonName) != 0;
	public static bool GetButtonDown (string buttonName) => GetButton(buttonName) && before.GetValueOrDefault(buttonName) == 0;
	public static bool GetButtonUp (string buttonName) => !GetButton(buttonName) && before.GetValueOrDefault(buttonName) != 0;
}

public static class Time {
	/// <summary>
	/// In this stub every frame lasts exactly 0.02 s, so Frames(1) is 50; Unity's deltaTime varies
	/// with the frame rate.
	/// </summary>
	public static float deltaTime => 0.02f;
}

public static class Random {
	static readonly System.Random random = new();
	public static int Range (int min, int max) => random.Next(min, max);
	public static float Range (float min, float max) => min + (max - min) * random.NextSingle();
}

public static class Application {
	public static int loadedLevel { get; internal set; }
	public static void LoadLevel (int index) => Engine.pending = index;
}

public static class Screen {
	public static bool showCursor = true;
}

}
