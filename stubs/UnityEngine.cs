// Stand-in for the Unity engine, not a rebuild of it: plain objects, components, coroutines and a
// simulated clock (Engine.Run), with only the members that this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o){
			return o != null && !o.destroyed;
		}
		// Copies a GameObject with its children and components, keeping its active state.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			// Only a GameObject can be copied here, while Unity's Instantiate also accepts a
			// component or another Object.
			GameObject copy = ((GameObject)original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		// Only GameObjects are destroyed here, with their children and components.
		public static void Destroy(Object obj){
			// Destruction takes effect at once, whereas Unity's Destroy waits until after the
			// current frame's updates.
			GameObject go = (GameObject)obj;
			foreach(Transform child in go.transform){
				Destroy(child.gameObject);
			}
			go.transform.parent = null;
			foreach(Component c in go.components){
				c.destroyed = true;
			}
			go.destroyed = true;
			GameObject.all.Remove(go);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name){
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only sets the flag; Unity would also call OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value){
			activeSelf = value;
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach(Component c in components){
				if(c is T t){
					return t;
				}
			}
			return null;
		}
		// Finds active objects only.
		public static GameObject Find(string name){
			foreach(GameObject go in all){
				if(go.name == name && go.activeInHierarchy){
					return go;
				}
			}
			return null;
		}
		internal GameObject Copy(){
			GameObject copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach(Component c in components){
				if(!(c is Transform)){
					Component clone = c.Clone();
					clone.gameObject = copy;
					copy.components.Add(clone);
				}
			}
			foreach(Transform child in transform){
				child.gameObject.Copy().transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		internal virtual Component Clone(){
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		class Routine : Coroutine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}
		static List<Routine> routines = new List<Routine>();

		public static void print(object message){
			Console.WriteLine(message);
		}
		public Coroutine StartCoroutine(string methodName){
			return StartCoroutine(methodName, null);
		}
		// Finds the named method, private too, and runs it at once up to its first yield.
		public Coroutine StartCoroutine(string methodName, object value){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			Routine r = new Routine { owner = this, name = methodName, body = (IEnumerator)method.Invoke(this, args) };
			routines.Add(r);
			Step(r);
			return r;
		}
		// Stops every coroutine started under that name on this behaviour.
		public void StopCoroutine(string methodName){
			routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
		// Stops that one coroutine; as in Unity, a null handle is an error.
		public void StopCoroutine(Coroutine routine){
			if(routine == null){
				throw new NullReferenceException("routine is null");
			}
			routines.Remove((Routine)routine);
		}
		static void Step(Routine r){
			if(!r.body.MoveNext()){
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = Engine.frameCount;
		}
		internal static void Resume(){
			foreach(Routine r in routines.ToArray()){
				if(!routines.Contains(r)){
					continue;
				}
				// Only a destroyed owner ends its coroutines here; Unity also stops them when the
				// owner's GameObject is deactivated.
				if(!r.owner){
					routines.Remove(r);
				}else if(r.frame < Engine.frameCount && Time.time >= r.resumeAt){
					Step(r);
				}
			}
		}
		internal static void Clear(){
			routines.Clear();
		}
		internal override Component Clone(){
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
		internal void Call(string message){
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if(method != null){
				method.Invoke(this, null);
			}
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform != null){
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null){
					value.children.Add(this);
				}
			}
		}
		// Plain: a parent's rotation and scale are not applied.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		// A direct child, inactive ones too.
		public Transform Find(string name){
			foreach(Transform child in children){
				if(child.gameObject.name == name){
					return child;
				}
			}
			return null;
		}
		public Transform FindChild(string name){
			return Find(name);
		}
		public IEnumerator GetEnumerator(){
			return children.ToArray().GetEnumerator();
		}
		internal override Component Clone(){
			Transform copy = (Transform)base.Clone();
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		public static float Distance(Vector3 a, Vector3 b){
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public override string ToString(){
			return FormattableString.Invariant($"({x}, {y}, {z})");
		}
	}

	// Plain: keeps the Euler angles it was made from.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z){
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The int form leaves max out.
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
		public static float Range(float min, float max){
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory and wiped by NewWorld, whereas Unity saves PlayerPrefs between runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key){
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value){
			ints[key] = value;
		}
	}

	// The handle that StartCoroutine returns.
	public class Coroutine {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public enum KeyCode { N, T }

	// There is no keyboard.
	public static class Input {
		public static bool GetKeyDown(KeyCode key){
			return false;
		}
	}

	public class AudioClip : Object {
	}

	// Says what it plays.
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip){
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	// The stand-in's own clock and world; Unity has no such class.
	public static class Engine {
		public const float frameTime = 0.02f;
		internal static int frameCount;

		// Starts a fresh world: no objects, coroutines or PlayerPrefs, and the clock at 0.
		public static void NewWorld(){
			foreach(GameObject go in GameObject.all.ToArray()){
				Object.Destroy(go);
			}
			MonoBehaviour.Clear();
			PlayerPrefs.ints.Clear();
			Time.time = 0;
			frameCount = 0;
		}
		// Runs frames for that span of game time, at least one frame.
		public static void Run(float seconds){
			float end = Time.time + seconds;
			do {
				float next = Math.Min(Time.time + frameTime, end);
				Time.deltaTime = next - Time.time;
				Time.time = next;
				Frame();
			} while(Time.time < end);
		}
		static void Frame(){
			frameCount++;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach(GameObject go in GameObject.all.ToArray()){
				foreach(Component c in go.components.ToArray()){
					if(c is MonoBehaviour b && b.enabled && go.activeInHierarchy){
						live.Add(b);
					}
				}
			}
			foreach(MonoBehaviour b in live){
				if(!b.started){
					b.started = true;
					b.Call("Start");
				}
			}
			foreach(MonoBehaviour b in live){
				if(b){
					b.Call("Update");
				}
			}
			MonoBehaviour.Resume();
		}
	}
}
