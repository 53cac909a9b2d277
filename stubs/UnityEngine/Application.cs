// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds the loaded scene and passes game time. The host registers each scene's builder in levels,
	/// in place of scene files, and steps the time.
	/// </summary>
	public static class Application
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static float time;

		/// <summary>
		/// Replaces the scene with the one of that name, then sends Awake to every active object and
		/// then Start.
		/// </summary>
		public static void LoadLevel(string name)
		{
			scene.Clear();
			MonoBehaviour.running.Clear();
			levels[name]();
			Console.WriteLine("loaded " + name);
			sendToAll("Awake");
			sendToAll("Start");
		}

		/// <summary>
		/// Game time passes: Update goes to every active object, then the coroutines whose wait is over
		/// resume.
		/// </summary>
		public static void Step(float seconds)
		{
			time += seconds;
			sendToAll("Update");
			MonoBehaviour.resumeDue();
		}

		private static void sendToAll(string methodName)
		{
			foreach(GameObject g in scene.ToArray())
			{
				g.SendMessage(methodName);
			}
		}
	}

	/// <summary>
	/// The mouse as the host sets it for the current frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonReleased;

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && buttonReleased;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
