using UnityEngine;

public class JoystickControl : MonoBehaviour {
	public Vector2 joyPosition;

	Rect area;

	// Use this for initialization
	void Start () {
		// The joystick's area is a square three buttons wide in the lower left corner.
		float size = Interface.defaultButtonSizeX * 3;
		area = new Rect(size / 10, Screen.height - size * 1.1f, size, size);
	}

	// Update is called once per frame
	void Update () {
		joyPosition = Vector2.zero;
		Vector2 point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButton(0) && area.Contains(point)) {
			// The offset from the centre, half the area's width giving 1; up on the screen is forward.
			joyPosition = new Vector2(point.x - area.center.x, area.center.y - point.y) / (area.width / 2);
			if (joyPosition.magnitude > 1) joyPosition = joyPosition.normalized;
		}
	}
}
