// Stand-in for the Unity 4 engine: the scene, the frame loop, input, screen, time, levels,
// physics queries, resources and prefs. Engine holds what the host (the start or a test) hands to
// it; the rest are only the UnityEngine members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static TextWriter Out = Console.Out;
		// Input for the next frame: keys held, the control clicked (its line and which of the lines
		// alike) and the text typed into the field drawn.
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static string click;
		public static int clickIndex = 1;
		public static string typed;
		// The controls drawn in the last GUI pass, one line each.
		public static readonly List<string> controls = new List<string>();
		internal static int frameCount;
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		private static double nextFrame;
		private static readonly string[] messages = { "Start", "Update", "LateUpdate", "OnGUI" };

		public static void Print(string line) {
			Out.WriteLine(line);
		}

		// One frame, 1/60 s of real time after the last: Start once, then Update, LateUpdate and
		// OnGUI on every enabled MonoBehaviour still in the scene.
		public static void Frame() {
			double wait = nextFrame - clock.Elapsed.TotalSeconds;
			if (wait > 0) {
				Thread.Sleep(TimeSpan.FromSeconds(wait));
			}
			nextFrame = Math.Max(nextFrame, clock.Elapsed.TotalSeconds) + Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects) {
				foreach (Component c in o.Components) {
					if (c is MonoBehaviour) {
						behaviours.Add((MonoBehaviour)c);
					}
				}
			}
			foreach (string message in messages) {
				if (message == "OnGUI") {
					controls.Clear();
				}
				foreach (MonoBehaviour b in behaviours) {
					if (!b.enabled || !objects.Contains(b.gameObject) || (message == "Start" && b.started)) {
						continue;
					}
					b.started = true;
					MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (method != null) {
						method.Invoke(b, null);
					}
				}
			}
			Input.touches = new Touch[0];
			keys.Clear();
			click = typed = null;
			frameCount++;
		}

		// Records a control drawn; true when it is the one clicked.
		internal static bool Control(string line) {
			controls.Add(line);
			return line == click && controls.FindAll(c => c == line).Count == clickIndex;
		}
	}

	public static class Time {
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return Engine.frameCount * deltaTime; } }
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }

		// Scenes are not written, so loading one ends the current scene.
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Engine.objects.Clear();
			Engine.Print("level " + name);
		}
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey(string name) {
			return Engine.keys.Contains(name);
		}

		public static bool GetKey(KeyCode key) {
			return GetKey(key.ToString());
		}

		// A touch stands in for the left mouse button, as on a touch screen.
		public static bool GetMouseButton(int button) {
			return button == 0 && touchCount > 0;
		}
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public static class Screen {
		public static int width = 1024, height = 768;
		public static bool lockCursor, showCursor = true;
	}

	public struct RaycastHit {}

	public static class Physics {
		// True when another object of the scene lies ahead, within maxDistance along the ray and
		// half a unit off it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			direction.Normalize();
			foreach (GameObject o in Engine.objects) {
				Vector3 v = o.transform.position - origin;
				float along = v.x * direction.x + v.y * direction.y + v.z * direction.z;
				if (along > 0 && along <= maxDistance && Vector3.Distance(v, direction * along) <= 0.5f) {
					return true;
				}
			}
			return false;
		}
	}

	// Assets are the files in Resources/ beside the program, found by name.
	public static class Resources {
		public static Object Load(string path) {
			Object asset = null;
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*")) {
				switch (Path.GetExtension(file)) {
				case ".png": asset = new Texture2D(); break;
				case ".ttf": asset = new Font(); break;
				case ".wav": asset = new AudioClip(); break;
				}
			}
			if (asset != null) {
				asset.name = path;
			}
			return asset;
		}
	}

	// Prefs are key=value lines in PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		public static string GetString(string key) {
			if (File.Exists("PlayerPrefs.txt")) {
				foreach (string line in File.ReadAllLines("PlayerPrefs.txt")) {
					if (line.StartsWith(key + "=")) {
						return line.Substring(key.Length + 1);
					}
				}
			}
			return "";
		}
	}
}
