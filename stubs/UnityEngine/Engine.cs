// Stand-in for the Unity engine: frames, time, input, scenes and the application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new();
		// What the game logged, drew and played, also printed.
		public static List<string> output = new();
		// The host's scene builder, given the scene's index or name.
		public static Action<string> sceneLoader;
		internal static List<GameObject> toDestroy = new();
		internal static List<Routine> routines = new();
		internal static string sceneToLoad;
		internal static bool loading;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;
			public int frame;
		}

		public static void Reset ()
		{
			objects.Clear();
			output.Clear();
			toDestroy.Clear();
			routines.Clear();
			Input.last.Clear();
			(sceneToLoad, Application.targetFrameRate, Time.time, Time.fixedTime) = (null, -1, 0, 0);
		}

		internal static void Out (string line)
		{
			output.Add(line);
			Console.WriteLine(line);
		}

		public static List<T> Live<T> () => objects.Where(o => o.live && o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<T>()).Where(c => (c as Behaviour)?.enabled != false).ToList();

		static void Send (string message)
		{
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
			{
				if (m.enabled && m.gameObject.activeInHierarchy)
					m.Call(message);
			}
		}

		public static void Frame ()
		{
			// Every frame lasts 1/targetFrameRate seconds, or 1/60 with no target, scaled by
			// timeScale; Unity measures real elapsed time instead.
			Time.deltaTime = (Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1 / 60f) * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			// FixedUpdate runs here before any pending Start, unlike Unity, which calls Start
			// before a script's first FixedUpdate.
			for (; Time.fixedTime + Time.fixedDeltaTime <= Time.time; Time.fixedTime += Time.fixedDeltaTime)
				Send("FixedUpdate");
			foreach (MonoBehaviour m in Live<MonoBehaviour>().Where(m => !m.started))
			{
				m.started = true;
				m.Call("Start");
			}
			Send("Update");
			// A routine ends with its owner, and resumes on a later frame once its seconds are over.
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < Time.frameCount && Time.time >= r.resumeAt)
					Step(r);
			}
			Send("LateUpdate");
			Send("OnGUI");
			Send("OnDrawGizmos");
			toDestroy.ForEach(Remove);
			toDestroy.Clear();
			Input.last = new HashSet<string>(Input.held);
			if (sceneToLoad != null)
			{
				objects.Where(o => o.transform.parent == null && !o.keep).ToList().ForEach(Remove);
				Load(sceneToLoad);
			}
		}

		public static void Load (string scene)
		{
			(loading, sceneToLoad) = (true, null);
			sceneLoader(scene);
			loading = false;
			objects.ToList().ForEach(o => o.SetActive(o.activeSelf));
		}

		static void Remove (GameObject o)
		{
			foreach (Transform child in o.transform)
				Remove(child.gameObject);
			o.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
			o.transform.Attach(null);
			objects.Remove(o);
		}

		internal static void Step (Routine r)
		{
			routines.Remove(r);
			if (r.routine.MoveNext())
			{
				(r.resumeAt, r.frame) = (Time.time + ((r.routine.Current as WaitForSeconds)?.seconds ?? 0), Time.frameCount);
				routines.Add(r);
			}
		}
	}

	public class WaitForSeconds { public float seconds; public WaitForSeconds (float seconds) => this.seconds = seconds; }

	public class WaitForEndOfFrame { }

	public static class Time { public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f, fixedTime; public static int frameCount; }

	public static class Input
	{
		// Keys, buttons and mouse buttons ("mouse0") held this frame.
		public static HashSet<string> held = new();
		internal static HashSet<string> last = new();
		public static Dictionary<string, float> axes = new();
		public static Vector3 mousePosition;
		static bool Down (string name) => held.Contains(name) && !last.Contains(name);
		public static bool GetKeyDown (KeyCode key) => Down(key.ToString());
		public static bool GetButtonDown (string buttonName) => Down(buttonName);
		public static bool GetMouseButtonDown (int button) => Down("mouse" + button);
		public static bool GetMouseButton (int button) => held.Contains("mouse" + button);
		/// <summary>
		/// Gives the raw value the host set, without the gradual smoothing Unity can apply.
		/// </summary>
		public static float GetAxis (string axisName) => axes.GetValueOrDefault(axisName);
	}

	public enum KeyCode { Return, Escape }

	public enum CursorLockMode { None }

	public static class Cursor { public static bool visible; public static CursorLockMode lockState; }

	public static class Screen { public static int width = 800, height = 600; }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool quit;
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistent-data")).FullName;
		public static void Quit () => quit = true;
		public static void OpenURL (string url) => Engine.Out("open " + url);
	}

	public static class Debug { public static void Log (object message) => Engine.Out(message.ToString()); public static void Break () => Engine.Out("Debug.Break"); }

	public class TextAsset : Object { public string text; }

	public static class Resources
	{
		// Beside the game's assembly unless the host points elsewhere.
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine(folder, path + ".txt");
			// Only a .txt file becomes a TextAsset, so any other T gives null, unlike Unity's
			// Resources.Load.
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } as T : null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex.ToString();
		public static void LoadScene (string sceneName) => Engine.sceneToLoad = sceneName;
	}
}
