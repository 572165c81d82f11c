// A plain stand-in for the Unity engine's frame loop and its static services (not the engine itself):
// no rendering, physics or audio. Engine is the host surface of the stand-in: register a builder for a
// scene index, load a scene, step frames, click an object, and make prefabs outside the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		static Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static List<(Object obj, float time)> doomed = new List<(Object, float)> ();
		static List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static int pendingLevel = -1;
		static GameObject clicked;
		internal static bool fire;
		internal static int loadedLevel;

		public static void Register (int index, Action build){ builders[index] = build; }

		/// A fresh world: every object goes, kept ones too, with the saved prefs; then scene index is built.
		public static void Load (int index){
			foreach (GameObject g in scene) MarkDestroyed (g);
			scene.Clear ();
			doomed.Clear ();
			routines.Clear ();
			PlayerPrefs.values.Clear ();
			pendingLevel = -1;
			Build (index);
		}

		/// An object outside the scene: never found or updated, only cloned by Instantiate.
		public static GameObject Prefab (string name){
			GameObject g = new GameObject (name);
			scene.Remove (g);
			return g;
		}

		/// The click lands on the next frame: OnMouseUp, the mouse position, and Fire1 down for that frame.
		public static void Click (GameObject target){ clicked = target; }

		public static void Run (float seconds){
			for (float t = 0; t < seconds - 0.001f; t += 1f / 60) Step (1f / 60);
		}

		public static void Step (float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			if (clicked != null) {
				fire = true;
				Vector3 p = clicked.transform.position;
				Event.current.mousePosition = new Vector2 (p.x, p.z);
				Send ("OnMouseUp", clicked);
				clicked = null;
			}
			Send ("Update", null);
			foreach (var r in routines.ToArray ()) {
				routines.Remove (r);
				if (r.owner.destroyed) continue;
				float wait = r.wait;
				if (r.owner.gameObject.activeInHierarchy && (wait -= Time.deltaTime) <= 0) Advance (r.owner, r.routine);
				else routines.Add ((r.owner, r.routine, wait));
			}
			Send ("LateUpdate", null);
			Send ("OnGUI", null);
			fire = false;
			EndFrame ();
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine){ Advance (owner, routine); }

		static void Advance (MonoBehaviour owner, IEnumerator routine){
			if (!routine.MoveNext ()) return;
			WaitForSeconds w = routine.Current as WaitForSeconds;
			routines.Add ((owner, routine, w == null ? 0 : w.seconds));
		}

		internal static void Destroy (Object obj, float time){
			if (obj != null) doomed.Add ((obj, time));
		}

		internal static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation){
			GameObject g = new GameObject (original.name + "(Clone)");
			g.tag = original.tag;
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				Component copy = (Component)c.Clone ();
				copy.gameObject = g;
				g.components.Add (copy);
			}
			Wake ();
			return g;
		}

		static void Build (int index){
			loadedLevel = index;
			builders[index] ();
			Wake ();
		}

		// Awake runs once for each component of an active object, when it is built or instantiated.
		static void Wake (){
			foreach (GameObject g in scene.ToArray ()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray ()) {
					if (c.awoken) continue;
					c.awoken = true;
					Call (c, "Awake");
				}
			}
		}

		// Start runs once, before the first other message a component gets; only active objects are sent.
		static void Send (string message, GameObject only){
			Wake ();
			foreach (GameObject g in scene.ToArray ()) {
				if (only != null && g != only) continue;
				foreach (Component c in g.components.ToArray ()) {
					if (c.destroyed || !g.activeInHierarchy) continue;
					if (!c.started) {
						c.started = true;
						Call (c, "Start");
					}
					Call (c, message);
				}
			}
		}

		static void Call (Component c, string message){
			if (!messages.TryGetValue ((c.GetType (), message), out MethodInfo m)) {
				m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[(c.GetType (), message)] = m;
			}
			m?.Invoke (c, null);
		}

		static void EndFrame (){
			foreach (var d in doomed.ToArray ()) {
				doomed.Remove (d);
				if (d.time - Time.deltaTime > 0) doomed.Add ((d.obj, d.time - Time.deltaTime));
				else if (d.obj is GameObject target) {
					foreach (GameObject g in scene.FindAll (g => g.IsUnder (target))) MarkDestroyed (g);
					scene.RemoveAll (g => g.destroyed);
				}
			}
			if (pendingLevel < 0) return;
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in scene) if (!scene.Exists (k => k.kept && g.IsUnder (k))) MarkDestroyed (g);
			scene.RemoveAll (g => g.destroyed);
			Build (index);
		}

		static void MarkDestroyed (GameObject g){
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
		}

		internal static void LoadLevel (int index){ pendingLevel = index; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();
		public static int Range (int min, int max){ return generator.Next (min, max); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key){ return values.TryGetValue (key, out int v) ? v : 0; }
		public static void SetInt (string key, int value){ values[key] = value; }
	}

	public static class Application
	{
		public static void LoadLevel (int index){ Engine.LoadLevel (index); }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets (){ }
	}

	public static class Input
	{
		public static bool GetButtonDown (string buttonName){ return buttonName == "Fire1" && Engine.fire; }
	}

	public class Event
	{
		public static Event current = new Event ();
		public Vector2 mousePosition;
	}
}
