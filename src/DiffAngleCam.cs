/*
 * Clamps pitch each frame to the range 352 through 0 to 19 degrees. Values in 19 to 23 snap to 19,
 * and values in 23 to 352 snap to 352.
 */
using UnityEngine;

public class DiffAngleCam : MonoBehaviour {

    float currentAngle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        currentAngle = this.transform.eulerAngles.x;
        if ((currentAngle >= 19) && (currentAngle <= 23))
        {
            this.transform.eulerAngles = new Vector3(19, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
        }
        // 352 is -8 degrees; a pitch of 100, for example, snaps to 352.
        if ((currentAngle >= 23) && (currentAngle <= 352))
        {
            this.transform.eulerAngles = new Vector3(352, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
        }
	}
}
