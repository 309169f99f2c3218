// Stand-in for the Unity engine, which can't run here: only the members the scripts call, and
// Engine, the frame loop that the example drives in the engine's place. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal decimal destroyAt = decimal.MaxValue;

	// The object leaves the scene at the first frame t seconds of game time later.
	public static void Destroy(Object obj, float t)
	{
		obj.destroyAt = Engine.now + (decimal)t;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }

	public T GetComponent<T>()
	{
		return gameObject.GetComponent<T>();
	}
}

public class Collider : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Component {
	internal bool awoken, started;

	public static void print(object message)
	{
		Console.WriteLine(message);
	}

	// Runs the routine to its first yield now; Engine resumes it when its WaitForSeconds is over.
	public void StartCoroutine(IEnumerator routine)
	{
		Engine.Run(routine);
	}

	// Lifecycle methods and messages are found by name, private ones too.
	internal void Call(string methodName)
	{
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			method.Invoke(this, null);
	}
}

public class GameObject : Object {
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component>();
	bool active = true;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return active; } }
	internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	public void SetActive(bool value)
	{
		active = value;
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T();
		component.gameObject = this;
		component.name = name;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>()
	{
		return components.OfType<T>().FirstOrDefault();
	}

	// This object and its children, skipping inactive ones.
	public T[] GetComponentsInChildren<T>()
	{
		if (!activeInHierarchy)
			return new T[0];
		return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
	}

	public void SendMessage(string methodName)
	{
		foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			behaviour.Call(methodName);
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}
}

public class Transform : Component {
	Transform parentTransform;
	internal readonly List<Transform> children = new List<Transform>();

	public Transform parent
	{
		get { return parentTransform; }
		set { parentTransform = value; value.children.Add(this); }
	}

	public int childCount { get { return children.Count; } }

	public Transform GetChild(int index)
	{
		return children[index];
	}
}

public class AudioClip : Object {
	public AudioClip(string name)
	{
		this.name = name;
	}
}

// Each play is written to the console, the stand-in's speaker.
public class AudioSource : Component {
	public AudioClip clip;

	public void Play()
	{
		PlayOneShot(clip);
	}

	public void PlayOneShot(AudioClip clip)
	{
		Console.WriteLine("sound: " + clip.name);
	}
}

public static class Time {
	public static float timeScale = 1;
}

public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds(float seconds)
	{
		this.seconds = seconds;
	}
}

public class AddComponentMenu : Attribute {
	public AddComponentMenu(string menuName) { }
}

public class RequireComponent : Attribute {
	public RequireComponent(Type requiredComponent) { }
}

public class HideInInspector : Attribute { }

// The engine's loop: the scene's objects, the waiting coroutines and one frame at a time.
public static class Engine {
	internal static readonly List<GameObject> objects = new List<GameObject>();
	static readonly Dictionary<IEnumerator, decimal> routines = new Dictionary<IEnumerator, decimal>();
	// Game time, kept in decimal so that frames of 0.1 s add up exactly.
	internal static decimal now;

	internal static void Run(IEnumerator routine)
	{
		if (routine.MoveNext())
			routines[routine] = now + (routine.Current is WaitForSeconds wait ? (decimal)wait.seconds : 0);
	}

	// Game time advances by seconds × timeScale; Awake, Start and Update reach the behaviours
	// of active objects, also while timeScale is 0; then due coroutines resume and destroyed
	// objects leave the scene.
	public static void Frame(float seconds)
	{
		now += (decimal)seconds * (decimal)Time.timeScale;
		List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour behaviour in behaviours)
			if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.awoken = true;
				behaviour.Call("Awake");
			}
		foreach (MonoBehaviour behaviour in behaviours)
			if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
		foreach (MonoBehaviour behaviour in behaviours)
			if (behaviour.started && behaviour.gameObject.activeInHierarchy)
				behaviour.Call("Update");
		foreach (IEnumerator routine in routines.Where(r => r.Value <= now).Select(r => r.Key).ToList())
		{
			routines.Remove(routine);
			Run(routine);
		}
		objects.RemoveAll(o => o.destroyAt <= now);
	}

	// Clears the scene for a new load.
	public static void Clear()
	{
		objects.Clear();
		routines.Clear();
		now = 0;
		Time.timeScale = 1;
	}
}
}
