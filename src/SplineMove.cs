/*
 * Builds a quadratic Bezier arc from a start point to a target point, with its control point
 * raised above the midpoint. It can show the arc as a row of spheres. Update follows the start and
 * target transforms, rebuilds the curve when the target differs from its last recorded position,
 * and moves the spheres while the preview is on. ShowPreview creates the spheres if needed and
 * turns the preview on. HidePreview parks the spheres at -9999 on every axis.
 */
using UnityEngine;

public class SplineMove : MonoBehaviour {

    public Transform start;
    public Vector3 startPos;
    public Transform target;
    public Vector3 targetPos;
    public int SpheresCount;
    private Vector3 targetLastPosition;

    Vector3 center;
    public Bezier3 curve;
    float timer;
    bool isPreviewEnabled;
    bool isPreviewPlaced;

    public GameObject spherePrefab;

    public bool displayPreview;

    GameObject[] spheres;

	// Use this for initialization
	void Start () {
        // Levels with build index 5 or more use 40 spheres.
        if(Application.loadedLevel >= 5)
        {
            SpheresCount = 40;
        }
        // A start transform wins; otherwise a startPos left at zero falls back to this object's
        // position.
        if (start != null)
        {
            startPos = start.position;
        }
        else if (startPos == Vector3.zero)
        {
            startPos = transform.position;
        }
        if (target != null)
        {
            targetPos = target.position;
        }
        changeBezier();
        // With displayPreview set, the spheres are created here, but the preview stays off until
        // ShowPreview is called.
        if (!displayPreview)
        {
            isPreviewEnabled = false;
        }
        else
        {
            spheres = new GameObject[SpheresCount];
            for (int i = 0; i < SpheresCount; i++)
            {
                spheres[i] = (GameObject)Instantiate(spherePrefab, new Vector3(-9999, -9999, -9999), Quaternion.identity);
            }
        }
        if (target != null)
        {
            targetLastPosition = target.position;
        }
        else targetLastPosition = targetPos;
	}

    void Update()
    {
        if (target != null)
        {
            targetPos = target.position;
        }
        if (start != null)
        {
            // A moved start only updates startPos; the curve is rebuilt only when the target
            // changes.
            if(start.position != startPos)
            {
                startPos = start.position;
            }
        }
        if(targetPos != targetLastPosition)
        {
            changeBezier();
        }

        if(isPreviewEnabled)
        {
            // Placed when shown, then each time the target moves.
            if (targetPos != targetLastPosition || !isPreviewPlaced)
            {
                isPreviewPlaced = true;
                for (int i = 0; i < spheres.Length; i++)
                {
                    // t equals i divided by the sphere count, so points run from the start to just
                    // short of the target; 40 spheres step t by 0.025.
                    spheres[i].transform.position = curve.GetPoint(i * (0.1f/(spheres.Length/10f) ));
                }
            }
            // Recorded after placement so the next frame can detect whether the target moved
            // again.
            if (target != null)
            {
                targetLastPosition = target.position;
            }
            else targetLastPosition = targetPos;
        }
    }

    private void changeBezier()
    {
        // The control point comes from this object's position, not startPos: halfway to the
        // target, raised by half the distance. From the origin to (10,0,0), for example, it gives
        // (5,5,0).
        Vector3 vector = (targetPos - transform.position);
        Vector3 mp = Vector3.MoveTowards(transform.position, targetPos, vector.magnitude / 2);
        center = mp + Vector3.up * vector.magnitude / 2;
        curve = new Bezier3(startPos, center, targetPos);
    }

   

    public void ShowPreview()
    {
        if (spheres == null)
        {
            spheres = new GameObject[SpheresCount];
            for (int i = 0; i < SpheresCount; i++)
            {
                spheres[i] = (GameObject)Instantiate(spherePrefab, new Vector3(-9999, -9999, -9999), Quaternion.identity);
            }
        }
        isPreviewEnabled = true;
    }

    public void HidePreview()
    {
        isPreviewEnabled = false;
        isPreviewPlaced = false;
        // The spheres must already exist, created by Start with displayPreview or by ShowPreview.
        for (int i = 0; i < spheres.Length; i++)
        {
            spheres[i].transform.position = new Vector3(-9999, -9999, -9999);
        }
    }
}



public class Bezier3
{
 
    public Vector3 a, b, c;
 
    public Bezier3(Vector3 a, Vector3 b, Vector3 c)
    {
        this.a = a;
        this.b = b;
        this.c = c;
    }
 
    /// <summary>
    /// Weights are (1-t)², 2t(1-t) and t²: t 0 gives a, t 1 gives c, and t 0.5 gives a/4 + b/2 +
    /// c/4.
    /// </summary>
    public virtual Vector3 GetPoint(float t)
    {
        float l1 = 1 - t,
            l2 = l1 * l1,
            l3 = 2 * t * l1,
            l4 = t * t;
        return new Vector3(
            a.x * l2 + b.x * l3 + c.x * l4,
            a.y * l2 + b.y * l3 + c.y * l4,
            a.z * l2 + b.z * l3 + c.z * l4
        );
    }
}
