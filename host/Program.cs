/*
 * Runs the game without a screen from a script on standard input: Main starts a scene and hands
 * each line to Commands.execute until input ends or quit. Commands splits a line into words and
 * turns them into engine actions, from loading scenes and advancing the clock to pressing buttons
 * and calling public methods by reflection. Objects are named by slash paths that find walks from
 * a root object. Bad input raises HostException, which execute prints before reading on, and
 * commands that change state run frame so their effects settle before the next line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Starts the game in a scene and reads one command a line from standard input.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// The first argument names the starting scene, RootScene without one. The loop body is
		/// empty because execute does the work in the condition, and a false return, which only
		/// quit gives, ends the run.
		/// </summary>
		public static void Main(string[] args)
		{
			Console.OutputEncoding = Encoding.UTF8;
			start(args.Length > 0 ? args[0] : "RootScene");
			string line;
			while ((line = Console.ReadLine()) != null && Commands.execute(line))
			{
			}
		}

		/// <summary>
		/// A fresh start: nothing live, nothing stored, the scenes and assets registered, the first
		/// scene loaded and its first frame run.
		/// </summary>
		public static void start(string scene)
		{
			Engine.reset();
			VoodooSauce.rewardedVideo = VoodooSauce.RewardedVideo.Watched;
			Scenes.register();
			Engine.loadScene(scene);
			Engine.step();
		}
	}

	public static class Commands
	{
		/// <summary>
		/// Blank lines and lines starting with # do nothing and keep the loop going. HostException
		/// and FormatException, such as a bad number in an argument, are printed with a host:
		/// prefix and also keep it going; any other exception leaves execute.
		/// </summary>
		public static bool execute(string line)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				return true;
			}
			try
			{
				return run(words);
			}
			catch (Exception e) when (e is HostException || e is FormatException)
			{
				Engine.print("host: " + e.Message);
				return true;
			}
		}

		static bool run(string[] words)
		{
			switch (words[0])
			{
			case "load":
				Engine.loadScene(argument(words, 1));
				Engine.step();
				break;
			case "wait":
				// Steps until the clock reaches start plus the seconds; the small tolerance keeps
				// float rounding from adding one more frame. From clock 1.0, wait 0.5 steps while
				// the clock is below 1.499999, and wait 0 or a negative time runs no frame.
				double end = Engine.clock + double.Parse(argument(words, 1), CultureInfo.InvariantCulture);
				while (Engine.clock < end - 0.000001)
				{
					Engine.step();
				}
				break;
			case "press":
				press(find(argument(words, 1)));
				break;
			case "call":
				call(words);
				frame();
				break;
			case "enter":
			case "exit":
				// The first path is the object that gets the trigger message, the second the
				// object whose collider is passed to it.
				touch(find(argument(words, 1)), find(argument(words, 2)), words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
				frame();
				break;
			case "swipe":
				EasyTouch.raiseSwipe(float.Parse(argument(words, 1), CultureInfo.InvariantCulture));
				frame();
				break;
			case "ads":
				VoodooSauce.rewardedVideo = argument(words, 1) == "watch" ? VoodooSauce.RewardedVideo.Watched : argument(words, 1) == "close" ? VoodooSauce.RewardedVideo.Closed : VoodooSauce.RewardedVideo.None;
				break;
			case "seed":
				UnityEngine.Random.InitState(int.Parse(argument(words, 1)));
				break;
			case "show":
				show();
				break;
			case "pause":
				Engine.applicationPause(bool.Parse(argument(words, 1)));
				frame();
				break;
			case "tree":
				if (words.Length > 1)
				{
					tree(find(words[1]).transform, "");
				}
				else
				{
					foreach (GameObject gameObject in Engine.objects)
					{
						if (gameObject.transform.parent == null)
						{
							tree(gameObject.transform, "");
						}
					}
				}
				break;
			case "prefs":
				// prefs key value stores an integer; prefs alone, or with just a key, lists every
				// stored pref.
				if (words.Length > 2)
				{
					PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				}
				else
				{
					foreach (KeyValuePair<string, object> pair in PlayerPrefs.all)
					{
						Engine.print(pair.Key + "=" + pair.Value);
					}
				}
				break;
			case "quit":
				return false;
			default:
				throw new HostException("unknown command " + words[0]);
			}
			return true;
		}

		/// <summary>
		/// Runs the frame that follows a command, and when that frame loaded a scene, the new scene's
		/// first frame too.
		/// </summary>
		static void frame()
		{
			// Comparing the load count rather than the scene name also catches a reload of the
			// scene already running.
			int loads = Engine.loadCount;
			Engine.step();
			if (Engine.loadCount != loads)
			{
				Engine.step();
			}
		}

		static string argument(string[] words, int index)
		{
			if (index >= words.Length)
			{
				throw new HostException(words[0] + " needs more arguments");
			}
			return words[index];
		}

		/// <summary>
		/// A path of names from a root object; a segment #n is the child at index n.
		/// </summary>
		public static GameObject find(string path)
		{
			// The first segment matches only root objects, and the first one in Engine.objects
			// with that name wins; later segments take the first child of that name. A missing
			// step leaves current null, which ends the loop and raises HostException. Example:
			// UI/#0 is the first child of the root named UI, while #x throws FormatException.
			string[] names = path.Split('/');
			Transform current = null;
			foreach (GameObject gameObject in Engine.objects)
			{
				if (gameObject.transform.parent == null && gameObject.name == names[0])
				{
					current = gameObject.transform;
					break;
				}
			}
			for (int i = 1; i < names.Length && current != null; i++)
			{
				Transform next = null;
				if (names[i].StartsWith("#"))
				{
					int index = int.Parse(names[i].Substring(1));
					next = index < current.childCount ? current.GetChild(index) : null;
				}
				else
				{
					foreach (Transform child in current)
					{
						if (child.name == names[i])
						{
							next = child;
							break;
						}
					}
				}
				current = next;
			}
			if (current == null)
			{
				throw new HostException("no object " + path);
			}
			return current.gameObject;
		}

		public static string pathOf(Transform transform)
		{
			return transform.parent == null ? transform.name : pathOf(transform.parent) + "/" + transform.name;
		}

		/// <summary>
		/// Holds the button down for one frame, then lets go, which clicks it.
		/// </summary>
		static void press(GameObject gameObject)
		{
			Selectable selectable = gameObject.GetComponent<Selectable>();
			if (selectable == null)
			{
				throw new HostException(gameObject.name + " is not a button");
			}
			// Holding for a frame lets scripts that act while a button is held run before the
			// release.
			selectable.press(true);
			frame();
			selectable.press(false);
			Button button = selectable as Button;
			// The click happens only if the button is still enabled and active after the held
			// frame; any other Selectable is just held and released.
			if (button != null && button.enabled && button.gameObject.activeInHierarchy)
			{
				button.onClick.Invoke();
				frame();
			}
		}

		static void call(string[] words)
		{
			GameObject gameObject = find(argument(words, 1));
			// The second word must be Component.Method with exactly one dot; a component is
			// matched by its type's short name, and when several match the last one wins.
			string[] target = argument(words, 2).Split('.');
			Component component = null;
			foreach (Component candidate in gameObject.GetComponents<Component>())
			{
				if (candidate.GetType().Name == target[0])
				{
					component = candidate;
				}
			}
			if (component == null || target.Length != 2)
			{
				throw new HostException("no component " + target[0] + " on " + gameObject.name);
			}
			int count = words.Length - 3;
			// Among public instance methods, the first one in reflection order with that name and
			// argument count is called, so same-count overloads cannot be chosen between.
			foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name == target[1] && parameters.Length == count)
				{
					object[] args = new object[count];
					for (int i = 0; i < count; i++)
					{
						args[i] = convert(words[3 + i], parameters[i].ParameterType);
					}
					object result;
					// An exception thrown inside the method is printed with its stack trace, and
					// run still steps the frame afterwards.
					try
					{
						result = method.Invoke(component, args);
					}
					catch (TargetInvocationException e)
					{
						Engine.print("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
						return;
					}
					if (method.ReturnType != typeof(void))
					{
						Engine.print("result: " + result);
					}
					return;
				}
			}
			throw new HostException("no method " + target[1] + " with " + count + " arguments on " + target[0]);
		}

		/// <summary>
		/// Floats use the invariant culture, so 1.5 and not 1,5; enums take their member names,
		/// GameObject parameters take a path for find, and every other type receives the word
		/// itself.
		/// </summary>
		static object convert(string word, Type type)
		{
			if (type == typeof(int))
			{
				return int.Parse(word);
			}
			if (type == typeof(float))
			{
				return float.Parse(word, CultureInfo.InvariantCulture);
			}
			if (type == typeof(bool))
			{
				return bool.Parse(word);
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, word);
			}
			if (type == typeof(GameObject))
			{
				return find(word);
			}
			return word;
		}

		static void touch(GameObject gameObject, GameObject other, string message)
		{
			if (!gameObject.activeInHierarchy || !other.activeInHierarchy)
			{
				throw new HostException("nothing touches: " + (gameObject.activeInHierarchy ? other.name : gameObject.name) + " is not active");
			}
			// other gets a Collider when it has none, since the trigger message carries the other
			// object's collider.
			Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
			Engine.sendToObject(gameObject, message, collider);
		}

		static void show()
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				Text text = gameObject.GetComponent<Text>();
				if (text != null && text.enabled && gameObject.activeInHierarchy)
				{
					Engine.print(pathOf(gameObject.transform) + ": " + text.text);
				}
				EnergyBar bar = gameObject.GetComponent<EnergyBar>();
				if (bar != null && bar.enabled && gameObject.activeInHierarchy)
				{
					Engine.print(pathOf(gameObject.transform) + ": " + bar.valueCurrent + "/" + bar.valueMax);
				}
			}
			foreach (string label in Engine.labels)
			{
				Engine.print("gui: " + label);
			}
		}

		static void tree(Transform transform, string indent)
		{
			List<string> names = new List<string>();
			foreach (Component component in transform.gameObject.GetComponents<Component>())
			{
				if (!(component is Transform))
				{
					names.Add(component.GetType().Name);
				}
			}
			// + marks an object whose own active flag is set, so a + child under a - parent is
			// still inactive; the Transform is left out of the list, and each level indents two
			// more spaces.
			Engine.print(indent + (transform.gameObject.activeSelf ? "+ " : "- ") + transform.name + (names.Count > 0 ? " [" + string.Join(", ", names) + "]" : ""));
			foreach (Transform child in transform)
			{
				tree(child, indent + "  ");
			}
		}
	}

	public class HostException : Exception
	{
		public HostException(string message) : base(message)
		{
		}
	}
}
