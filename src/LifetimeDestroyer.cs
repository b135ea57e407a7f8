using UnityEngine;

public class LifetimeDestroyer : MonoBehaviour {

    public float LifeTime;
    float timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The object lives slightly longer than LifeTime, since the check runs before the timer is
        // advanced.
        if (timer > LifeTime)
        {
            Destroy(gameObject);
        }
        else timer += Time.deltaTime;
	}
}
