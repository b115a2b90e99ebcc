// Stand-in for the Unity player loop (not Unity itself): what the host drives. It builds no
// scene of its own; the host adds objects, marks prefabs, runs frames and queues an IMGUI click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Player {
		/// <summary>
		/// Seconds per frame.
		/// </summary>
		public static float step = 0.02f;

		/// <summary>
		/// A mouse click that the next OnGUI sees, in screen coordinates.
		/// </summary>
		public static Vector2? click;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		private static int frame;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public float resumeAt;
		}

		/// <summary>
		/// Starts a new play session: an empty scene, time zero, and the scripts' static fields
		/// cleared as a domain reload does.
		/// </summary>
		public static void Reset() {
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			destroyQueue.Clear();
			click = null;
			frame = 0;
			Time.time = 0f;
			Time.deltaTime = step;
			string engine = typeof(Player).Assembly.GetName().Name;
			foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				if(assembly.GetReferencedAssemblies().Any(reference => reference.Name == engine)) {
					foreach(Type type in assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(MonoBehaviour)) && !type.ContainsGenericParameters)) {
						foreach(FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if(!field.IsLiteral && !field.IsInitOnly) {
								field.SetValue(null, null);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Makes the object a prefab: its scripts get no Awake, Start or Update, and Find does not
		/// see it. Mark it before adding its components and children.
		/// </summary>
		public static void MarkAsset(GameObject prefab) {
			prefab.isAsset = true;
		}

		/// <summary>
		/// The scene's root objects, in creation order.
		/// </summary>
		public static GameObject[] Roots() {
			return objects.Where(root => !root.destroyed && !root.IsAsset && root.transform.parent == null).ToArray();
		}

		public static void Run(float seconds) {
			for(int count = (int)Math.Round(seconds / step); count > 0; count--) {
				Frame();
			}
		}

		/// <summary>
		/// One frame: Start for new behaviours, Update, coroutines, OnGUI, then destruction. Nothing
		/// is destroyed before the frame's end, so what the frame starts with stays alive through it.
		/// </summary>
		public static void Frame() {
			frame++;
			Time.time = frame * step;
			Time.deltaTime = step;
			MonoBehaviour[] live = behaviours.Where(behaviour => !behaviour.gameObject.IsAsset).ToArray();
			foreach(MonoBehaviour behaviour in live) {
				if(!behaviour.started) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			CallAll(live, "Update");
			foreach(Routine routine in routines.ToArray()) {
				if(routines.Contains(routine) && Time.time >= routine.resumeAt - 0.0001f && !Advance(routine)) {
					routines.Remove(routine);
				}
			}
			CallAll(live, "OnGUI");
			click = null;
			foreach(Object obj in destroyQueue.ToArray()) {
				Kill(obj);
			}
			destroyQueue.Clear();
			objects.RemoveAll(obj => obj.destroyed);
			behaviours.RemoveAll(behaviour => behaviour.destroyed);
			routines.RemoveAll(routine => routine.owner.destroyed);
		}

		private static void CallAll(MonoBehaviour[] live, string methodName) {
			foreach(MonoBehaviour behaviour in live) {
				Call(behaviour, methodName);
			}
		}

		private static void Kill(Object obj) {
			GameObject gameObject = obj as GameObject;
			if(gameObject != null) {
				foreach(Transform child in gameObject.transform.children.ToArray()) {
					Kill(child.gameObject);
				}
				foreach(Component component in gameObject.components) {
					if(component is MonoBehaviour && !component.destroyed) {
						Call((MonoBehaviour)component, "OnDisable");
						Call((MonoBehaviour)component, "OnDestroy");
					}
					component.destroyed = true;
				}
				gameObject.transform.parent = null;
			}
			obj.destroyed = true;
		}

		internal static void Awaken(MonoBehaviour behaviour) {
			if(!behaviour.gameObject.IsAsset) {
				Call(behaviour, "Awake");
				Call(behaviour, "OnEnable");
			}
		}

		internal static void Call(MonoBehaviour behaviour, string methodName) {
			MethodInfo method = FindMethod(behaviour.GetType(), methodName, 0);
			if(method != null) {
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		/// <summary>
		/// The method by name, public or private, declared or inherited, with that many parameters
		/// (-1: none or one).
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string methodName, int parameters) {
			MethodInfo found;
			if(!methods.TryGetValue((type, methodName, parameters), out found)) {
				for(Type declaring = type; found == null && declaring != null; declaring = declaring.BaseType) {
					found = declaring.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(method => method.Name == methodName && (parameters < 0 ? method.GetParameters().Length < 2 : method.GetParameters().Length == parameters));
				}
				methods[(type, methodName, parameters)] = found;
			}
			return found;
		}

		/// <summary>
		/// Runs the coroutine at once up to its first yield.
		/// </summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name) {
			Routine routine = new Routine { owner = owner, body = body, name = name };
			if(Advance(routine)) {
				routines.Add(routine);
			}
		}

		private static bool Advance(Routine routine) {
			if(!routine.body.MoveNext()) {
				return false;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait != null ? wait.seconds : step / 2f);
			return true;
		}

		/// <summary>
		/// Copies the object's whole hierarchy; the copy's scripts get Awake and OnEnable at once.
		/// </summary>
		internal static Object Clone(Object original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			CopyHierarchy(source, null, map).name = source.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map) {
				if(pair.Key is Component) {
					((Component)pair.Value).CopyFrom((Component)pair.Key, map);
				}
			}
			foreach(Object copy in map.Values.ToArray()) {
				if(copy is MonoBehaviour) {
					Awaken((MonoBehaviour)copy);
				}
			}
			return map[original];
		}

		private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.transform.parent = parent;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach(Component component in source.components) {
				if(!(component is Transform) && !component.destroyed) {
					map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
				}
			}
			foreach(Transform child in source.transform.children) {
				CopyHierarchy(child.gameObject, copy.transform, map);
			}
			return copy;
		}
	}
}
