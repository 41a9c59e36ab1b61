// A plain stand-in for the Unity engine, which cannot run here: the running scene, its frames and the
// static services that the scripts call. It holds only what the scripts and the start use.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// The running scene and its frames, as Unity's player loop keeps them. Not part of Unity's API:
	/// the start names the builder of each scene, runs frames and reads the scene's objects.
	/// </summary>
	public static class Engine {

		public const float frameTime = 0.02f;

		/// <summary>Set by the start: builds the objects of the scene with the given name.</summary>
		public static Action<string> levelBuilder;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static int frameCount;

		public static IReadOnlyList<GameObject> sceneObjects => objects;

		internal static void Load(string name) {
			objects.Clear();
			behaviours.Clear();
			levelBuilder(name);
		}

		/// <summary>
		/// Runs frames for the given game time. Each behaviour gets Start once, before its first
		/// Update, in the order in which it was added; then each enabled one on an active object
		/// gets Update.
		/// </summary>
		public static void Run(float seconds) {
			for (int frame = (int)Math.Round(seconds / frameTime); frame > 0; frame--) {
				frameCount++;
				Time.time = frameCount * frameTime;
				foreach (Behaviour behaviour in behaviours.ToArray()) {
					if (!behaviour.started && behaviour.isActiveAndEnabled) {
						behaviour.started = true;
						behaviour.Call("Start");
					}
				}
				foreach (Behaviour behaviour in behaviours.ToArray()) {
					if (behaviour.started && behaviour.isActiveAndEnabled)
						behaviour.Call("Update");
				}
			}
		}
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Engine.Load(name);
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();
		static int currentSeed;

		/// <summary>Setting the seed fixes the sequence that follows.</summary>
		public static int seed {
			get { return currentSeed; }
			set { currentSeed = value; generator = new System.Random(value); }
		}

		/// <summary>From min up to, but never, max.</summary>
		public static int Range(int min, int max) {
			return max <= min ? min : generator.Next(min, max);
		}

		/// <summary>Between 0 and 1, both included.</summary>
		public static float value => generator.Next(0x1000001) / (float)0x1000000;
	}
}
