/*
 * Fires on its own every fireDelay seconds. Update counts time and marks the gun ready. Fire then
 * spawns a bullet with random spread, pushes it forward with an impulse and plays a random shot
 * clip.
 */
using UnityEngine;

public class BotMachinegun : MonoBehaviour {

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
		// Fires at most once per fireDelay; a fireDelay of 0 fires every frame.
		if(timer>=fireDelay) {
			readyToFire = true;
		}
		if(readyToFire) {
			Fire();
		}
	}
	
	protected virtual void Fire() {
		if(readyToFire) {
			readyToFire = false;
			timer = 0;
			
			// Random spread in degrees; fireSpread 2 gives -2..2 about the aim.
			float deltaX = Random.Range(-fireSpread,fireSpread);
			float deltaY = Random.Range(-fireSpread,fireSpread);
			
			Vector3 firePos;
			// Without a shot point, the bullet starts one unit forward, one right and one down
			// from the gun.
			if(shotPoint) {
				firePos = shotPoint.position;
			}
			else 
				firePos = tform.position+tform.forward+tform.right-tform.up;
			
			// Spread shifts pitch and yaw by up to fireSpread degrees each; roll is set to zero.
			Quaternion rot = Quaternion.Euler(tform.eulerAngles.x+deltaX,tform.eulerAngles.y+deltaY, 0);
			GameObject newBullet = (GameObject)Instantiate(bulletPrefab,firePos,rot);
			newBullet.rigidbody.AddForce(newBullet.transform.forward*fireForce,ForceMode.Impulse);
			
			// An empty shotClips array plays no sound.
			if(shotClips.Length>0) {
				AudioClip clip = shotClips[Random.Range(0,shotClips.Length)];
				if(clip) audio.PlayOneShot(clip);
			}
		}
	}
}
