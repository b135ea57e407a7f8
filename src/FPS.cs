/*
 * Adds an immediate-mode GUI to the first-person controller. Three texture buttons in a row at the
 * top left choose which of the pistol, machinegun and shotgun components is enabled. A label below
 * them shows the current health of this object's DestroyableObject.
 */
using UnityEngine;

public class FPS : FPC {
    public Pistol pistol;
    public Texture2D pistolTexture;
    Rect pistolButtonRect;

    public Machinegun machinegun;
    public Texture2D machinegunTexture;
    Rect machinegunButtonRect;

    public Shotgun shotgun;
    public Texture2D shotgunTexture;
    Rect shotgunButtonRect;

    Rect healthRect;
    DestroyableObject destO;
    public GUIStyle textStyle;
    GUIStyle buttonStyle;


	protected override void Start () {
		// The controller's setup runs before the GUI rects are computed.
		base.Start();
        InitRects();
        destO = GetComponent<DestroyableObject>();
        buttonStyle = new GUIStyle();
    }

    void InitRects()
    {
        float bsX = Interface.defaultButtonSizeX;
        float bsY = Interface.defaultButtonSizeY;
        // Gaps are a tenth of a button; with a button width of 100, the buttons sit at x 10, 120
        // and 230.
        float stepX = bsX/10;
        float stepY = bsY/10;
        pistolButtonRect = new Rect(stepX, stepY, bsX, bsY);
        machinegunButtonRect = new Rect(stepX * 2 + bsX, stepY, bsX, bsY);
        shotgunButtonRect = new Rect(stepX * 3 + bsX * 2, stepY, bsX, bsY);
        // The health label sits one gap below the buttons, five buttons wide and two high.
        healthRect = new Rect(stepX, bsY + stepY*2, bsX * 5, bsY*2);
    }

    void OnGUI()
    {
        // Each button enables exactly one weapon and disables the other two.
        if(GUI.Button(pistolButtonRect,pistolTexture, buttonStyle ))
        {
            pistol.enabled = true;
            machinegun.enabled = false;
            shotgun.enabled = false;
        } 
        if(GUI.Button(machinegunButtonRect, machinegunTexture, buttonStyle))
        {
            pistol.enabled = false;
            machinegun.enabled = true;
            shotgun.enabled = false;
        }
        if(GUI.Button(shotgunButtonRect, shotgunTexture, buttonStyle))
        {
            pistol.enabled = false;
            machinegun.enabled = false;
            shotgun.enabled = true;
        }
        GUI.Label(healthRect,Localizator.GetString("Health") + ": " + destO.currentHealth.ToString(),textStyle);
    }

}
