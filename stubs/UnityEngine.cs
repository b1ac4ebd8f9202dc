// A plain stand-in for the Unity engine, not Unity itself: only the members that the scripts in
// src/ call, behaving as Unity's player does, and Host, a small frame loop for the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				Host.behaviours.Add (behaviour);
				// Awake runs here even for an inactive object, whereas Unity defers Awake of a
				// behaviour on an inactive GameObject until that object is first activated.
				behaviour.Call ("Awake");
			}
			return component;
		}
		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T)
					return (T)component;
			}
			return null;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Transform parent;
		List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// A null parent throws here, while Unity's SetParent (null) moves the object to the root;
		/// the old parent also keeps this child in its list, unlike in Unity.
		/// </summary>
		public void SetParent (Transform parent)
		{
			this.parent = parent;
			parent.children.Add (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) { return new Coroutine (routine); }
		internal void Call (string method)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, null);
		}
	}

	/// <summary>
	/// A coroutine here keeps running after its object is deactivated, whereas Unity stops a
	/// behaviour's coroutines when its GameObject is deactivated.
	/// </summary>
	public class Coroutine
	{
		IEnumerator routine;
		internal float time;

		internal Coroutine (IEnumerator routine)
		{
			this.routine = routine;
			Host.routines.Add (this);
			Next ();
		}
		internal void Next ()
		{
			if (!routine.MoveNext ()) {
				Host.routines.Remove (this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			time = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? pressed, down;

		public static bool GetKeyDown (KeyCode key) { return down == key; }
	}

	public static class Application
	{
		public static void Quit () { Host.quit = true; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key)
		{
			int value;
			values.TryGetValue (key, out value);
			return value;
		}
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
	}

	public class Animator : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// Play always reports success, while Unity's Animation.Play returns false when there is no
		/// animation to play.
		/// </summary>
		public bool Play () { return isPlaying = true; }
	}

	// Not Unity's: the host's side, which Unity's player does. It names the scenes, builds one by
	// index through build, runs frames of 1/60 s and takes the player's key presses.
	public static class Host
	{
		public static string[] sceneNames = { "Menu", "Hunting", "Running" };
		public static Action<int> build;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static int loading = -1;
		internal static Scene scene;

		public static void Load (int index)
		{
			loading = -1;
			objects.Clear ();
			behaviours.Clear ();
			routines.Clear ();
			scene = new Scene { buildIndex = index, name = sceneNames [index] };
			build (index);
		}
		public static void Press (KeyCode key) { Input.pressed = key; }
		public static void Frame ()
		{
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			Input.down = Input.pressed;
			Input.pressed = null;
			// Routines started in this frame's Updates go on from the next frame.
			Coroutine[] running = routines.ToArray ();
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.Call ("Start");
					}
					behaviour.Call ("Update");
				}
			}
			foreach (Coroutine routine in running) {
				if (Time.time >= routine.time)
					routine.Next ();
			}
			Input.down = null;
			if (loading >= 0)
				Load (loading);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene (int index) { Host.loading = index; }
		public static void LoadScene (string name)
		{
			LoadScene (Array.IndexOf (Host.sceneNames, name));
		}
		public static Scene GetActiveScene () { return Host.scene; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
