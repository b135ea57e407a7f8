using UnityEngine;

/// <summary>
/// An AudioSource is required because damage sounds are played through it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DestroyableObject : PhysicalGameObject {
    public int health;
    public int currentHealth;
    public AudioClip[] damageClips;
    public AudioClip[] deathClips;

	// Use this for initialization
	protected virtual void Start () {
        // Every subclass overriding Start must call this so health begins full.
        currentHealth = health;
	}

    public virtual void TakeDamage(int damage) {
        currentHealth -= damage;
        // Health at or below zero kills; otherwise only the damage sound plays.
        if (currentHealth <= 0) {
            Kill();
        }
        else {
            Damage();
        }
    }

    public virtual void Damage() {
        if(damageClips.Length>0) {
            AudioClip clip = damageClips[Random.Range(0,damageClips.Length)];
            if(clip) audio.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// The death sound plays at the object's place, so removing the object does not cut it short.
    /// </summary>
    public virtual void Kill() {
        if (deathClips.Length > 0)
        {
            AudioClip clip = deathClips[Random.Range(0, deathClips.Length)];
            if (clip) AudioSource.PlayClipAtPoint(clip, transform.position);
        }
        Destroy(gameObject);
    }
}
