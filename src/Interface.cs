using UnityEngine;

public class Interface {
	// No advert banner is shown in this build, so the controls have the whole screen.
	public static bool BannerShow = false;
	public static float bannerSizeY = 0;

	// On-screen buttons are an eighth of the screen's height, so they keep their size on any device.
	public static float defaultButtonSizeX {
		get { return Screen.height / 8f; }
	}
	public static float defaultButtonSizeY {
		get { return Screen.height / 8f; }
	}
}
