using UnityEngine;

public class DeltaView : MonoBehaviour {
	// A drag across the whole width of the screen turns this many degrees.
	public float degreesPerScreen = 180;
	public Vector2 delta;

	Vector3 lastPosition;
	bool wasHeld;

	// Update is called once per frame
	void Update () {
		delta = Vector2.zero;
		bool held = Input.GetMouseButton(0) && Input.mousePosition.x > Screen.width / 2f;
		if (held && wasHeld) {
			// A drag to the right turns right; a drag up looks up, which is a negative pitch.
			delta = new Vector2(Input.mousePosition.x - lastPosition.x, lastPosition.y - Input.mousePosition.y) * (degreesPerScreen / Screen.width);
		}
		wasHeld = held;
		lastPosition = Input.mousePosition;
	}
}
