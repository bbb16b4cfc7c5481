// Stand-in for the game engine's player loop: life-cycle messages, the frame clock with Invoke and
// coroutines, scene loading by builders the host registers, and Instantiate/Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Pending
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		internal static List<GameObject> live = new List<GameObject>();
		static List<Pending> invokes = new List<Pending>();
		static List<Pending> coroutines = new List<Pending>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingScene;
		static int building;
		internal static List<string> guiLabels = new List<string>();

		/// <summary>
		/// Seconds since the start, kept in double so that long waits do not drift.
		/// </summary>
		public static double clock { get; private set; }

		/// <summary>
		/// How many scenes have been loaded since the process started.
		/// </summary>
		public static int loadCount { get; private set; }

		/// <summary>
		/// Labels drawn with GUI.Label in the last frame.
		/// </summary>
		public static IList<string> labels
		{
			get { return guiLabels; }
		}

		/// <summary>
		/// Every live object, roots and children, in the order they were made.
		/// </summary>
		public static IList<GameObject> objects
		{
			get { return live; }
		}

		public static void print(string text)
		{
			Console.WriteLine(text);
		}

		public static void registerScene(string name, Action builder)
		{
			scenes[name] = builder;
		}

		/// <summary>
		/// Builds an asset (a prefab): it is not in any scene and wakes only through Instantiate.
		/// </summary>
		public static GameObject asset(string path, Func<GameObject> build)
		{
			building++;
			GameObject gameObject = build();
			building--;
			markAsset(gameObject);
			Resources.register(path, gameObject);
			return gameObject;
		}

		static void markAsset(GameObject gameObject)
		{
			gameObject.isAsset = true;
			live.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
			{
				markAsset(child.gameObject);
			}
		}

		/// <summary>
		/// Destroys every live object, forgets pending calls and stored preferences, and restarts the
		/// clock.
		/// </summary>
		public static void reset()
		{
			foreach (GameObject gameObject in live.ToArray())
			{
				if (gameObject.transform.parent == null)
				{
					destroy(gameObject);
				}
			}
			invokes.Clear();
			coroutines.Clear();
			pendingScene = null;
			PlayerPrefs.DeleteAll();
			clock = 0.0;
			Time.time = 0f;
			Time.frameCount = 0;
			Application.targetFrameRate = -1;
		}

		public static void loadScene(string name)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder))
			{
				print("scene not in the build: " + name);
				return;
			}
			print("scene: " + name);
			loadCount++;
			foreach (GameObject gameObject in live.ToArray())
			{
				if (gameObject.transform.parent == null && !gameObject.kept && !gameObject.destroyed)
				{
					destroy(gameObject);
				}
			}
			building++;
			try
			{
				builder();
			}
			finally
			{
				building--;
			}
			foreach (GameObject gameObject in live.ToArray())
			{
				refreshSelf(gameObject);
			}
		}

		internal static void requestScene(string name)
		{
			pendingScene = name;
		}

		/// <summary>
		/// One frame: Start where due, Update, due Invokes and coroutines, OnGUI, then a requested
		/// scene load.
		/// </summary>
		public static void step()
		{
			// Each step advances a fixed 1/targetFrameRate seconds, or 1/30 when no positive rate
			// is set, so Time.deltaTime and Time.time follow the frame count rather than real
			// elapsed time as in Unity; at a rate of 60, ten steps move the clock by exactly ten
			// sixtieths of a second.
			double frameTime = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			clock += frameTime;
			Time.deltaTime = (float)frameTime;
			Time.time = (float)clock;
			Time.frameCount++;
			GameObject[] snapshot = live.ToArray();
			foreach (GameObject gameObject in snapshot)
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (component.enabledNow && !component.started && !component.destroyed)
					{
						component.started = true;
						send(component, "Start");
					}
				}
			}
			sendToEnabled(snapshot, "Update");
			foreach (Pending pending in invokes.ToArray())
			{
				if (pending.due <= clock + 0.000001)
				{
					invokes.Remove(pending);
					if (pending.target)
					{
						send(pending.target, pending.method);
					}
				}
			}
			foreach (Pending pending in coroutines.ToArray())
			{
				if (!pending.target || !pending.target.gameObject.activeInHierarchy)
				{
					coroutines.Remove(pending);
				}
				else if (pending.frame < Time.frameCount && pending.due <= clock + 0.000001)
				{
					resume(pending);
				}
			}
			guiLabels.Clear();
			sendToEnabled(live.ToArray(), "OnGUI");
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				loadScene(name);
			}
		}

		/// <summary>
		/// The app goes to the background (true) or comes back (false).
		/// </summary>
		public static void applicationPause(bool pauseStatus)
		{
			sendToEnabled(live.ToArray(), "OnApplicationPause", pauseStatus);
		}

		static void sendToEnabled(GameObject[] snapshot, string message, params object[] args)
		{
			foreach (GameObject gameObject in snapshot)
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (component.enabledNow && component.started && !component.destroyed)
					{
						send(component, message, args);
					}
				}
			}
		}

		/// <summary>
		/// Calls a message by name on a component, as the engine does; an exception is printed and
		/// the frame goes on.
		/// </summary>
		internal static bool send(Component component, string message, params object[] args)
		{
			Type type = component.GetType();
			string key = type.FullName + "." + message + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == message && candidate.GetParameters().Length == args.Length)
						{
							method = candidate;
							break;
						}
					}
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(component, args);
			}
			catch (TargetInvocationException e)
			{
				print("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + type.Name + "." + message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		/// <summary>
		/// Sends a message to every component of an object, enabled or not, as trigger messages are.
		/// </summary>
		public static void sendToObject(GameObject gameObject, string message, params object[] args)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				if (!component.destroyed)
				{
					send(component, message, args);
				}
			}
		}

		internal static void register(GameObject gameObject)
		{
			live.Add(gameObject);
		}

		/// <summary>
		/// Brings the components of an object and its children in line with their active state:
		/// Awake the first time an object is active, OnEnable and OnDisable as it turns on and off.
		/// </summary>
		internal static void refresh(GameObject gameObject)
		{
			refreshSelf(gameObject);
			foreach (Transform child in gameObject.transform)
			{
				refresh(child.gameObject);
			}
		}

		static void refreshSelf(GameObject gameObject)
		{
			if (building > 0 || gameObject.isAsset || gameObject.destroyed)
			{
				return;
			}
			bool active = gameObject.activeInHierarchy;
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component.destroyed)
				{
					continue;
				}
				if (active && !component.awoken)
				{
					component.awoken = true;
					send(component, "Awake");
				}
				bool on = active && !component.destroyed && (!(component is Behaviour) || ((Behaviour)component).enabledValue);
				if (on && !component.enabledNow && component.awoken)
				{
					component.enabledNow = true;
					send(component, "OnEnable");
				}
				else if (!on && component.enabledNow)
				{
					component.enabledNow = false;
					send(component, "OnDisable");
				}
			}
		}

		internal static void destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
			{
				return;
			}
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				foreach (Transform child in gameObject.transform)
				{
					destroy(child.gameObject);
				}
				foreach (Component component in gameObject.components.ToArray())
				{
					destroyComponent(component);
				}
				gameObject.destroyed = true;
				live.Remove(gameObject);
				if (gameObject.transform.parentValue != null)
				{
					gameObject.transform.parentValue.children.Remove(gameObject.transform);
				}
			}
			else if (obj is Component)
			{
				destroyComponent((Component)obj);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void destroyComponent(Component component)
		{
			if (component.enabledNow)
			{
				component.enabledNow = false;
				send(component, "OnDisable");
			}
			if (component.awoken)
			{
				send(component, "OnDestroy");
			}
			component.destroyed = true;
		}

		internal static void invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Pending { target = target, method = method, due = clock + delay });
		}

		internal static Coroutine startCoroutine(MonoBehaviour target, IEnumerator routine)
		{
			Pending pending = new Pending { target = target, routine = routine };
			resume(pending);
			return new Coroutine();
		}

		static void resume(Pending pending)
		{
			coroutines.Remove(pending);
			bool more;
			try
			{
				more = pending.routine.MoveNext();
			}
			catch (Exception e)
			{
				print("error: " + e.GetType().Name + ": " + e.Message + " in a coroutine of " + pending.target.GetType().Name);
				return;
			}
			if (more)
			{
				// Only WaitForSeconds sets a delay; any other yielded value, including a nested
				// IEnumerator or a Coroutine, resumes on the next frame, whereas Unity waits for a
				// yielded routine to finish first.
				WaitForSeconds wait = pending.routine.Current as WaitForSeconds;
				pending.due = wait == null ? 0.0 : clock + wait.seconds;
				pending.frame = Time.frameCount;
				coroutines.Add(pending);
			}
		}

		/// <summary>
		/// Copies an object and its whole hierarchy; references that point inside the original point
		/// at the copies.
		/// </summary>
		internal static Object clone(Object original)
		{
			GameObject gameObject = original as GameObject;
			Component component = original as Component;
			if (gameObject == null && component != null)
			{
				gameObject = component.gameObject;
			}
			if (gameObject == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType());
				copyFields(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject root = copyTree(gameObject, map);
			building--;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
				{
					copyFields(pair.Key, pair.Value, map);
				}
			}
			root.name = gameObject.name + "(Clone)";
			refresh(root);
			return component != null ? map[component] : root;
		}

		static GameObject copyTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeValue = original.activeValue;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component component in original.components)
			{
				if (!(component is Transform) && !component.destroyed)
				{
					Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
					componentCopy.gameObject = copy;
					copy.components.Add(componentCopy);
					map[component] = componentCopy;
				}
			}
			foreach (Transform child in original.transform)
			{
				GameObject childCopy = copyTree(child.gameObject, map);
				childCopy.transform.parentValue = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Copies what the engine would serialize: public and [SerializeField] fields of game
		/// classes, every field of the stand-ins' own types; events and [NonSerialized] are left.
		/// </summary>
		static void copyFields(Object original, Object copy, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Object).Assembly;
			if (original is Transform)
			{
				Transform from = (Transform)original, to = (Transform)copy;
				to.localPosition = from.localPosition;
				to.localRotation = from.localRotation;
				to.localScale = from.localScale;
				return;
			}
			for (Type type = original.GetType(); type != typeof(Component) && type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = type.Assembly == engine || field.IsPublic || field.IsDefined(typeof(SerializeField), false);
					if (!serialized || field.IsNotSerialized || typeof(Delegate).IsAssignableFrom(field.FieldType))
					{
						continue;
					}
					field.SetValue(copy, mapValue(field.GetValue(original), map));
				}
			}
		}

		static object mapValue(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (obj != null)
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : value;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array arrayCopy = (Array)array.Clone();
				for (int i = 0; i < arrayCopy.Length; i++)
				{
					arrayCopy.SetValue(mapValue(array.GetValue(i), map), i);
				}
				return arrayCopy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList listCopy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					listCopy.Add(mapValue(item, map));
				}
				return listCopy;
			}
			// Values that are not engine objects, arrays or generic lists come back as the same
			// reference, so a nested class instance is shared by original and clone, while Unity
			// copies serializable class fields by value.
			return value;
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum SystemLanguage
	{
		Chinese, English, French, German, Italian, Japanese, Portuguese, Russian, Spanish, Unknown
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>
		/// Follows the process's UI culture.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
				case "zh": return SystemLanguage.Chinese;
				case "en": return SystemLanguage.English;
				case "fr": return SystemLanguage.French;
				case "de": return SystemLanguage.German;
				case "it": return SystemLanguage.Italian;
				case "ja": return SystemLanguage.Japanese;
				case "pt": return SystemLanguage.Portuguese;
				case "ru": return SystemLanguage.Russian;
				case "es": return SystemLanguage.Spanish;
				default: return SystemLanguage.Unknown;
				}
			}
		}

		public static void LoadLevel(string name)
		{
			Engine.requestScene(name);
		}

		public static void OpenURL(string url)
		{
			// Only prints the address, where Unity hands it to the platform to open.
			Engine.print("open url: " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size; in Unity these report the current screen and change with it.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.print("log: " + message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		/// <summary>
		/// max is exclusive; with max at or below min, min is returned.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so max itself is never returned, unlike Unity, whose float
			// Range includes max.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	/// <summary>
	/// Stored in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static IEnumerable<KeyValuePair<string, object>> all
		{
			get { return values; }
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	/// <summary>
	/// Assets by path: what the host registers, text files under Resources/ beside the program, and a
	/// blank placeholder made once for art that is asked for and not there.
	/// </summary>
	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void register(string path, Object asset)
		{
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type type)
		{
			Object asset;
			if (assets.TryGetValue(path, out asset) && type.IsInstanceOfType(asset))
			{
				return asset;
			}
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				foreach (string extension in new string[] { ".json", ".txt" })
				{
					string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
					if (System.IO.File.Exists(file))
					{
						return new TextAsset(System.IO.File.ReadAllText(file)) { name = path };
					}
				}
			}
			if (typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type))
			{
				// A missing sprite, texture or ScriptableObject yields a new empty instance cached
				// under the path, where Unity's Resources.Load returns null.
				asset = (Object)Activator.CreateInstance(type);
				asset.name = path;
				assets[path] = asset;
				return asset;
			}
			return null;
		}
	}

	public static class JsonUtility
	{
		static System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

		public static T FromJson<T>(string json)
		{
			// System.Text.Json with IncludeFields sets public fields and public properties but
			// leaves private [SerializeField] fields at their defaults, while Unity's JsonUtility
			// fills those fields and ignores properties.
			return System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
		}
	}
}
