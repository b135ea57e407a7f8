// The start: one level laid out in code from the game's own scripts, as a scene would hold them,
// and run by the stand-in's frame step with a player's input. There is no art: the textures and
// sounds are blank placeholders.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static FPS Player;

	public static void Build() {
		Engine.Clear();
		new GameObject("UserInterface").AddComponent<UserInterface>();

		GameObject bullet = new GameObject("Bullet") { tag = "bullet", prefab = true };
		bullet.AddComponent<Rigidbody>();
		Bullet bulletScript = bullet.AddComponent<Bullet>();
		bulletScript.liveTime = 2;
		bulletScript.damage = 10;

		GameObject body = new GameObject("Player");
		body.AddComponent<CharacterController>();
		body.AddComponent<JoystickControl>();
		body.AddComponent<DeltaView>();
		body.AddComponent<SmartButton>().texture = new Texture2D();
		PlayerDestroyableObject health = body.AddComponent<PlayerDestroyableObject>();
		health.health = 100;
		health.regenDelay = 2;
		health.regeneration = 1;
		Player = body.AddComponent<FPS>();
		Player.Movable = Player.Jumpable = true;
		Player.movementSpeed = 5;

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.parent = body.transform;
		camera.transform.localPosition = new Vector3(0, 1.6f, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<AimUI>().aim = new Texture2D();
		FireButton fire = camera.AddComponent<FireButton>();
		fire.texture = new Texture2D();
		Player.cameraTform = camera.transform;
		Player.pistol = Gun<Pistol>(camera, fire, bullet, 0.5f);
		Player.machinegun = Gun<Machinegun>(camera, fire, bullet, 0.1f);
		Player.shotgun = Gun<Shotgun>(camera, fire, bullet, 1);
		Player.machinegun.enabled = Player.shotgun.enabled = false;

		GameObject bot = new GameObject("Bot") { tag = "Bot", prefab = true };
		bot.AddComponent<CharacterController>();
		Bot botScript = bot.AddComponent<Bot>();
		botScript.health = 30;
		botScript.speed = 3;
		botScript.attackDelay = 1;
		botScript.attackDistance = 12;
		botScript.damage = 5;
		botScript.healthBar = new GameObject("HealthBar").transform;
		botScript.healthBar.parent = bot.transform;
		botScript.healthBar.localPosition = new Vector3(0, 2.5f, 0);
		botScript.HBGreen = new GameObject("Green").transform;
		botScript.HBGreen.parent = botScript.healthBar;
		botScript.HBRed = new GameObject("Red").transform;
		botScript.HBRed.parent = botScript.healthBar;

		Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
		spawner.transform.position = new Vector3(0, 0, 40);
		spawner.botPrefab = bot;
		spawner.botTarget = body.transform;
		spawner.spawnCount = 1;
		spawner.spawnSpread = 3;
		spawner.spawnTime = 5;
	}

	static T Gun<T>(GameObject holder, SmartButton fire, GameObject bullet, float fireDelay) where T : Machinegun {
		T gun = holder.AddComponent<T>();
		gun.fireButton = fire;
		gun.bulletPrefab = bullet;
		gun.fireForce = 50;
		gun.fireDelay = fireDelay;
		gun.fireSpread = 2;
		gun.shotClips = new[] { new AudioClip { name = "shot" } };
		return gun;
	}

	/// <summary>
	/// Plays up to a minute at 50 frames a second: the player walks forward with the joystick,
	/// drags to look round, picks the machinegun and holds fire while the waves of bots come.
	/// The screen is printed every game second; the run ends when the player loses.
	/// </summary>
	public static int Main() {
		Build();
		for (int frame = 1; frame <= 3000 && UserInterface.Instance.Mode == InterfaceMode.Game; frame++) {
			float time = frame * 0.02f;
			Input.held = !(time >= 2.9f && time < 3 || time >= 3.1f && time < 3.2f);
			if (time < 2) Input.mousePosition = new Vector3(108, 180, 0);
			else if (time < 3) Input.mousePosition = new Vector3(500 + (time - 2) * 50, 240, 0);
			else if (time < 3.2f) Input.mousePosition = new Vector3(100, 444, 0);
			else Input.mousePosition = new Vector3(700, 100, 0);
			Engine.Step(0.02f);
			if (frame % 50 == 0 || UserInterface.Instance.Mode != InterfaceMode.Game) {
				string screen = string.Join(" | ", GUI.shown.Select(s => s.content).OfType<string>().Where(s => s != ""));
				Console.WriteLine($"{time,5:F1}s  {screen}  bots: {GameObject.FindGameObjectsWithTag("Bot").Length}  bullets: {GameObject.FindGameObjectsWithTag("bullet").Length}");
			}
		}
		return 0;
	}
}
