using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// A fresh launch of the game in the start program, with what it prints captured.
	/// </summary>
	public sealed class Session : IDisposable
	{
		readonly StringWriter writer = new StringWriter();
		readonly TextWriter console;

		public Session(string scene = "RootScene", params string[] prefs)
		{
			console = Console.Out;
			Console.SetOut(writer);
			freshLaunch();
			Host.Program.start(scene);
			foreach (string pref in prefs)
			{
				Host.Commands.execute("prefs " + pref);
			}
		}

		/// <summary>
		/// Runs commands and returns what they printed.
		/// </summary>
		public string run(params string[] commands)
		{
			int from = writer.GetStringBuilder().Length;
			foreach (string command in commands)
			{
				Host.Commands.execute(command);
			}
			return writer.ToString().Substring(from);
		}

		public string output
		{
			get { return this.writer.ToString(); }
		}

		public T find<T>(string path)
		{
			return Host.Commands.find(path).GetComponent<T>();
		}

		/// <summary>
		/// The paths of the obstacles of one kind that the slots hold now, nearest slot first.
		/// </summary>
		public static System.Collections.Generic.List<string> obstacles(string name)
		{
			System.Collections.Generic.List<string> paths = new System.Collections.Generic.List<string>();
			for (int i = 0; i < 6; i++)
			{
				foreach (Transform obstacle in Host.Commands.find("Obstacles/Slot" + i).transform)
				{
					if (obstacle.name == name + "(Clone)" && obstacle.gameObject.activeSelf)
					{
						paths.Add("Obstacles/Slot" + i + "/" + obstacle.name);
					}
				}
			}
			return paths;
		}

		public bool isActive(string path)
		{
			return Host.Commands.find(path).activeInHierarchy;
		}

		public void Dispose()
		{
			Console.SetOut(console);
			Assert.DoesNotContain("error:", writer.ToString());
		}

		/// <summary>
		/// What a new launch of the app starts with: no live objects, nothing stored, and the static
		/// counters the game keeps only for one launch back at their first values.
		/// </summary>
		public static void freshLaunch()
		{
			Engine.reset();
			setStatic(typeof(LevelBoosterController), "currentLevel", -1);
			setStatic(typeof(CurrencyMultiController), "gameCount", 0);
			setStatic(typeof(PellalioGameState), "instance", null);
			foreach (string counter in new string[] { "roundNum", "wheelSpinnedNum", "lastGem", "lastScore", "lastScoreWithoutGem", "lastSecondChanceScore" })
			{
				setStatic(typeof(ChallengeCompletedController), counter, 0);
			}
		}

		static void setStatic(Type type, string name, object value)
		{
			type.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
		}
	}
}
