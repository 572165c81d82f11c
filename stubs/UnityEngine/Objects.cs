// A plain stand-in for the Unity engine's objects (not the engine itself): game objects, components,
// transforms and behaviours, with only the members that src/ calls. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b){
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b){ return !(a == b); }
		public override bool Equals (object o){ return base.Equals (o); }
		public override int GetHashCode (){ return base.GetHashCode (); }
		internal Object Clone (){ return (Object)MemberwiseClone (); }

		public static void Destroy (Object obj){ Engine.Destroy (obj, 0); }
		public static void Destroy (Object obj, float t){ Engine.Destroy (obj, t); }
		/// <summary>
		/// Unity also accepts a component here and keeps its game object. This stub casts to
		/// GameObject, so a component argument throws.
		/// </summary>
		public static void DontDestroyOnLoad (Object target){ ((GameObject)target).kept = true; }
		/// <summary>
		/// Unity clones any object, a component included. This stub casts to GameObject, so only
		/// game objects can be cloned.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation){
			return Engine.Instantiate ((GameObject)original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name){
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Unity runs Awake during this call on first activation; here only the flag changes.
		/// </summary>
		public void SetActive (bool value){ activeSelf = value; }
		public T GetComponent<T> () where T : class {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		internal bool IsUnder (GameObject root){
			for (Transform t = transform; t != null; t = t.parent) if (t.gameObject == root) return true;
			return false;
		}

		// The engine's finds see only active objects of the scene.
		public static GameObject Find (string name){
			return Engine.scene.Find (g => g.activeInHierarchy && g.name == name);
		}
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag){
			return Engine.scene.Find (g => g.activeInHierarchy && g.tag == tag);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag){
			return Engine.scene.FindAll (g => g.activeInHierarchy && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		// Setting a parent keeps the world position and rotation, as the engine does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}
		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value.x, value.y, value.z); }
		}
		public void Rotate (float x, float y, float z){ localRotation = localRotation * Quaternion.Euler (x, y, z); }
		public void Translate (float x, float y, float z){ position = position + rotation * new Vector3 (x, y, z); }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine (IEnumerator routine){ Engine.StartCoroutine (this, routine); }
		public static void print (object message){ Console.WriteLine (message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds){ this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
