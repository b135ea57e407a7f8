// Stand-in for Unity's static services: time, randomness, gravity, input, screen, GUI and the
// application. The host (the frame step, the example or a test) sets the input and the screen.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();
		/// <summary>max is excluded; with max at or below min, min is given.</summary>
		public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public enum KeyCode { Space }

	public static class Input {
		/// <summary>The pointer, counted in pixels from the lower left, as in Unity.</summary>
		public static Vector3 mousePosition;
		/// <summary>The stand-in's own: whether the pointer is held, and the keys pressed this frame.</summary>
		public static bool held;
		internal static bool heldBefore;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => held && !heldBefore;
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class GUI {
		/// <summary>The stand-in's own: what OnGUI drew this frame, a label's text or a texture, with its rect.</summary>
		public static readonly List<(Rect rect, object content)> shown = new List<(Rect, object)>();

		/// <summary>True when the pointer goes down inside the button (GUI y counts from the top).</summary>
		public static bool Button(Rect position, Texture2D image, GUIStyle style) {
			shown.Add((position, image));
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		public static void Label(Rect position, string text, GUIStyle style) => shown.Add((position, text));
		public static void DrawTexture(Rect position, Texture2D image) => shown.Add((position, image));
	}

	public enum SystemLanguage { English, Russian }

	public static class Application {
		public static int loadedLevel;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
	}
}
