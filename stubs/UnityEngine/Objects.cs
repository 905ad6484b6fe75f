// Stand-in for the Unity engine: objects, components, the transform hierarchy and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static void Destroy (Object o) { Host.destroyQueue.Add (o); }
		public static void DontDestroyOnLoad (Object o) {
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true, keep;
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component {
			// Awake does not run inside this stub's AddComponent, whereas Unity calls Awake on a
			// new component of an active object before AddComponent returns.
			T c = (T)Activator.CreateInstance (typeof(T));
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.destroyed); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type && !c.destroyed); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		/// <summary>An active object by name, or by a path of names from a parent ("a/b").</summary>
		public static GameObject Find (string path) {
			string[] names = path.Split ('/');
			return Host.objects.FirstOrDefault (o => o.activeInHierarchy && Matches (o.transform, names, names.Length - 1));
		}
		static bool Matches (Transform t, string[] names, int i) {
			if (t == null || t.name != names [i]) return false;
			return i == 0 || Matches (t.parent, names, i - 1);
		}
		/// <summary>
		/// Here a tag that is not defined gives null, unlike Unity, which throws for an undefined
		/// tag.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Host.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy); }

		public void SendMessage (string methodName, object value = null) {
			if (!Host.Send (this, methodName, value)) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards (string methodName, object value = null) {
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) received |= Host.Send (t.gameObject, methodName, value);
			if (!received) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}
		static void Collect<T> (Transform t, List<T> found) where T : Component {
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange (t.gameObject.components.OfType<T> ());
			foreach (Transform child in t.children) Collect (child, found);
		}
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }
		public void SendMessageUpwards (string methodName, object value = null) { gameObject.SendMessageUpwards (methodName, value); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Host.Run (new Host.Routine { owner = this, steps = routine });
			// The returned Coroutine is a new empty object tied to nothing. In Unity the handle is
			// accepted by StopCoroutine, and a yield on it waits until the routine ends.
			return new Coroutine ();
		}
		public Coroutine StartCoroutine (string methodName, object value = null) {
			object routine;
			Host.Call (this, methodName, value, out routine);
			return StartCoroutine ((IEnumerator)routine);
		}
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			object result;
			Host.Schedule (this, time, repeatRate, () => Host.Call (this, methodName, null, out result));
		}
	}

	public class Transform : Component {
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				// This setter keeps localPosition, localRotation and localScale, so the world pose
				// moves with the new parent. Unity's parent setter instead keeps the world
				// position and rotation and recomputes the local values.
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }

		public Vector3 TransformPoint (Vector3 point) {
			Vector3 p = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parent == null ? p : parent.TransformPoint (p);
		}
		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 p = Quaternion.Inverse (localRotation) * ((parent == null ? point : parent.InverseTransformPoint (point)) - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }

		/// <summary>Turns forward towards the target, with the world's up kept up.</summary>
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			if (d.magnitude < 1e-6f) return;
			float pitch = -(float)Math.Asin (d.y / d.magnitude) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler (pitch, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}
