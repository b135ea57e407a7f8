using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test lays out its level in an emptied scene, 800 by 480, and steps its frames.</summary>
public abstract class Level {
	protected Level() {
		Engine.Clear();
		Screen.width = 800;
		Screen.height = 480;
	}

	protected static T Make<T>(string name = "GameObject") where T : Component => new GameObject(name).AddComponent<T>();

	protected static GameObject Prefab(string tag) => new GameObject(tag) { tag = tag, prefab = true };

	protected static void Steps(int frames) {
		for (int i = 0; i < frames; i++) Engine.Step(0.02f);
	}

	/// <summary>One frame on a device set to Russian; the language is set back even if the frame throws.</summary>
	protected static void StepInRussian() {
		Application.systemLanguage = SystemLanguage.Russian;
		try {
			Steps(1);
		}
		finally {
			Application.systemLanguage = SystemLanguage.English;
		}
	}

	/// <summary>Holds the pointer at a point in GUI terms, counted from the top left.</summary>
	protected static void Touch(float x, float y) {
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.held = true;
	}

	protected static void Tap(float x, float y) {
		Input.held = false;
		Steps(1);
		Touch(x, y);
		Steps(1);
		Input.held = false;
		Steps(1);
	}

	protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	protected static List<string> Labels() => GUI.shown.Select(s => s.content).OfType<string>().ToList();
}
