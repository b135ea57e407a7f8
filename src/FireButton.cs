/*
 * Places the fire button at 80% across and 68% down the area above any banner, at twice the
 * default size, before the base setup.
 */
using UnityEngine;

public class FireButton : SmartButton {
	protected override void Start () {
		float OurScreenHeight = !Interface.BannerShow ? Screen.height : Screen.height - Interface.bannerSizeY;
		ControlRect = new Rect(Screen.width*0.8f,OurScreenHeight*0.68f,Interface.defaultButtonSizeX*2,Interface.defaultButtonSizeY*2);
		base.Start();
	}

}
