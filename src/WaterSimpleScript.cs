/*
 * Scrolls the renderer's main texture by offestValue each physics step, so the speed follows the
 * fixed timestep rate.
 */
using UnityEngine;

public class WaterSimpleScript : MonoBehaviour {
    private Renderer rend;
    public Vector2 offestValue;
	// Use this for initialization
	void Start () {
        rend = renderer;
	}
	
	void FixedUpdate () {
        rend.material.mainTextureOffset += this.offestValue;
	}
}
