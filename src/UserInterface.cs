using UnityEngine;

public class UserInterface : MonoBehaviour {
	public static UserInterface Instance;

	public InterfaceMode Mode = InterfaceMode.Game;
	public string LeftUpText = "";
	public GUIStyle textStyle;

	void Awake () {
		Instance = this;
	}

	void OnGUI () {
		float bsX = Interface.defaultButtonSizeX;
		float bsY = Interface.defaultButtonSizeY;
		GUI.Label(new Rect(bsX / 10, bsY / 10, bsX * 3, bsY), LeftUpText, textStyle);
		// Once the level is won or lost, its result is shown in the middle of the screen.
		if (Mode != InterfaceMode.Game) {
			GUI.Label(new Rect(Screen.width / 2f - bsX * 2, Screen.height / 2f - bsY / 2, bsX * 4, bsY), Localizator.GetString(Mode.ToString()), textStyle);
		}
	}
}
