/*
 * Fires bullets while the linked SmartButton is down or held, at most one per fireDelay. Update
 * counts time and marks the gun ready. Fire spawns a bullet with random spread at the shot point,
 * gives it a forward impulse and plays a random shot clip. FPS turns this component on and off to
 * select it.
 */
using UnityEngine;

public class Machinegun : MonoBehaviour {
	public SmartButton fireButton;
	public GameObject bulletPrefab;
	public Transform shotPoint;
	public float fireForce;
	public float fireDelay;
	public float fireSpread;
	public AudioClip[] shotClips;

	protected bool readyToFire;
	protected float timer;

	private Transform tform;

	// Use this for initialization
	protected virtual void Start () {
		tform = transform;
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		timer += Time.deltaTime;
		// readyToFire stays set while the button is up, so the first press after a pause fires at
		// once.
		if(timer>=fireDelay) {
			readyToFire = true;
		}

        switch (fireButton.buttonState)
        {
            case SmartButton.ButtonState.Down:
                Fire();
                break;
            case SmartButton.ButtonState.Stay:
                Fire();
                break;
        }
	}

	protected virtual void Fire() {
		if(readyToFire) {
            readyToFire = false;
			timer = 0;

			float deltaX = Random.Range(-fireSpread,fireSpread);
			float deltaY = Random.Range(-fireSpread,fireSpread);

			Vector3 firePos;
			if(shotPoint) {
				firePos = shotPoint.position;
			}
			else 
				firePos = tform.position+tform.forward+tform.right-tform.up;

			// Spread adds up to ±fireSpread degrees to pitch and yaw; roll is set to zero.
			Quaternion rot = Quaternion.Euler(tform.eulerAngles.x+deltaX,tform.eulerAngles.y+deltaY, 0);
			GameObject newBullet = (GameObject)Instantiate(bulletPrefab,firePos,rot);
			// The impulse follows the bullet's rotated forward, so spread changes its flight
			// direction; the prefab needs a Rigidbody.
			newBullet.rigidbody.AddForce(newBullet.transform.forward*fireForce,ForceMode.Impulse);

			if(shotClips.Length>0) {
				AudioClip clip = shotClips[Random.Range(0,shotClips.Length)];
				if(clip) audio.PlayOneShot(clip);
			}
		}
	}


}
