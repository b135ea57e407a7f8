/*
 * A trigger that kills what enters it: through Kill when the root has a DestroyableObject,
 * otherwise by destroying the root.
 */
using UnityEngine;

public class DestroyOut : MonoBehaviour {

    void OnTriggerEnter (Collider col) {
    	DestroyableObject DO = col.transform.root.GetComponent<DestroyableObject>();
        if(DO) {
            DO.Kill();
        }
        else
        {
        	Destroy(col.transform.root.gameObject);
        }

    }
}
