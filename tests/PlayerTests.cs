/*
 * Checks the first-person player through simulated touches and keys. Walker builds a bare body
 * with joystick, drag-look, button and FPC components under a UserInterface, while later tests use
 * the full scene from Program.Build. Touch coordinates count from the top left of the 800 by 480
 * screen, so the joystick, look area, weapon buttons and fire button are reached by position
 * alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The player's controls, guns and screen.
public class PlayerTests : Level {
	static FPC Walker() {
		Make<UserInterface>();
		GameObject body = new GameObject("Player");
		body.AddComponent<CharacterController>();
		body.AddComponent<JoystickControl>();
		body.AddComponent<DeltaView>();
		body.AddComponent<SmartButton>();
		FPC player = body.AddComponent<FPC>();
		player.Movable = player.Jumpable = true;
		player.movementSpeed = 5;
		player.jumpSpeed = 15;
		player.cameraTform = new GameObject("Camera").transform;
		player.cameraTform.parent = body.transform;
		return player;
	}

	[Fact]
	public void JoystickWalksAlongTheFacingAndADragTurnsBodyAndCamera() {
		FPC player = Walker();
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		Touch(108, 300);
		Steps(50);
		// With the body facing yaw 90, the joystick walks along +x. The expected distance
		// multiplies 0.8, the speed 5, 49 of the 50 frames and 0.02 s.
		Assert.Equal(new Vector3(0.8f * 5 * 49 * 0.02f, 0, 0), player.transform.position);

		Touch(500, 460);
		Steps(1);
		Touch(600, 460);
		Steps(1);
		// A 100-pixel drag turns the body by 22.5 degrees, from 90 to 112.5.
		Assert.Equal(112.5f, player.transform.eulerAngles.y, 0.01f);
		for (int i = 0; i < 24; i++) {
			Touch(600, 440 - i * 18);
			Steps(1);
		}
		// The pitch is held at 85 degrees up, with no roll, whichever way the body faces.
		Vector3 look = player.cameraTform.localEulerAngles;
		// 275 is 360 minus 85.
		Assert.Equal(275, look.x, 0.01f);
		Assert.True(look.z < 0.01f || look.z > 359.99f);
	}

	[Fact]
	public void JumpsOnlyFromTheGroundByKeyOrHeldButton() {
		FPC player = Walker();
		player.transform.position = new Vector3(0, 3, 0);
		Input.keysDown.Add(KeyCode.Space);
		Steps(1);
		// Starting 3 units up, Space does not jump, and the player falls.
		Assert.True(player.transform.position.y < 3);
		Steps(50);
		Assert.Equal(0, player.transform.position.y);

		Input.keysDown.Add(KeyCode.Space);
		Steps(10);
		// On the ground, the same key lifts the player above 0.5 within 10 frames.
		Assert.True(player.transform.position.y > 0.5f);
		Steps(50);
		Assert.Equal(0, player.transform.position.y);
		// Holding the on-screen button at 240, 400 also makes the player jump.
		Touch(240, 400);
		Steps(12);
		Assert.True(player.transform.position.y > 0.5f);
	}

	[Fact]
	public void NothingMovesOutsideGame() {
		FPC player = Walker();
		UserInterface.Instance.Mode = InterfaceMode.Win;
		Touch(108, 300);
		Steps(5);
		Touch(600, 100);
		Steps(5);
		// In Win mode, neither the joystick nor the drag moves the player, so position and yaw
		// both stay at zero.
		Assert.Equal(Vector3.zero, player.transform.position);
		Assert.Equal(0, player.transform.eulerAngles.y);
	}

	[Fact]
	public void WeaponButtonsEnableOneGunAndTheLabelReadsHealth() {
		Program.Build();
		FPS player = Program.Player;
		// A tap at 160, 30 selects the shotgun and one at 100, 30 the machinegun, and only the
		// selected gun is enabled.
		Tap(160, 30);
		Assert.True(player.shotgun.enabled && !player.pistol.enabled && !player.machinegun.enabled);
		Tap(100, 30);
		Assert.True(player.machinegun.enabled && !player.pistol.enabled && !player.shotgun.enabled);
		Assert.Contains("Health: 100", Labels());
		StepInRussian();
		// On a Russian device, the same health label is shown in Russian for that frame.
		Assert.Contains("Здоровье: 100", Labels());
	}

	[Fact]
	public void HeldFireShootsAtMostOncePerDelayWithSound() {
		Program.Build();
		Tap(100, 30);
		Touch(700, 380);
		Steps(50);
		int shots = Count("bullet");
		// Holding fire with the machinegun for one second gives 8 to 10 bullets, each with one
		// shot sound.
		Assert.InRange(shots, 8, 10);
		Assert.Equal(shots, Engine.played.Count(p => p == "shot"));
		Transform camera = Program.Player.cameraTform;
		GameObject bullet = GameObject.FindGameObjectsWithTag("bullet").First();
		// The bullet starts one unit forward, one right and one down from the camera, and moves at
		// 50 along the camera's view.
		Assert.Equal(camera.position + camera.forward + camera.right - camera.up, bullet.transform.position);
		Assert.Equal(50, bullet.rigidbody.velocity.magnitude, 0.01f);
		Assert.True(Vector3.Distance(bullet.transform.forward, camera.forward) < 0.1f);
	}

	[Fact]
	public void PistolFiresOncePerPressAndShotgunItsPellets() {
		Program.Build();
		Steps(30);
		Touch(700, 380);
		Steps(40);
		// The default pistol fires once, even though the press lasts 40 frames.
		Assert.Equal(1, Count("bullet"));
		Tap(160, 30);
		// After the 110-frame wait no earlier bullet remains, so the six counted below all come
		// from one shotgun shot.
		Steps(110);
		Tap(700, 380);
		GameObject[] pellets = GameObject.FindGameObjectsWithTag("bullet");
		Assert.Equal(6, pellets.Length);
		Assert.True(pellets.Select(b => b.transform.eulerAngles).Distinct().Count() > 1);
	}

	[Fact]
	public void CrosshairIsDrawnInTheCentreOnlyInGame() {
		Program.Build();
		Texture2D aim = Program.Player.cameraTform.GetComponent<AimUI>().aim;
		Steps(1);
		// The crosshair is centred at 400, 240 on the 800 by 480 screen and is 60 wide.
		Assert.Contains(GUI.shown, s => s.content == aim && s.rect.center.x == 400 && s.rect.center.y == 240 && s.rect.width == 60);
		UserInterface.Instance.Mode = InterfaceMode.Loose;
		Steps(1);
		Assert.DoesNotContain(GUI.shown, s => s.content == aim);
	}

	[Fact]
	public void ScreenShowsTheCornerTextAndTheResult() {
		UserInterface ui = Make<UserInterface>();
		ui.LeftUpText = "3/5";
		Steps(1);
		Assert.Equal(new[] { "3/5" }, Labels());
		Assert.True(GUI.shown[0].rect.x < 10 && GUI.shown[0].rect.y < 10);
		ui.Mode = InterfaceMode.Win;
		Steps(1);
		Assert.Contains(GUI.shown, s => "You win!".Equals(s.content) && s.rect.center.x == 400 && s.rect.center.y == 240);
		ui.Mode = InterfaceMode.Loose;
		StepInRussian();
		Assert.Contains("Поражение!", Labels());
	}

	[Fact]
	public void ExampleLevelPlaysUntilThePlayerLoses() {
		// Main plays the example level to its end and returns 0 once the player has lost.
		Assert.Equal(0, Program.Main());
		Assert.Equal(InterfaceMode.Loose, UserInterface.Instance.Mode);
		Assert.True(Program.Player.GetComponent<DestroyableObject>().currentHealth <= 0);
	}
}
