using System.Collections.Generic;
using UnityEngine;

public class Localizator {
	static Dictionary<string, string> english = new Dictionary<string, string> {
		{ "Health", "Health" }, { "Win", "You win!" }, { "Loose", "You lose!" }
	};
	static Dictionary<string, string> russian = new Dictionary<string, string> {
		{ "Health", "Здоровье" }, { "Win", "Победа!" }, { "Loose", "Поражение!" }
	};

	// The text in the device's language; a key with no text is shown as it is.
	public static string GetString(string key) {
		Dictionary<string, string> texts = Application.systemLanguage == SystemLanguage.Russian ? russian : english;
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
