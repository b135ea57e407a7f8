/*
 * A base class that caches its Transform and Rigidbody on first access through the Tform and Rbody
 * properties.
 */
using UnityEngine;

public class PhysicalGameObject : MonoBehaviour {
    private Transform tform;
    private Rigidbody rbody;

    public Transform Tform {
        get { 
            if(!tform) {
                tform = transform;
            }
            return tform;
        }
    }

    public Rigidbody Rbody {
        get {
            if(!rbody) {
                rbody = rigidbody;
            }
            return rbody;
        }
    }
}
