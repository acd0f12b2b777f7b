// Stand-in for the Unity engine, which is a host and not rebuilt: settings, input, the application,
// audio and text, with only the members that the game's scripts call. What the engine would show or
// sound is printed on standard output, one line each.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	// The keys are kept as key=value lines in one plain file in the directory the program runs in.
	public static class PlayerPrefs {

		public const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read () {
			var keys = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
					keys[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return keys;
		}

		static void Write (string key, string value) {
			var keys = Read();
			keys[key] = value;
			File.WriteAllLines(file, keys.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static bool HasKey (string key) {
			return Read().ContainsKey(key);
		}

		// A missing key reads 0.
		static string Text (string key) {
			string text;
			return Read().TryGetValue(key, out text) ? text : "0";
		}

		public static int GetInt (string key) {
			int value;
			int.TryParse(Text(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static float GetFloat (string key) {
			float value;
			float.TryParse(Text(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Write(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat (string key, float value) {
			Write(key, value.ToString(CultureInfo.InvariantCulture));
		}
	}

	public enum KeyCode { Escape }

	// The host sets what is down for one frame.
	public static class Input {

		public static KeyCode? keyDown;
		public static bool mouseButtonDown;

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}
	}

	public static class Application {

		public static bool quitting;
		// The level load under way, ended by the host's frame.
		public static AsyncOperation loading;

		public static void Quit () {
			System.Console.WriteLine("Quit");
			quitting = true;
		}

		public static void OpenURL (string url) {
			System.Console.WriteLine("OpenURL " + url);
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			System.Console.WriteLine("LoadLevelAsync " + name);
			return loading = new AsyncOperation();
		}

		// Ends the level load under way: what waits on it resumes, then each object of the scene
		// left behind that DontDestroyOnLoad did not keep is destroyed.
		public static void FinishLoading () {
			if (loading == null)
				return;
			loading.isDone = true;
			loading = null;
			Coroutine.Step();
			foreach (var gameObject in GameObject.scene.ToArray())
				if (!gameObject.kept)
					Object.Destroy(gameObject);
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {

		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioListener : Component {
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool mute;

		public void Play () {
			Sound("plays", clip);
		}

		public void Stop () {
			Sound("stops", clip);
		}

		public void PlayOneShot (AudioClip clip) {
			Sound("plays once", clip);
		}

		void Sound (string what, AudioClip sounding) {
			System.Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Audio {0} {1} (volume {2}, mute {3})", what, sounding == null ? "no clip" : sounding.name, volume, mute));
		}
	}

	public class TextMesh : Component {
		public string text;
	}
}
