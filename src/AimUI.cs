/*
 * Draws the aim texture as a square centred on the screen, sized once at start, shown only in game
 * mode.
 */
using UnityEngine;

public class AimUI : MonoBehaviour {
	public Texture2D aim;
	private Rect rect;

	public float Size=1;
		// Use this for initialization
	void Start () {
		float size = Interface.defaultButtonSizeX * Size;
		// Half the size is subtracted from each axis to centre the square.
		rect = new Rect((Screen.width / 2)-size/2,(Screen.height/2)-size/2,size,size);
	}
	void OnGUI() {
		if (UserInterface.Instance.Mode == InterfaceMode.Game) {
			GUI.DrawTexture (rect, aim);
		}
	}
}
