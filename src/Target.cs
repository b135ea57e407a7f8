/*
 * A target scores once. The first object tagged bullet to hit it is destroyed, a score popup
 * spawns, Scores is added to the shared total, and a random clip plays when sound is enabled.
 */
using UnityEngine;

public class Target : MonoBehaviour {
    public int Scores;
	public GameObject ScoresPrefab;
	public AudioClip[] lopanie;
	public bool flazhok = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "bullet" && flazhok)
        {
			// Cleared first, so later hits score nothing.
			flazhok = false;
            Destroy(collision.gameObject);

			// Spawned at a fixed (0.5, 0.5, 0), not at the target; the prefab must carry
			// ScoresTextScript.
			GameObject newScores = Instantiate(ScoresPrefab,new Vector3(0.5f,0.5f,0),Quaternion.identity) as GameObject;
			newScores.GetComponent<ScoresTextScript>().Scores = Scores;
            ScoresCollector.Instance.Scores += Scores;
			if(SoundPlayer.Enabled && lopanie.Length>0)
			{
				AudioClip clip = lopanie[Random.Range(0,lopanie.Length)];
				if(clip)AudioSource.PlayClipAtPoint(clip, transform.position);
			}
        }
    }

}
