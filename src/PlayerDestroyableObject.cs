/*
 * Player health. When health runs out, the object is kept, a death clip plays through its own
 * source, the loose sound plays and the interface switches to Loose. Health grows by regeneration
 * every regenDelay seconds.
 */
using UnityEngine;

public class PlayerDestroyableObject : DestroyableObject {

	public float regenDelay;
    public int regeneration;

    float timer;

    public override void Kill()
    {
        if (deathClips.Length > 0)
        {
            AudioClip clip = deathClips[Random.Range(0, deathClips.Length)];
            if (clip) audio.PlayOneShot(clip);
        }
        UserInterface.Instance.Mode = InterfaceMode.Loose;
		SoundPlayer.PlaySound("loose");
    }

    protected virtual void Update()
    {
        if (timer >= regenDelay)
        {
            timer = 0;
            currentHealth += regeneration;
        }
        else timer += Time.deltaTime;
    }
}
