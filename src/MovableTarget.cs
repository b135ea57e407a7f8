/*
 * Moves the object back and forth along MoveVector at Speed, reversing after each Distance
 * travelled.
 */
using UnityEngine;

public class MovableTarget : MonoBehaviour {
    public float Speed;
    public float Distance;
    public Vector3 MoveVector;

    bool direction;
    float currentDistance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Distance counts Speed times time, so a MoveVector of length 2 covers twice Distance. The
		// check runs before the move, so each leg can overshoot by one frame.
		if(currentDistance > Distance) {
            currentDistance = 0;
            direction = !direction;
            MoveVector = -MoveVector;
        }

        float delta = Speed * Time.deltaTime;
        currentDistance += delta;
        transform.position += MoveVector * delta;
	}
}
