using UnityEngine;

public class ScoresTextScript : MonoBehaviour {
	public int Scores;
	public GUIStyle textStyle;

	void OnGUI () {
		// The popup stands where it was made, in viewport terms: 0..1 across and up from the bottom.
		Vector3 pos = transform.position;
		GUI.Label(new Rect(pos.x * Screen.width, (1 - pos.y) * Screen.height, Interface.defaultButtonSizeX, Interface.defaultButtonSizeY), "+" + Scores, textStyle);
	}
}
