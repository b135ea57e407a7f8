/*
 * Holds a score count, reachable through the most recently awakened instance.
 */
using UnityEngine;

public class ScoresCollector : MonoBehaviour {
	public static ScoresCollector Instance;
	public int Scores;

	void Awake () {
		Instance = this;
	}
}
