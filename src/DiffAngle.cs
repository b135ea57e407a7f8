/*
 * Clamps yaw each frame to the range 340 through 0 to 36 degrees, snapping to the nearer edge.
 */
using UnityEngine;

public class DiffAngle : MonoBehaviour {
    public float Angle = 60;

    float currentAngle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        currentAngle = this.transform.eulerAngles.y;
        if ((currentAngle >= 36 ) && (currentAngle <= 40)){
            this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x,36,this.transform.eulerAngles.z);
        }
        // Uses the yaw read before the first snap; for example, 200 becomes 340.
        if ((currentAngle >= 40) && (currentAngle <= 340))
        {
            this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, 340, this.transform.eulerAngles.z);
        }
	}
}
