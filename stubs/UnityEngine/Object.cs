// Stand-in for the Unity engine (not Unity itself): the scene objects and components that the
// scripts use, with the engine's rules for null, lookups, messages and copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aIsNull = (object)a == null || a.destroyed;
			bool bIsNull = (object)b == null || b.destroyed;
			return aIsNull || bIsNull ? aIsNull == bIsNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object obj) {
			return obj != null;
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original) {
			return Player.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Player.Clone(original);
			Transform copyTransform = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			copyTransform.localPosition = position;
			copyTransform.localRotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame, with the object's children.
		/// </summary>
		public static void Destroy(Object obj) {
			Player.destroyQueue.Add(obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// This object first, then its children depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			gameObject.Collect(found);
			return found.ToArray();
		}

		/// <summary>
		/// Copies what Unity serializes of this component; references into the copied hierarchy are
		/// pointed at the copies through map.
		/// </summary>
		internal virtual void CopyFrom(Component source, Dictionary<Object, Object> map) {
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Player.StartCoroutine(this, routine, null);
		}

		public void StartCoroutine(string methodName) {
			MethodInfo method = Player.FindMethod(GetType(), methodName, 0);
			Player.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) {
			Player.routines.RemoveAll(routine => routine.owner == this && routine.name == methodName);
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}

		// Public fields are serialized, delegates and private fields are not.
		internal override void CopyFrom(Component source, Dictionary<Object, Object> map) {
			foreach(FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if(!typeof(Delegate).IsAssignableFrom(field.FieldType)) {
					field.SetValue(this, Map(field.GetValue(source), map));
				}
			}
		}

		private static object Map(object value, Dictionary<Object, Object> map) {
			Object reference = value as Object;
			Object copy;
			if(reference != null && map.TryGetValue(reference, out copy)) {
				return copy;
			}
			IList list = value as IList;
			if(list == null || value is Array) {
				return value;
			}
			IList copiedList = (IList)Activator.CreateInstance(value.GetType());
			foreach(object item in list) {
				copiedList.Add(Map(item, map));
			}
			return copiedList;
		}
	}

	public enum SendMessageOptions {
		RequireReceiver, DontRequireReceiver
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;

		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Player.objects.Add(this);
		}

		/// <summary>
		/// A prefab and everything under it is an asset, not a scene object.
		/// </summary>
		internal bool IsAsset {
			get { return isAsset || (transform.parent != null && transform.parent.gameObject.IsAsset); }
		}

		internal Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour) {
				Player.behaviours.Add((MonoBehaviour)component);
			}
			return component;
		}

		/// <summary>
		/// Calls Awake and OnEnable at once, unless this object is an asset.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = (T)Attach(new T());
			MonoBehaviour behaviour = component as MonoBehaviour;
			if((object)behaviour != null) {
				Player.Awaken(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components) {
				if(component is T && !component.destroyed) {
					return (T)component;
				}
			}
			return null;
		}

		internal void Collect<T>(List<T> found) where T : Component {
			foreach(Component component in components) {
				if(component is T && !component.destroyed) {
					found.Add((T)component);
				}
			}
			foreach(Transform child in transform.children) {
				child.gameObject.Collect(found);
			}
		}

		/// <summary>
		/// Calls the method, public or private, declared or inherited, on every script of this
		/// object, with value when it takes one argument.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach(Component component in components.ToArray()) {
				MethodInfo method = component is MonoBehaviour ? Player.FindMethod(component.GetType(), methodName, -1) : null;
				if(method != null) {
					received = true;
					object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { value };
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
				}
			}
			if(!received && options == SendMessageOptions.RequireReceiver) {
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) {
			return Player.objects.Find(found => !found.destroyed && !found.IsAsset && found.name == name);
		}
	}

	public sealed class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				if((object)parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if((object)value != null) {
					value.children.Add(this);
				}
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		internal override void CopyFrom(Component source, Dictionary<Object, Object> map) {
			Transform original = (Transform)source;
			localPosition = original.localPosition;
			localScale = original.localScale;
			localRotation = original.localRotation;
		}
	}
}
