using UnityEngine;

public class SmartButton : MonoBehaviour {
	public enum ButtonState {
		None,
		Down,
		Stay,
		Up
	}

	public Rect ControlRect;
	public Texture2D texture;
	public ButtonState buttonState;

	// Use this for initialization
	protected virtual void Start () {
	}

	// Down lasts the one frame the pointer goes down inside the rect, Stay while it is held there
	// and Up the frame it is let go or leaves the rect.
	protected virtual void Update () {
		// GUI rects count y from the top of the screen, the pointer from the bottom.
		bool inside = ControlRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		if (buttonState == ButtonState.Down || buttonState == ButtonState.Stay) {
			buttonState = Input.GetMouseButton(0) && inside ? ButtonState.Stay : ButtonState.Up;
		}
		else {
			buttonState = Input.GetMouseButtonDown(0) && inside ? ButtonState.Down : ButtonState.None;
		}
	}

	void OnGUI () {
		GUI.DrawTexture(ControlRect, texture);
	}
}
