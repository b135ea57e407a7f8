/*
 * Drives combat components frame by frame in the fresh scene Level sets up. Each test builds
 * objects with Make or Prefab, sets their fields, advances time with Steps at 0.02 s per frame,
 * and checks tag counts, health values and the clip names recorded in Engine.played. The shared
 * helpers build one-clip sound arrays, a tagged bullet prefab and destroyable targets with their
 * hurt and death clips, so sound assertions can name each clip exactly.
 */
using UnityEngine;
using Xunit;

// The bot's gun, the range rifle, bullets, damage and death, the player's health, bots and waves.
public class CombatTests : Level {
	/// <summary>
	/// Each set holds one named clip, so played-sound lists compare by that name.
	/// </summary>
	static AudioClip[] Clips(string name) => new[] { new AudioClip { name = name } };

	/// <summary>
	/// The prefab carries the "bullet" tag that Count looks for, and a Rigidbody that its spawned
	/// copies bring along.
	/// </summary>
	static GameObject BulletPrefab() {
		GameObject bullet = Prefab("bullet");
		bullet.AddComponent<Rigidbody>();
		return bullet;
	}

	/// <summary>
	/// Every target gets the same "hurt" and "death" clips, which the damage tests expect to find
	/// in Engine.played.
	/// </summary>
	static T Destroyable<T>(int health) where T : DestroyableObject {
		T target = Make<T>("Target");
		target.health = health;
		target.damageClips = Clips("hurt");
		target.deathClips = Clips("death");
		return target;
	}

	[Fact]
	public void BotGunFiresByItselfEveryDelay() {
		BotMachinegun gun = Make<BotMachinegun>();
		gun.gameObject.AddComponent<AudioSource>();
		gun.bulletPrefab = BulletPrefab();
		gun.fireDelay = 0.45f;
		gun.fireForce = 10;
		// 50 frames of 0.02 s make one second, and a 0.45 s delay leaves room for two shots but
		// not a third.
		Steps(50);
		Assert.Equal(2, Count("bullet"));
	}

	[Fact]
	public void RangeRifleZoomsOnPressAndFiresOnReleaseWithKick() {
		ShootingRangeWeapon rifle = Make<ShootingRangeWeapon>("Rifle");
		rifle.gameObject.AddComponent<Camera>();
		rifle.gameObject.AddComponent<AudioSource>();
		rifle.fireButton = rifle.gameObject.AddComponent<SmartButton>();
		// The press point 650, 350 used below lies inside this rectangle, which spans 600 to 700
		// by 300 to 400.
		rifle.fireButton.ControlRect = new Rect(600, 300, 100, 100);
		rifle.RotatedCamera = Make<Camera>("Rails");
		rifle.bulletPrefab = BulletPrefab();
		rifle.fireDelay = 0.5f;
		rifle.fireForce = 10;
		rifle.RotateSpeed = 10;
		rifle.RotateHeight = 1;
		rifle.shotCracks = Clips("aim");
		rifle.shotClips = Clips("shot");
		// 0.6 s pass first, longer than the 0.5 s fireDelay, so the coming press is allowed to
		// fire.
		Steps(30);

		Touch(650, 350);
		Steps(2);
		Assert.Equal(45, rifle.camera.fieldOfView);
		Assert.Equal(new[] { "aim" }, Engine.played);
		Quaternion aimed = rifle.transform.rotation;
		// While the press is held, the rifle keeps turning, so its rotation moves away from where
		// aiming began.
		Steps(20);
		Assert.NotEqual(aimed, rifle.transform.rotation);
		Input.held = false;
		// The release comes after more than fireDelay, so it fires one bullet, restores 60 degrees
		// and adds the shot sound and a vibration.
		Steps(2);
		Assert.Equal(60, rifle.camera.fieldOfView);
		Assert.Equal(1, Count("bullet"));
		Assert.Equal(new[] { "aim", "shot", "vibrate" }, Engine.played);

		// A release before fireDelay restores the zoom and fires nothing.
		Tap(650, 350);
		Steps(2);
		Assert.Equal(60, rifle.camera.fieldOfView);
		Assert.Equal(1, Count("bullet"));
		Steps(50);
		// After the kick, the rails camera settles at a pitch just below 360 degrees, between
		// 358.8 and 359.
		Assert.InRange(rifle.RotatedCamera.transform.localEulerAngles.x, 358.8f, 359);
	}

	[Fact]
	public void BulletHitDamagesTheRootAndIsRemoved() {
		DestroyableObject target = Destroyable<DestroyableObject>(30);
		GameObject arm = new GameObject("Arm");
		arm.transform.parent = target.transform;
		Bullet bullet = Make<Bullet>("Bullet");
		bullet.damage = 10;
		bullet.liveTime = 1;
		Steps(1);
		// The bullet hits a child object, but the damage reaches the root target, so 30 - 10
		// leaves 20 and the bullet is destroyed.
		Engine.Collide(bullet.gameObject, arm);
		Assert.Equal(20, target.currentHealth);
		Assert.False(bullet);

		Bullet unfired = Make<Bullet>("Bullet");
		unfired.liveTime = 1;
		// An unfired bullet with liveTime 1 survives 49 frames (0.98 s) and is gone after 3 more
		// (1.04 s).
		Steps(49);
		Assert.True(unfired);
		Steps(3);
		Assert.False(unfired);
	}

	[Fact]
	public void MagicBallLivesUntilShotThenForLiveTime() {
		MagicBall ball = Make<MagicBall>("Ball");
		ball.liveTime = 1;
		// 100 frames make two seconds, twice liveTime, yet the ball stays because its countdown
		// waits for Shot.
		Steps(100);
		Assert.True(ball);
		ball.Shot();
		// 52 frames (1.04 s) after Shot pass the one-second liveTime.
		Steps(52);
		Assert.False(ball);
	}

	[Fact]
	public void DamageSoundsThenDeathRemovesAndTheBarShowsTheRest() {
		DestroyableObject target = Destroyable<DestroyableObject>(30);
		Steps(1);
		target.TakeDamage(10);
		Assert.True(target);
		// A hit of 10 out of 30 only hurts. The next 20 brings health to zero and destroys the
		// target, so one hurt clip and one death clip play.
		target.TakeDamage(20);
		Assert.False(target);
		Assert.Equal(new[] { "hurt", "death" }, Engine.played);

		HealthBarDO bot = Destroyable<HealthBarDO>(120);
		bot.healthBar = Make<Transform>("Bar");
		bot.HBGreen = new GameObject("Green").transform;
		bot.HBRed = new GameObject("Red").transform;
		Camera camera = Make<Camera>("Camera");
		camera.gameObject.tag = "MainCamera";
		// The bar is expected to face this MainCamera, placed 10 units back on z, which gives the
		// yaw of 180 checked below.
		camera.transform.position = new Vector3(0, 0, -10);
		Steps(1);
		bot.TakeDamage(90);
		// 90 out of 120 leaves 30, a quarter, so green scales to 0.25 and red to the other 0.75.
		// The positions 3.75 and -1.25 are five times 0.75 and -0.25.
		Assert.Equal(0.25f, bot.HBGreen.localScale.z);
		Assert.Equal(3.75f, bot.HBGreen.localPosition.x);
		Assert.Equal(0.75f, bot.HBRed.localScale.z);
		Assert.Equal(-1.25f, bot.HBRed.localPosition.x);
		Assert.Equal(180, bot.healthBar.eulerAngles.y, 0.01f);
	}

	[Fact]
	public void DestroyOutKillsWhatCanDieAndRemovesTheRest() {
		DestroyOut trap = Make<DestroyOut>("Trap");
		DestroyableObject target = Destroyable<DestroyableObject>(30);
		GameObject crate = new GameObject("Crate");
		Collider lid = Make<Collider>("Lid");
		lid.transform.parent = crate.transform;
		Steps(1);
		// The target dies through its own collider and plays only its death clip. The lid's
		// collider removes the whole crate above it, which has no health.
		Engine.Trigger(trap.gameObject, target.gameObject.AddComponent<Collider>());
		Engine.Trigger(trap.gameObject, lid);
		Assert.False(target);
		Assert.Equal(new[] { "death" }, Engine.played);
		Assert.False(crate);
	}

	[Fact]
	public void PlayerRegeneratesAndDeathShowsLooseButStays() {
		Make<UserInterface>();
		SoundPlayer sounds = Make<SoundPlayer>("Sounds");
		sounds.clips = new[] { new AudioClip { name = "win" }, new AudioClip { name = "loose" } };
		PlayerDestroyableObject player = Destroyable<PlayerDestroyableObject>(50);
		player.regenDelay = 1;
		player.regeneration = 5;
		// 53 frames make 1.06 s, past one regenDelay, so exactly one regeneration of 5 lifts 50 to
		// 55.
		Steps(53);
		Assert.Equal(55, player.currentHealth);
		player.TakeDamage(60);
		// 60 damage against 55 kills the player. The death clip plays, the interface switches to
		// Loose with the "loose" clip, and the object still exists.
		Assert.Equal(InterfaceMode.Loose, UserInterface.Instance.Mode);
		Assert.Equal(new[] { "death", "loose" }, Engine.played);
		Assert.True(player);
	}

	[Fact]
	public void BotWalksUpToTenAndHitsOncePerDelay() {
		DestroyableObject player = Destroyable<DestroyableObject>(100);
		Bot bot = Destroyable<Bot>(30);
		bot.gameObject.AddComponent<CharacterController>();
		bot.transform.position = new Vector3(0, 0, 20);
		bot.target = player.transform;
		bot.speed = 5;
		bot.attackDistance = 12;
		bot.attackDelay = 1;
		bot.damage = 5;
		// After one second at speed 5, the bot has come from z 20 to 15 and faces the target at
		// the origin (yaw 180). It is still outside attackDistance 12.
		Steps(50);
		Assert.Equal(180, bot.transform.eulerAngles.y, 0.01f);
		Assert.Equal(15, bot.transform.position.z, 0.01f);
		Assert.Equal(100, player.currentHealth);
		Steps(100);
		// It stops just short of z 10, and a health of 90 means two hits of 5 during the following
		// two seconds.
		Assert.InRange(bot.transform.position.z, 9.9f, 10);
		Assert.Equal(90, player.currentHealth);
	}

	[Fact]
	public void SpawnerPlacesWavesGrowingByOneAimedAtTheTarget() {
		Transform player = Make<Transform>("Player");
		GameObject bot = Prefab("Bot");
		bot.AddComponent<CharacterController>();
		bot.AddComponent<Bot>();
		Spawner spawner = Make<Spawner>("Spawner");
		spawner.transform.position = new Vector3(10, 0, 10);
		spawner.botPrefab = bot;
		spawner.botTarget = player;
		spawner.spawnCount = 2;
		spawner.spawnSpread = 3;
		spawner.spawnTime = 1;
		// The first wave appears in the first frame: two bots tagged "Bot", aimed at the player
		// and placed around 10, 0, 10 within spawnSpread.
		Steps(1);
		GameObject[] first = GameObject.FindGameObjectsWithTag("Bot");
		Assert.Equal(2, first.Length);
		foreach (GameObject spawned in first) {
			Assert.Equal(player, spawned.GetComponent<Bot>().target);
			Assert.InRange(spawned.transform.position.x, 7, 14);
			Assert.InRange(spawned.transform.position.z, 7, 14);
		}
		Steps(51);
		// By 1.04 s a second wave of three has joined, so two plus three makes five.
		Assert.Equal(5, Count("Bot"));
	}
}
