using UnityEngine;

// Fires once per press, like the pistol, but several pellets at a time.
public class Shotgun : Pistol {
	public int pellets = 6;

	protected override void Fire() {
		if(readyToFire) {
			// Each pellet goes through Machinegun.Fire, so each gets its own spread.
			for(int i=0;i<pellets;i++) {
				readyToFire = true;
				base.Fire();
			}
		}
	}
}
