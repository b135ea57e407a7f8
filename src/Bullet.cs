/*
 * A bullet is removed after liveTime seconds, or on its first collision. On a collision it first
 * damages any DestroyableObject on the root of what it hit.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    public float liveTime;
    public int damage;

    float timer;

	// Update is called once per frame
	protected virtual void Update () {
        timer += Time.deltaTime;
		if(timer>liveTime) {
            Destroy(gameObject);
        }
	}

    protected virtual void OnCollisionEnter(Collision col) {
        // Looking on the root means a hit on a child collider still damages the whole object.
        DestroyableObject DO = col.transform.root.GetComponent<DestroyableObject>();
        if(DO) {
            DO.TakeDamage(damage);
        }
        Destroy(gameObject);
    }
}
