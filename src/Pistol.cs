using UnityEngine;

public class Pistol : Machinegun {
	// Update is called once per frame
	protected override void Update () {
		timer += Time.deltaTime;
		if(timer>=fireDelay) {
			readyToFire = true;
		}
		// One shot per press: holding the button does not fire again.
		if(fireButton.buttonState == SmartButton.ButtonState.Down) {
			Fire();
		}
	}
}
