/*
 * Collects objects with the given tag that hit this object. Each one is destroyed and an optional
 * explosion is spawned. The interface switches to Win once the count reaches the number of tagged
 * objects found at start.
 */
using UnityEngine;

public class Collectioner : MonoBehaviour {
	public GameObject Explosion;
    public string ObjectTag;
    public bool ShowInfo;
    public int TotalCount;
    public int CurrentCount;

	// Use this for initialization
	void Start () {
        // Counted once; objects tagged later are not in the total.
        TotalCount = GameObject.FindGameObjectsWithTag(ObjectTag).Length;
	}
	
	// Update is called once per frame
	void Update () {
		if(ShowInfo) UserInterface.Instance.LeftUpText = CurrentCount + "/" + TotalCount;
        // With no tagged objects the total is 0, so Win is set on the first frame.
        if(CurrentCount>=TotalCount && UserInterface.Instance.Mode!=InterfaceMode.Win) {
            UserInterface.Instance.Mode =  InterfaceMode.Win;
        }
	}

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag==ObjectTag) {
			if(Explosion != null) {
            	Instantiate(Explosion, other.transform.position,other.transform.rotation);
            }
            CurrentCount++;
            Destroy(other.gameObject);
        }
    }
}
