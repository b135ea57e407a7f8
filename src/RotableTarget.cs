/*
 * Each call to StartRotate spins the object about its local y axis by exactly Angles degrees.
 * Calls made while a turn is running are ignored.
 */
using UnityEngine;

public class RotableTarget : MonoBehaviour {
    public float Speed;
    public float Angles = 360f;

    float currentAngles = 0;
    bool rotate = false;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(rotate) Rotate();
	}

    public void StartRotate() {
        if(!rotate) {
            rotate = true;
            currentAngles = 0f;
        }
    }

    void Rotate() {
        float delta = Speed * Time.deltaTime;
        // The last step is cut to the remainder. For example, at 350 of 360 with a delta of 15, it
        // turns only 10.
        if(currentAngles+delta>Angles) {
            rotate = false;
            delta = Angles - currentAngles;
        }
        currentAngles += delta;
        transform.Rotate(new Vector3(0,delta,0));
    }
}
