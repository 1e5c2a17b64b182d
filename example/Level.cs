/*
 * Builds each level's objects when Engine.LoadLevel, having cleared Engine.objects, calls it
 * through Engine.buildLevel; each new GameObject joins that list. Index 0 gets only the start
 * object, and any other index gets the game level: a player with five shape children, wardrobes,
 * mechanic areas, a fire wall, the people, scare areas, a camera with a wall, and a clock. All
 * fields are wired here, before any Engine.Frame runs Awake and Start.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays out the levels in code, as Unity would load them from the scenes: level 0 is the menu,
/// level 1 the game, with one wired object for each script and each inspector field they read.
/// </summary>
public static class Level
{
	public static void Build(int index)
	{
		// Any index other than 0, not just 1, builds the game level.
		if (index == 0)
		{
			var start = new GameObject("Start");
			start.AddComponent<iniciar_juego>();
			Box(start, 2, false);
			return;
		}

		var player = Place("Player", 0, 0, 0, "Player");
		var polymorph = player.AddComponent<Polymorph>();
		var movement = player.AddComponent<Movement>();
		// Player, turtle and PlayerTrigger boxes are solid, so they get trigger messages only
		// against trigger boxes; a 0.9 box meets a size-2 trigger while the centres are less than
		// (0.9 + 2) / 2 = 1.45 apart on every axis.
		Box(player, 0.9f, false);
		movement.player = player;
		movement.movementSpeed = 5;
		movement.polymorph = polymorph;
		movement.shine = Place("Shine", 0, 0, 0, parent: player).AddComponent<ParticleSystem>();
		polymorph.human = Shape<Player_Human>("Human", player, polymorph).gameObject;
		polymorph.dog = Shape<Player_Dog>("Dog", player, polymorph).gameObject;
		polymorph.spider = Shape<Player_Spider>("Spider", player, polymorph).gameObject;
		var turtle = Shape<Player_Turtle>("Turtle", player, polymorph);
		Box(turtle.gameObject, 0.9f, false);
		polymorph.turtle = turtle.gameObject;
		polymorph.dragon = Shape<Player_Dragon>("Dragon", player, polymorph).gameObject;
		Box(Place("PlayerTrigger", 0, 0, 0, "playerTrigger", player), 0.9f, false);

		string[] shapes = { "human", "dog", "spider", "turtle", "dragon" };
		// Wardrobes stand at x = 5 + 5i, so i = 3 puts the turtle's at 20; each is a size-2
		// trigger tagged wardrobe_ plus the shape.
		for (int i = 0; i < shapes.Length; i++)
			Box(Place("Wardrobe_" + shapes[i], 5 + 5 * i, 0, 0, "wardrobe_" + shapes[i]), 2, true);

		var scent = Mechanic("Scent", MechanicTrigger.Ability.scent, 5);
		scent.ScentObject = Place("ScentTrail", 5, 0, 13);
		// The trail starts inactive; a later SetActive(true) runs Awake for its scripts at once.
		scent.ScentObject.SetActive(false);
		Mechanic("Dig", MechanicTrigger.Ability.dig, 10).TeleportTo = Place("DigExit", 10, 0, 20).transform;
		Mechanic("Pull", MechanicTrigger.Ability.pull, 15);
		Mechanic("Climb", MechanicTrigger.Ability.climb, 20).ClimbPoints = new[]
		{
			Place("ClimbPoint1", 20, 2, 11).transform,
			Place("ClimbPoint2", 20, 2, 13).transform,
			Place("ClimbPoint3", 20, 0, 14).transform,
		};
		var crate = Place("Crate", 25, 0, 12).AddComponent<Rigidbody>();
		crate.isKinematic = true;
		Mechanic("Push", MechanicTrigger.Ability.push, 25).datRigid = crate;
		Mechanic("Time", MechanicTrigger.Ability.time, 30);

		var fire = Place("FireWall", 35, 0, 0);
		// Box makes a unit cube first; the returned collider is then stretched to 1 by 4 by 4.
		Box(fire, 1, true).size = new Vector3(1, 4, 4);
		fire.AddComponent<fireWall>().polymorph = polymorph;

		var bully = Place("Bully", -30, 0, 0).AddComponent<Bullies>();
		bully.bully = bully.gameObject;
		bully.player = polymorph;
		bully.playerTransform = player.transform;
		bully.controller = bully.gameObject.AddComponent<CharacterController>();
		bully.movementSpeed = 1;

		var lady = Place("Lady", 15, 0, -13).AddComponent<ladies>();
		lady.playerTransform = player.transform;
		lady.controller = lady.gameObject.AddComponent<CharacterController>();
		lady.movementSpeed = 2;
		lady.player = polymorph;

		// Each scare area is a size-4 trigger at z = -20, paired with a lady three units further
		// back at z = -23.
		Scare("ScareLeft", 0).AddComponent<ladies_scare_horizontal_left_collider>().lady = ScaredLady("LadyLeft", 0);
		Scare("ScareRight", 10).AddComponent<ladies_scare_horizontal_right_collider>().lady = ScaredLady("LadyRight", 10);
		Scare("ScareDown", 20).AddComponent<ladies_scare_vertical_down_movement>().lady = ScaredLady("LadyDown", 20);
		Scare("ScareUp", 30).AddComponent<lady_vertical_scared_movement_up>().lady = ScaredLady("LadyUp", 30);

		Place("Camera", 0, 10, -30).AddComponent<FadeWalls>().hiddenObjects = new List<Transform>();
		var wall = Place("Wall", 0, 5, -15);
		// Layer 8 is the bit 1 << 8 = 256 that a Physics.RaycastAll mask must hold; the box spans
		// x from -2 to 2 between the camera at z = -30 and the player.
		wall.layer = 8;
		Box(wall, 1, false).size = new Vector3(4, 12, 1);
		wall.AddComponent<Renderer>();

		var clock = Place("Clock", 20, 0, -12);
		clock.AddComponent<Animator>();
		var clockTrigger = Place("ClockTrigger", 20, 0, -10, "trigger_reloj");
		Box(clockTrigger, 2, true);
		clockTrigger.AddComponent<reloj_trigger>().clockAnimator = clock;
		clockTrigger.AddComponent<reloj_particulas>().particulasReloj = clock.AddComponent<ParticleSystem>();
		turtle.MrSnuggle = Place("MrSnuggle", 22, 0, -12).AddComponent<Animator>();
	}

	/// <summary>
	/// The position is set before the parent, and the parent setter keeps the world position, so x,
	/// y and z are world coordinates even for a child: Shine at 0 under the player at 0 gets local
	/// 0.
	/// </summary>
	static GameObject Place(string name, float x, float y, float z, string tag = "Untagged", GameObject parent = null)
	{
		var placed = new GameObject(name) { tag = tag };
		placed.transform.position = new Vector3(x, y, z);
		if (parent != null)
			placed.transform.parent = parent.transform;
		return placed;
	}

	static BoxCollider Box(GameObject owner, float size, bool trigger)
	{
		var box = owner.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Every shape starts at the player's position as its child, with an Animator and the script's
	/// character and polymorph set.
	/// </summary>
	static T Shape<T>(string name, GameObject player, Polymorph polymorph) where T : Player, new()
	{
		var shape = Place(name, 0, 0, 0, parent: player);
		shape.AddComponent<Animator>();
		var script = shape.AddComponent<T>();
		script.character = shape;
		script.polymorph = polymorph;
		return script;
	}

	static MechanicTrigger Mechanic(string name, MechanicTrigger.Ability ability, float x)
	{
		var area = Place(name, x, 0, 10);
		Box(area, 2, true);
		var mechanic = area.AddComponent<MechanicTrigger>();
		mechanic.ActualMechanic = ability;
		return mechanic;
	}

	static GameObject Scare(string name, float x)
	{
		var area = Place(name, x, 0, -20);
		Box(area, 4, true);
		return area;
	}

	/// <summary>
	/// The ladies have an Animator but no collider, so no trigger messages reach them.
	/// </summary>
	static GameObject ScaredLady(string name, float x)
	{
		var lady = Place(name, x, 0, -23);
		lady.AddComponent<Animator>();
		return lady;
	}
}
