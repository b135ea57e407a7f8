/*
 * Adds a world-space health bar to a DestroyableObject. The bar faces the main camera each frame.
 * After non-lethal damage, its green and red parts are rescaled to the remaining health fraction.
 */
using UnityEngine;

public class HealthBarDO : DestroyableObject {

	public Transform healthBar;
    public Transform HBGreen;
    public Transform HBRed;

	// Update is called once per frame
	protected virtual void Update () {
		if(healthBar) {
            healthBar.LookAt(Camera.main.transform.position);
        }
	}

    public override void Damage() {
        base.Damage();
        if(healthBar) {
            UpdateHealthBar();
        }
    }

    void UpdateHealthBar() {
        // With health 100 and 25 left, the fraction is 0.25: green gets z scale 0.25 at x 3.75,
        // and red gets 0.75 at x -1.25.
        float health = (float)currentHealth / this.health;
        HBGreen.localScale = new Vector3(HBGreen.localScale.x, HBGreen.localScale.y, health);
        HBGreen.localPosition = new Vector3((1-health)*5, HBGreen.localPosition.y, HBGreen.localPosition.z);
        HBRed.localScale = new Vector3(HBRed.localScale.x, HBRed.localScale.y, 1-health);
        HBRed.localPosition = new Vector3(-5+(1 - health) * 5, HBRed.localPosition.y, HBRed.localPosition.z);
    }

}
