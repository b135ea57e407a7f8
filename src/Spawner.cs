/*
 * Spawns a wave of bots around this object at start and then every spawnTime seconds. Each wave is
 * one bot larger, and every bot is aimed at botTarget.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject botPrefab;
	public Transform botTarget;
	public int spawnCount;
	public float spawnSpread;
	public float spawnTime;
	
	float timer;
	Transform tform;
	// Use this for initialization
	void Start () {
		tform = transform;
		Spawn();
	}
	
	// Update is called once per frame
	void Update () {
		if(timer>spawnTime) {
			timer = 0;
			// The count grows before each spawn, so later waves have spawnCount+1, +2, … bots.
			spawnCount++;
			Spawn();
		}
		else {
			timer+=Time.deltaTime;
		}
	}

	void Spawn() {
		for(int i=0;i<spawnCount;i++) {
			// Float Range includes both ends; a spread of 5 gives x and z offsets from -5 to 6.
			Vector3 pos = new Vector3(tform.position.x+Random.Range(-spawnSpread,spawnSpread+1),
			                          tform.position.y,
			                          tform.position.z+Random.Range(-spawnSpread,spawnSpread+1));
			// The prefab must carry Bot; the target is set before the bot's Start runs.
			Bot bot = ((GameObject)Instantiate(botPrefab,pos,botPrefab.transform.rotation)).GetComponent<Bot>();
			bot.target = botTarget;
		}
	}
}
