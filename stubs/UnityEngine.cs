// Stand-in for the game engine (UnityEngine): the scene's objects and components, messages by
// name, the life cycle, invokes and coroutines, and the few engine services the scripts call. It
// is not the engine: nothing is rendered, there is no physics solver and no asset loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	// base of everything the scene holds
	public class Object {

		// name of the object
		public virtual string name { get; set; }

		// true once a destroy has taken effect
		internal virtual bool dead => false;

		// a destroyed object compares equal to null, as the scripts' checks expect
		public static bool operator ==(Object a, Object b) {
			// two live objects are equal only when they are the same one
			return alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
		}

		// the opposite of ==
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		// same rule as ==
		public override bool Equals(object other) {
			return other is Object o && this == o;
		}

		// by reference
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		// neither null nor destroyed
		static bool alive(Object o) {
			return o is not null && !o.dead;
		}

		// a copy of a game object with copies of its components, placed, turned and active
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// the source object
			GameObject source = (GameObject)original;
			// built inactive so the components get their fields before Awake
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(false);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// each component with its fields copied
			foreach (Component component in source.components) {
				copy.add(component.copy());
			}
			// Awake and OnEnable run now
			copy.SetActive(true);
			return copy;
		}

		// removes a game object and its children at the end of the current frame
		public static void Destroy(Object obj) {
			if (obj is GameObject target && !target.destroy_pending) {
				target.destroy_pending = true;
				SceneManager.doomed.Add(target);
			}
		}

		// the components of that type on active objects, in an array of that type
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject target in SceneManager.objects) {
				if (target.activeInHierarchy) {
					found.AddRange(target.components.FindAll(type.IsInstanceOfType));
				}
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		// the first of them, or null
		public static Object FindObjectOfType(Type type) {
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
	}

	// whether a message without a receiver is an error
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	// an object of the scene: a transform and components
	public class GameObject : Object {

		// tag for the scene searches
		public string tag = "Untagged";

		// its place and turn
		public readonly Transform transform;

		// its components, in the order they were added
		internal List<Component> components = new List<Component>();

		// its own active flag
		bool active_self = true;

		// set when Destroy was called
		internal bool destroy_pending;

		// set when the destroy took effect
		internal bool is_destroyed;

		// a new active object in the scene
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.game_object = this;
			SceneManager.objects.Add(this);
		}

		// true once removed
		internal override bool dead => is_destroyed;

		// its own active flag
		public bool activeSelf => active_self;

		// active itself and with all its parents
		public bool activeInHierarchy => active_self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		// activating runs Awake and OnEnable on what becomes active
		public void SetActive(bool value) {
			bool was_active = activeInHierarchy;
			active_self = value;
			if (!was_active && activeInHierarchy) {
				enable();
			}
		}

		// Awake (once) and OnEnable on each component, then on the active children
		void enable() {
			foreach (Component component in components.ToArray()) {
				component.wake();
			}
			foreach (Transform child in transform.children.ToArray()) {
				if (child.gameObject.active_self) {
					child.gameObject.enable();
				}
			}
		}

		// a new component; on an active object its Awake and OnEnable run now
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			add(component);
			if (activeInHierarchy) {
				component.wake();
			}
			return component;
		}

		// joins a component to this object
		internal void add(Component component) {
			component.game_object = this;
			components.Add(component);
		}

		// the first component of that type, or null
		public T GetComponent<T>() {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default;
		}

		// the first component of that type on this object or below it
		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found == null) {
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		// the four forms of SendMessage
		public void SendMessage(string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		// with a value
		public void SendMessage(string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		// with options
		public void SendMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		// calls the method of that name on every behaviour of an active object
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component component in components.ToArray()) {
				if (component is MonoBehaviour behaviour && behaviour.call(methodName, value, out _)) {
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// the first active object with the tag, or null
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		// every active object with the tag
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return SceneManager.objects.FindAll(target => target.tag == tag && target.activeInHierarchy).ToArray();
		}
	}

	// a part of a game object
	public class Component : Object {

		// the object it is on
		internal GameObject game_object;

		// whether Awake and Start have run
		internal bool awoken, started;

		// the object it is on
		public GameObject gameObject => game_object;

		// that object's transform
		public Transform transform => game_object.transform;

		// that object's name
		public override string name { get => game_object.name; set => game_object.name = value; }

		// that object's tag
		public string tag { get => game_object.tag; set => game_object.tag = value; }

		// gone with its object
		internal override bool dead => game_object.dead;

		// a component of that type on the same object
		public T GetComponent<T>() {
			return game_object.GetComponent<T>();
		}

		// a message to its object
		public void SendMessage(string methodName) {
			game_object.SendMessage(methodName);
		}

		// a message to its object, with options
		public void SendMessage(string methodName, SendMessageOptions options) {
			game_object.SendMessage(methodName, options);
		}

		// a copy with the same fields, not yet awake
		internal Component copy() {
			Component twin = (Component)MemberwiseClone();
			twin.awoken = twin.started = false;
			return twin;
		}

		// Awake once, then OnEnable; only behaviours have them
		internal void wake() {
			if (this is MonoBehaviour behaviour) {
				if (!awoken) behaviour.call("Awake", null, out _);
				awoken = true;
				behaviour.call("OnEnable", null, out _);
			}
		}

		// the engine's own work each frame (agents and bodies move)
		internal virtual void engine_step() {
		}
	}

	// a script on an object
	public class MonoBehaviour : Component {

		// calls this behaviour's method of that name, public or not, with the value where it takes
		// one; false when it has none
		internal bool call(string method_name, object value, out object result) {
			result = null;
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (method.Name == method_name) {
						result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
						return true;
					}
				}
			}
			return false;
		}

		// calls the method by name that many seconds later; what it returns is dropped
		public void Invoke(string methodName, float time) {
			SceneManager.waits.Add(new SceneManager.waiting { owner = this, invoke_name = methodName, frame = SceneManager.frame, time = Time.time + time });
		}

		// runs the method's steps up to its first yield, the rest in later frames
		public void StartCoroutine(string methodName) {
			call(methodName, null, out object steps);
			SceneManager.resume(new SceneManager.waiting { owner = this, steps = (IEnumerator)steps });
		}
	}

	// a coroutine's wait in seconds
	public class WaitForSeconds {

		// how long
		internal float seconds;

		// waits that long
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// place, turn and parent of an object
	public class Transform : Component {

		// place in the world
		public Vector3 position;

		// turn in the world
		public Quaternion rotation = Quaternion.identity;

		// the transforms below this one
		internal List<Transform> children = new List<Transform>();

		// the transform above, if any
		Transform parent_transform;

		// the turn as angles
		public Vector3 localEulerAngles { get => rotation.euler; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		// the transform above; setting it moves this one under the new parent
		public Transform parent {
			get => parent_transform;
			set {
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
			}
		}

		// the topmost transform above
		public Transform root => parent_transform is null ? this : parent_transform.root;

		// turns to face the point
		public void LookAt(Vector3 worldPosition) {
			Vector3 way = worldPosition - position;
			float flat = MathF.Sqrt(way.x * way.x + way.z * way.z);
			rotation = Quaternion.Euler(-MathF.Atan2(way.y, flat) * 57.29578f, MathF.Atan2(way.x, way.z) * 57.29578f, 0);
		}
	}

	// a point or a direction
	public struct Vector3 {

		// the three parts
		public float x, y, z;

		// a vector of its parts
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		// (0, 0, 0)
		public static Vector3 zero => new Vector3(0, 0, 0);

		// (-1, 0, 0)
		public static Vector3 left => new Vector3(-1, 0, 0);

		// part by part
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		// part by part
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		// scaled
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		// scaled
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		// straight-line distance
		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 way = a - b;
			return MathF.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
		}

		// from a to b by t, kept within 0..1
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		// as the engine prints it
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// a turn; the stand-in keeps it as angles in degrees about x, y and z
	public struct Quaternion {

		// the angles
		internal Vector3 euler;

		// no turn
		public static Quaternion identity => new Quaternion();

		// a turn of those angles
		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { euler = new Vector3(x, y, z) };
		}

		// turns a vector: about z, then x, then y, as the engine does
		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			float x = rotation.euler.x / 57.29578f, y = rotation.euler.y / 57.29578f, z = rotation.euler.z / 57.29578f;
			Vector3 a = new Vector3(point.x * MathF.Cos(z) - point.y * MathF.Sin(z), point.x * MathF.Sin(z) + point.y * MathF.Cos(z), point.z);
			Vector3 b = new Vector3(a.x, a.y * MathF.Cos(x) - a.z * MathF.Sin(x), a.y * MathF.Sin(x) + a.z * MathF.Cos(x));
			return new Vector3(b.x * MathF.Cos(y) + b.z * MathF.Sin(y), b.y, b.z * MathF.Cos(y) - b.x * MathF.Sin(y));
		}
	}

	// a colour (the scripts only hold one)
	public struct Color {
	}

	// hides a field from the editor; nothing here reads it
	public class HideInInspector : Attribute {
	}

	// a collision the host delivers with SendMessage("OnCollisionEnter", new Collision())
	public class Collision {
	}

	// maths
	public static class Mathf {

		// pi as a float
		public const float PI = MathF.PI;

		// sine of radians
		public static float Sin(float f) => MathF.Sin(f);
	}

	// the engine's random numbers; the host may seed them
	public static class Random {

		// the source
		static System.Random source = new System.Random(0);

		// seeds the source
		public static void InitState(int seed) {
			source = new System.Random(seed);
		}

		// from min up to max, max left out
		public static int Range(int minInclusive, int maxExclusive) {
			return maxExclusive > minInclusive ? source.Next(minInclusive, maxExclusive) : minInclusive;
		}

		// from min to max, both kept
		public static float Range(float minInclusive, float maxInclusive) {
			return minInclusive + (maxInclusive - minInclusive) * source.Next(0, 1000001) / 1000000f;
		}
	}

	// frame time: each frame advances it by a fixed step
	public static class Time {

		// seconds since the scene was cleared
		public static float time { get; internal set; }

		// the fixed step
		public static float deltaTime => 0.02f;
	}

	// saved values, kept in memory
	public static class PlayerPrefs {

		// the values by key
		static Dictionary<string, object> values = new Dictionary<string, object>();

		// an int, or the default
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int saved ? saved : defaultValue;

		// a float, or the default
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object value) && value is float saved ? saved : defaultValue;

		// a string, or the default
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) && value is string saved ? saved : defaultValue;

		// saves an int
		public static void SetInt(string key, int value) => values[key] = value;

		// saves a float
		public static void SetFloat(string key, float value) => values[key] = value;

		// saves a string
		public static void SetString(string key, string value) => values[key] = value;

		// whether the key is saved
		public static bool HasKey(string key) => values.ContainsKey(key);

		// forgets every value
		public static void DeleteAll() => values.Clear();
	}

	// the platforms the scripts tell apart
	public enum RuntimePlatform { Android, IPhonePlayer }

	// the running application
	public static class Application {

		// the platform; the host may set it
		public static RuntimePlatform platform { get; set; }

		// the last address asked to open, for the host to read
		public static string last_url;

		// whether quit was asked, for the host to read
		public static bool quit_called;

		// opens nothing: says so and keeps the address
		public static void OpenURL(string url) {
			last_url = url;
			Debug.Log("OpenURL " + url);
		}

		// quits nothing: says so
		public static void Quit() {
			quit_called = true;
			Debug.Log("Quit");
		}
	}

	// the screen's settings
	public static class Screen {

		// how long before the screen sleeps
		public static int sleepTimeout;

		// which way up
		public static ScreenOrientation orientation;
	}

	// sleep settings
	public static class SleepTimeout {

		// never sleep
		public const int NeverSleep = -1;
	}

	// screen orientations
	public enum ScreenOrientation { LandscapeLeft }

	// the console
	public static class Debug {

		// a message
		public static void Log(object message) => Console.WriteLine(message);

		// an error
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	// a camera; main is the first active object tagged MainCamera
	public class Camera : Component {

		// the main camera, or null
		public static Camera main {
			get {
				GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
				return found is null ? null : found.GetComponent<Camera>();
			}
		}
	}

	// a body that moves by its velocity
	public class Rigidbody : Component {

		// speed and way
		public Vector3 velocity;

		// a kinematic body takes no force and does not move by itself
		public bool isKinematic;

		// pushes along the body's own axes
		public void AddRelativeForce(Vector3 force) {
			if (!isKinematic) velocity += transform.rotation * force * Time.deltaTime;
		}

		// moves by its velocity
		internal override void engine_step() {
			if (!isKinematic) transform.position += velocity * Time.deltaTime;
		}
	}

	// an animator without a controller asset: the host sets the state with Play
	public class Animator : Component {

		// speed of play
		public float speed = 1f;

		// the current state
		string state = "";

		// the parameters by name
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		// sets a bool parameter
		public void SetBool(string name, bool value) => parameters[name] = value;

		// reads a bool parameter
		public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;

		// sets a float parameter
		public void SetFloat(string name, float value) => parameters[name] = value;

		// sets the current state, as the asset's transitions would
		public void Play(string stateName) => state = stateName;

		// the current state
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = state };
	}

	// a state of an animator
	public struct AnimatorStateInfo {

		// its name
		internal string name;

		// whether it is that state
		public bool IsName(string name) => this.name == name;
	}
}
