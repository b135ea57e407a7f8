/*
 * Exercises scene pieces one at a time: collecting tagged objects toward a win, a shooting range
 * whose timer and score decide a win or a loss, moving and turning targets, scenery motion and
 * expiry, angle limits, the SplineMove arc preview, and RandomFactory picks. Range builds the
 * shared range setup with a UserInterface, ScoresCollector, LooseTimer and one Target. The tests
 * read their results from the interface mode, GUI labels, tag counts and played sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Collecting, the score range, moving targets, scenery, angle limits, the arc preview and random
// picks.
public class WorldTests : Level {
	[Fact]
	public void CollectedObjectsAreCountedAndAllOfThemWin() {
		Make<UserInterface>();
		Collectioner basket = Make<Collectioner>("Basket");
		basket.ObjectTag = "gem";
		basket.ShowInfo = true;
		basket.Explosion = Prefab("boom");
		GameObject first = new GameObject("Gem") { tag = "gem" };
		GameObject second = new GameObject("Gem") { tag = "gem" };
		Steps(1);
		// Both gems exist before the first frame, so the count shows 0 of 2.
		Assert.Contains("0/2", Labels());
		Engine.Collide(basket.gameObject, first);
		// The untagged stone is ignored. The gem is destroyed, one explosion is spawned, and the
		// count rises to 1.
		Engine.Collide(basket.gameObject, new GameObject("Stone"));
		Steps(1);
		Assert.Contains("1/2", Labels());
		Assert.False(first);
		Assert.Equal(1, Count("boom"));
		Assert.Equal(InterfaceMode.Game, UserInterface.Instance.Mode);
		Engine.Collide(basket.gameObject, second);
		Steps(1);
		// Collecting the last gem switches the interface to Win.
		Assert.Equal(InterfaceMode.Win, UserInterface.Instance.Mode);
	}

	static Target Range(float looseTime) {
		Make<UserInterface>();
		Make<ScoresCollector>("Scores");
		LooseTimer timer = Make<LooseTimer>("Timer");
		timer.LooseTime = looseTime;
		timer.MaxScore = 20;
		Target target = Make<Target>("Target");
		target.Scores = 10;
		target.ScoresPrefab = Prefab("popup");
		target.ScoresPrefab.AddComponent<ScoresTextScript>();
		target.lopanie = new[] { new AudioClip { name = "pop" } };
		return target;
	}

	[Fact]
	public void FirstBulletHitScoresOnceAndTimeOutBelowMaxLoses() {
		Target target = Range(3);
		Steps(1);
		// The label starts at the 3 s LooseTime.
		Assert.Contains("3", Labels());
		GameObject bullet = new GameObject("Bullet") { tag = "bullet" };
		Engine.Collide(bullet, target.gameObject);
		// Two bullets hit, but only one 10 is scored and one pop plays. The first bullet is
		// removed, and a "+10" popup is drawn at 400, 240.
		Engine.Collide(new GameObject("Bullet") { tag = "bullet" }, target.gameObject);
		Steps(2);
		Assert.Equal(10, ScoresCollector.Instance.Scores);
		Assert.False(bullet);
		Assert.Equal(new[] { "pop" }, Engine.played);
		Assert.Contains(GUI.shown, s => "+10".Equals(s.content) && s.rect.x == 400 && s.rect.y == 240);
		Steps(50);
		// 53 frames make 1.06 s, and at that point the timer label is expected to read 1.
		Assert.Contains("1", Labels());
		Steps(100);
		// After 3.06 s in all, time is up with 10 of 20 points, which loses.
		Assert.Equal(InterfaceMode.Loose, UserInterface.Instance.Mode);
	}

	[Fact]
	public void ReachingMaxScoreWinsBeforeTheTime() {
		Target first = Range(3);
		Target second = Make<Target>("Target");
		second.Scores = 10;
		second.ScoresPrefab = first.ScoresPrefab;
		Engine.Collide(new GameObject("Bullet") { tag = "bullet" }, first.gameObject);
		Engine.Collide(new GameObject("Bullet") { tag = "bullet" }, second.gameObject);
		// Two targets of 10 each reach MaxScore 20 in the first frame, before the 3 s timer runs
		// out.
		Steps(1);
		Assert.Equal(InterfaceMode.Win, UserInterface.Instance.Mode);
	}

	[Fact]
	public void TargetsShuttleAndTurnOnceAtATime() {
		MovableTarget mover = Make<MovableTarget>();
		mover.Speed = 2;
		mover.Distance = 4;
		mover.MoveVector = Vector3.right;
		Steps(100);
		// Speed 2 for two seconds covers Distance 4, and the next two seconds bring the target
		// back to 0.
		Assert.Equal(4, mover.transform.position.x, 0.05f);
		Steps(100);
		Assert.Equal(0, mover.transform.position.x, 0.1f);

		RotableTarget turner = Make<RotableTarget>();
		turner.Speed = 180;
		turner.Angles = 90;
		turner.StartRotate();
		Steps(10);
		// A second StartRotate during the turn is ignored, so 50 frames at 180 degrees per second
		// end at 90 rather than 180.
		turner.StartRotate();
		Steps(40);
		Assert.Equal(90, turner.transform.eulerAngles.y, 0.01f);
	}

	[Fact]
	public void SceneryTurnsOrbitsScrollsAndExpires() {
		RotatorScript spinner = Make<RotatorScript>();
		spinner.Speed = 90;
		RotatorScript offCentre = Make<RotatorScript>();
		offCentre.Speed = 90;
		offCentre.BoundsCenterMode = true;
		offCentre.gameObject.AddComponent<Renderer>().localBounds = new Bounds { center = new Vector3(1, 0, 0) };
		RotateAroundScript orbiter = Make<RotateAroundScript>();
		orbiter.RotatePoint = Make<Transform>("Pivot");
		orbiter.Speed = 90;
		orbiter.transform.position = new Vector3(1, 0, 0);
		WaterSimpleScript water = Make<WaterSimpleScript>();
		water.gameObject.AddComponent<Renderer>();
		water.offestValue = new Vector2(0.01f, 0);
		LifetimeDestroyer smoke = Make<LifetimeDestroyer>();
		smoke.LifeTime = 1;
		Steps(50);
		Assert.Equal(90, spinner.transform.eulerAngles.y, 0.01f);
		Assert.Equal(Vector3.zero, spinner.transform.position);
		// The off-centre spinner turns 90 degrees about its bounds centre 1, 0, 0, which carries
		// its origin to 1, 0, 1. The orbiter at 1, 0, 0 turns about the pivot at the origin to 0,
		// 0, -1.
		Assert.Equal(new Vector3(1, 0, 1), offCentre.transform.position);
		Assert.Equal(new Vector3(0, 0, -1), orbiter.transform.position);
		// 0.01 per frame over 50 frames gives 0.5.
		Assert.Equal(0.5f, water.renderer.material.mainTextureOffset.x, 0.001f);
		Assert.True(smoke);
		Steps(2);
		// The smoke with LifeTime 1 lasts the one second and is gone at 1.04 s.
		Assert.False(smoke);
	}

	[Theory]
	[InlineData(38, 36, 20, 19)]
	[InlineData(100, 340, 60, 352)]
	[InlineData(10, 10, 5, 5)]
	public void YawAndPitchAreKeptWithinTheirLimits(float yaw, float keptYaw, float pitch, float keptPitch) {
		DiffAngle head = Make<DiffAngle>();
		head.transform.eulerAngles = new Vector3(0, yaw, 0);
		DiffAngleCam eyes = Make<DiffAngleCam>();
		eyes.transform.eulerAngles = new Vector3(pitch, 0, 0);
		Steps(1);
		Assert.Equal(keptYaw, head.transform.eulerAngles.y, 0.01f);
		Assert.Equal(keptPitch, eyes.transform.eulerAngles.x, 0.01f);
	}

	[Fact]
	public void ArcPreviewFollowsTheTargetAndHides() {
		SplineMove arc = Make<SplineMove>();
		arc.target = Make<Transform>("Target");
		arc.target.position = new Vector3(10, 0, 0);
		arc.SpheresCount = 10;
		arc.displayPreview = true;
		arc.spherePrefab = Prefab("sphere");
		Steps(1);
		// With the target 10 along x, the curve's midpoint is 5, 2.5, 0, its height a quarter of
		// the distance.
		Assert.Equal(new Vector3(5, 2.5f, 0), arc.curve.GetPoint(0.5f));
		arc.ShowPreview();
		Steps(1);
		Assert.Contains(new Vector3(5, 2.5f, 0), GameObject.FindGameObjectsWithTag("sphere").Select(s => s.transform.position));
		arc.target.position = new Vector3(20, 0, 0);
		Steps(1);
		Vector3[] placed = GameObject.FindGameObjectsWithTag("sphere").Select(s => s.transform.position).ToArray();
		Assert.Equal(10, placed.Length);
		// Moving the target to 20 moves the midpoint to 10, 5, 0. The start stays at the origin
		// and there are still 10 spheres.
		Assert.Contains(new Vector3(10, 5, 0), placed);
		Assert.Contains(Vector3.zero, placed);
		arc.HidePreview();
		// Hiding the preview parks every sphere at x -9999.
		Assert.All(GameObject.FindGameObjectsWithTag("sphere"), s => Assert.Equal(-9999, s.transform.position.x));
	}

	[Fact]
	public void RandomPicksComeFromTheSetAndOutOfRangeGivesNull() {
		GameObject[] objects = { new GameObject("A"), new GameObject("B") };
		RandomFactory factory = new RandomFactory { Objects = objects };
		Assert.Equal(objects[1], factory.Get(1));
		// Index 1 returns the second object, while 2 and -1 lie outside the set and return null.
		Assert.Null(factory.Get(2));
		Assert.Null(factory.Get(-1));
		Assert.Contains(factory.GetRandom(), objects);
		Assert.Contains(objects.Rnd(), objects);
		// Rnd works on arrays and on filtered sequences alike.
		Assert.Contains(objects.Where(o => o.name == "B").Rnd(), objects.Skip(1));
	}
}
