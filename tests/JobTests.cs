/*
 * Drives level 1 through Engine.Frame with xUnit and checks positions, active flags, Animator
 * bools and component fields. The constructor resets the static Engine, Input and Time state that
 * all tests share. Hold runs frames with keys held, Become walks to a wardrobe and presses Space,
 * and Get, At and Bool read objects by name. Most expected numbers follow from frame counts at
 * 0.02 s a frame, with triggers met once centres come within half the summed box sizes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

/// <summary>
/// One test for each job of shared/jobs.md, on the example's own level 1, driven frame by frame
/// (0.1 units of walking a frame); then the rules those jobs rest on. The player starts at the
/// origin and the wardrobes stand at x = 5 (human), 10 (dog), 15 (spider), 20 (turtle), 25 (dragon).
/// </summary>
public class JobTests
{
	/// <summary>
	/// A new instance runs for every test, so each starts from a freshly built level 1; deltaTime
	/// is reset because one test raises it to 0.04.
	/// </summary>
	public JobTests()
	{
		Engine.buildLevel = Level.Build;
		Time.deltaTime = 0.02f;
		Engine.LoadLevel(0);
		Engine.Frame(); // lets go of the keys that the test before held
		Engine.LoadLevel(1);
	}

	static void Hold(int frames, params KeyCode[] keys)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame(keys);
	}

	/// <summary>
	/// Searches inactive objects too, unlike GameObject.Find, so the hidden ScentTrail can be read;
	/// First throws when no object has the name.
	/// </summary>
	static GameObject Get(string name) => Engine.objects.First(o => o.name == name);
	static Vector3 At(string name) => Get(name).transform.position;
	static bool Bool(string name, string parameter) => Get(name).GetComponent<Animator>().GetBool(parameter);
	static Polymorph Polymorph => Get("Player").GetComponent<Polymorph>();

	/// <summary>Walks right into the wardrobe at x, stops, and presses Space there.</summary>
	static void Become(int x)
	{
		// x * 10 frames reach x from the origin, e.g. Become(20) takes 200 frames to the turtle
		// wardrobe; the empty frame before Space ends the walk, and the one after releases Space
		// so a later press is new to GetKeyDown.
		Hold(x * 10, D);
		Hold(1);
		Hold(1, Space);
		Hold(1);
	}

	[Fact]
	public void ClickingStartLoadsTheGame()
	{
		Engine.LoadLevel(0);
		Engine.Frame();
		GameObject.Find("Start").SendMessage("OnMouseDown");
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void KeysWalkThePlayerAndReleaseClearsMoving()
	{
		Hold(10, D);
		Hold(20, W);
		Hold(5, A);
		Hold(5, S);
		// 10 D, 20 W, 5 A and 5 S end at x = 1.0 - 0.5 = 0.5 and z = 2.0 - 0.5 = 1.5.
		Assert.Equal(0.5f, At("Player").x, 3);
		Assert.Equal(1.5f, At("Player").z, 3);
		Assert.True(Polymorph.moving);
		Hold(1);
		Assert.False(Polymorph.moving);
	}

	[Fact]
	public void TheShineEmitsOnlyInsideAWardrobe()
	{
		var shine = Get("Shine").GetComponent<ParticleSystem>();
		// x = 5 is inside the human wardrobe; 30 more frames reach x = 8, 3 and 2 units from the
		// wardrobes at 5 and 10, beyond their reach of 1.45.
		Hold(50, D);
		Assert.True(shine.enableEmission);
		Hold(30, D);
		Assert.False(shine.enableEmission);
	}

	[Theory]
	[InlineData(10, "dog", "Dog")]
	[InlineData(15, "spider", "Spider")]
	[InlineData(20, "turtle", "Turtle")]
	[InlineData(25, "dragon", "Dragon")]
	public void SpaceInAWardrobeTakesItsShapeAndHTurnsBack(int x, string state, string shape)
	{
		string[] shapes = { "Human", "Dog", "Spider", "Turtle", "Dragon" };
		Become(x);
		Assert.Equal(state, Polymorph.actualState);
		Assert.Equal(new[] { shape }, shapes.Where(s => Get(s).activeSelf));
		Hold(1, H);
		Assert.Equal("human", Polymorph.actualState);
		Assert.Equal(new[] { "Human" }, shapes.Where(s => Get(s).activeSelf));
	}

	[Fact]
	public void SpaceAndHOutsideEveryWardrobeChangeNothing()
	{
		// x = 1 is 4 units short of the nearest wardrobe, so Space is ignored; Become(9) then
		// covers the other 9 units to the dog's at 10.
		Hold(10, D);
		Hold(1, Space);
		Assert.Equal("human", Polymorph.actualState);
		Become(9);
		Assert.Equal("dog", Polymorph.actualState);
		Hold(20, W);
		Hold(1, H);
		Assert.Equal("dog", Polymorph.actualState);
		Assert.True(Get("Dog").activeSelf);
	}

	[Fact]
	public void TheActiveShapeAnimatesMirrorsAndOnlyTheDragonResistsFire()
	{
		Hold(10, D);
		Assert.True(Bool("Human", "human_walking_horizontal"));
		Assert.Equal(-1, Get("Human").transform.localScale.x);
		Assert.False(Get("Human").GetComponent<Player>().fireResistance);
		Become(24);
		Assert.False(Bool("Human", "human_walking_horizontal"));
		Hold(5, W);
		Assert.True(Bool("Dragon", "dragon_walking_vertical_up"));
		Assert.False(Bool("Dragon", "dragon_walking_horizontal"));
		Assert.True(Get("Dragon").GetComponent<Player>().fireResistance);
		Hold(1, A);
		Assert.False(Bool("Dragon", "dragon_walking_vertical_up"));
		Assert.Equal(1, Get("Dragon").transform.localScale.x);
		Hold(1, D);
		Assert.Equal(-1, Get("Dragon").transform.localScale.x);
	}

	[Fact]
	public void TheTurtleHidesOnlyStandingStillAndCanKillSnuggle()
	{
		Become(20);
		// 86 frames end at z = -8.6; triggers run before Update, so the next frame's check sees a
		// gap of 1.4 to the trigger at z = -10, under the reach of 1.45.
		Hold(86, S);
		Hold(1, S, Space); // enters the clock's trigger_reloj in this frame
		Assert.True(Bool("MrSnuggle", "kill_snuggle"));
		Hold(1);
		Hold(1, Space);
		Assert.True(Polymorph.hide);
		Assert.True(Bool("Turtle", "turtle_hide"));
		float z = At("Player").z;
		Hold(10, S);
		Assert.Equal(z, At("Player").z);
		Hold(1);
		Hold(1, Space);
		Assert.False(Polymorph.hide);
		Hold(5, S);
		Hold(1, S, Space);
		Assert.False(Polymorph.hide);
		Hold(1);
		// A fresh level, to enter the trigger with Space already down: 80 frames end at z = -8.0,
		// and the seventh S frame is the first whose trigger check sees z = -8.6.
		Engine.LoadLevel(1);
		Become(20);
		Hold(80, S);
		Hold(7, S, Space); // enters the clock's trigger with Space held down
		Assert.True(Bool("MrSnuggle", "kill_snuggle"));
		Assert.True(Polymorph.hide);
	}

	[Fact]
	public void TheDogShowsAndHidesTheScent()
	{
		Become(10);
		Hold(100, W);
		Hold(50, A);
		Hold(1);
		Hold(1, Space);
		Assert.True(Get("ScentTrail").activeSelf);
		Hold(1);
		Hold(1, Space);
		Assert.False(Get("ScentTrail").activeSelf);
		Time.deltaTime = 0.04f; // two physics steps a frame: the press still counts once
		Hold(1);
		Hold(1, Space);
		Assert.True(Get("ScentTrail").activeSelf);
	}

	[Fact]
	public void OnlyADogFollowsTheScentOrDigs()
	{
		Hold(100, W);
		Hold(50, D);
		Hold(1, Space);
		Assert.False(Get("ScentTrail").activeSelf);
		Hold(50, D);
		Hold(1, Space);
		Assert.Equal(10, At("Player").z, 3);
	}

	[Fact]
	public void TheDogDigsToTheExit()
	{
		Become(10);
		Hold(100, W);
		Hold(1);
		Hold(1, Space);
		Assert.Equal(At("DigExit"), At("Player"));
	}

	[Fact]
	public void TheDogPullsWhileSpaceIsHeld()
	{
		Become(10);
		Hold(100, W);
		Hold(50, D);
		Hold(1);
		Hold(1, Space);
		Assert.Equal("Player", Get("Pull").transform.parent.name);
		Hold(20, Space, D);
		Hold(1);
		Assert.Null(Get("Pull").transform.parent);
		Hold(20, D);
		Assert.Equal(17, At("Pull").x, 3);
	}

	[Fact]
	public void TheSpiderClimbsPointByPointHalfASecondApart()
	{
		Become(15);
		Hold(100, W);
		Hold(50, D);
		Hold(1);
		Hold(1, Space);
		Assert.Equal(At("ClimbPoint1"), At("Player"));
		// 24 frames are 0.48 s, still on the first point; the 25th makes 0.5 s.
		Hold(24);
		Assert.Equal(At("ClimbPoint1"), At("Player"));
		Hold(1);
		Assert.Equal(At("ClimbPoint2"), At("Player"));
		Hold(25);
		Assert.Equal(At("ClimbPoint3"), At("Player"));
	}

	[Fact]
	public void TheTurtlePushesUntilItLeaves()
	{
		var crate = Get("Crate").GetComponent<Rigidbody>();
		Become(20);
		Hold(100, W);
		Hold(50, D);
		Hold(1, D, Space);
		Assert.False(crate.isKinematic);
		Hold(30, D);
		Assert.True(crate.isKinematic);
	}

	[Fact]
	public void TheFireWallReloadsTheLevelExceptForTheDragon()
	{
		// The human reaches the wall at x = 35 within 345 frames and is expected back near the
		// origin after the reload; the dragon, walking 150 frames from x = 25, ends at 40.
		Hold(345, D);
		Assert.InRange(At("Player").x, 0, 1);
		Become(25);
		Hold(150, D);
		Assert.True(At("Player").x > 36);
	}

	[Fact]
	public void TheBullyChasesAndBacksAwayFromAHiddenTurtle()
	{
		Hold(160, A);
		Assert.True(At("Bully").x > -30);
		Engine.LoadLevel(1);
		Become(20);
		Hold(370, A);
		Hold(30);
		Hold(1, Space);
		float hidden = Vector3.Distance(At("Bully"), At("Player"));
		Hold(30);
		Assert.True(Vector3.Distance(At("Bully"), At("Player")) > hidden);
	}

	[Fact]
	public void TheLadyFleesOnlyASpider()
	{
		Hold(150, D);
		Hold(90, S);
		Assert.Equal(-13, At("Lady").z);
		Hold(90, W);
		Hold(1);
		Hold(1, Space);
		Hold(90, S);
		Assert.True(At("Lady").z < -13.1f);
	}

	[Theory]
	[InlineData(0, "LadyLeft", "lady_scary_horizontal_movement")]
	[InlineData(10, "LadyRight", "lady_scary_horizontal_movement")]
	[InlineData(20, "LadyDown", "lady_vertical_scared_movement_down")]
	[InlineData(30, "LadyUp", "lady_vertical_scared_movement_up")]
	public void AScaredLadyMovesAndCalmsASecondAfterThePlayerLeaves(int x, string lady, string scared)
	{
		Hold(x * 10, D);
		// 200 frames reach z = -20, the centre of the scare area; 30 frames of W end at z = -17, 3
		// from it and past the reach (0.9 + 4) / 2 = 2.45, which is crossed after about 25 of
		// them.
		Hold(200, S);
		Assert.True(Bool(lady, scared));
		Assert.NotEqual(new Vector3(x, 0, -23), At(lady));
		Hold(30, W);
		Assert.True(Bool(lady, scared));
		Hold(50);
		Assert.False(Bool(lady, scared));
	}

	[Theory]
	[InlineData(0, "LadyLeft", 1)]
	[InlineData(0, "LadyLeft", -1)]
	[InlineData(10, "LadyRight", 1)]
	[InlineData(10, "LadyRight", -1)]
	public void AHorizontallyScaredLadyMovesAwayFromThePlayer(int x, string lady, int side)
	{
		Hold(x * 10 + side * 10, D);
		// Negative frame counts run nothing, so Math.Max leaves exactly one of the two walks: for
		// x = 0 and side -1 it is 10 frames of A, to x = -1.
		Hold(Math.Max(0, -(x * 10 + side * 10)), A);
		Hold(200, S);
		Assert.Equal(-side, Math.Sign(At(lady).x - x));
	}

	[Fact]
	public void AWallBetweenCameraAndPlayerFades()
	{
		var wall = Get("Wall").GetComponent<Renderer>().material;
		Engine.Frame();
		// One frame at the origin puts the wall between camera and player; 50 frames of D to x = 5
		// clear its x range of -2 to 2.
		Assert.Equal(0.3f, wall.color.a);
		Hold(50, D);
		Assert.Equal(1f, wall.color.a);
	}

	[Fact]
	public void TheClockRunsFastAndSparklesWhileThePlayerIsInIt()
	{
		Hold(200, D);
		Hold(100, S);
		Assert.True(Get("Clock").GetComponent<ParticleSystem>().enableEmission);
		Assert.True(Bool("Clock", "fast_time"));
		Hold(30, S);
		Assert.False(Get("Clock").GetComponent<ParticleSystem>().enableEmission);
		Assert.False(Bool("Clock", "fast_time"));
	}
}
