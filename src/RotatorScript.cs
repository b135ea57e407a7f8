using UnityEngine;

public class RotatorScript : MonoBehaviour {
    public float Speed = 1;
    public Vector3 RotateVector = new Vector3(0,1,0);
    public bool BoundsCenterMode;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Bounds mode spins around the centre of the rendered mesh rather than the pivot, for
        // models whose pivot is off-centre.
        if(BoundsCenterMode) {
            transform.RotateAround(renderer.bounds.center, RotateVector, Speed * Time.deltaTime);
        }
        else {
            transform.RotateAround(transform.position, RotateVector,Speed*Time.deltaTime);
        }
	}
}
