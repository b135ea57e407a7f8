using UnityEngine;

public class MagicBall : Bullet {
    bool isShot = false;
	// Update is called once per frame
	protected override void Update () {
		// The lifetime clock only starts after Shot, so a ball held before firing never expires.
		if(isShot) base.Update();
	}

    public void Shot() {
        isShot = true;
    }
}
