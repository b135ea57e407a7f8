/*
 * Turns a character-controlled bot toward its target, walks it closer, and damages the target's
 * DestroyableObject every attackDelay seconds while in range. It then runs the health bar update.
 */
using UnityEngine;

public class Bot :  HealthBarDO {
	public Transform target;
	public float speed;
	public float attackDelay;
	public float attackDistance;
	public int damage;


	float timer;
	DestroyableObject targetDO;
	CharacterController character;
	// Use this for initialization
	void Start () {
		base.Start();
		// target must be set before Start runs; Spawner assigns it right after Instantiate.
		targetDO = target.GetComponent<DestroyableObject>();
		character = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	protected override void Update () {
        if(target) {
            Tform.LookAt(target);

            // The bot stops closing in at 10 units. Gravity is added to each move.
            if (Vector3.Distance(Tform.position, target.position) > 10)
            {
               character.Move((Tform.forward * speed + Physics.gravity) * Time.deltaTime);
            }

            timer += Time.deltaTime;

		    // The timer keeps running between attacks, so once attackDelay has passed the first
		    // hit lands as soon as the bot is in range.
		    if(Vector3.Distance(Tform.position,target.position)<attackDistance && timer>=attackDelay) {
                timer = 0;
                targetDO.TakeDamage(damage);
            }
        }
        base.Update();
	}
}
