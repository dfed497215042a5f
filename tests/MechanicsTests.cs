/*
 * Tests the moving parts of a level: the death wall with its start trigger, end gate and return
 * edge, the gate and its camera, a walking and a shooting enemy, path following, the tutorial
 * panel and a particle sorting layer. Objects are placed at known points. Motion is checked by
 * stepping time and comparing positions with speed times elapsed time. StepUntil steps frame by
 * frame until a condition holds and asserts it afterwards, so a condition that never comes true
 * fails the test instead of looping.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MechanicsTests : EngineTest
{
	static Transform Point(string name, float x, float y)
	{
		var point = new GameObject(name);
		point.transform.position = new Vector3(x, y, 0);
		return point.transform;
	}

	/// <summary>
	/// 1000 frames of 0.05 s cap the wait at 50 s of game time.
	/// </summary>
	static void StepUntil(Func<bool> done)
	{
		for (int frame = 0; frame < 1000 && !done(); frame++)
			Host.Step(0.05f);
		Assert.True(done());
	}

	/// <summary>
	/// Wakes the end gate, then the wall, then the start trigger that references both. The wall
	/// runs from (0, 0) to (10, 0), and its start gate begins at the open point, y 5, with the
	/// close point at y 0.
	/// </summary>
	static DeathWallStart DeathWall()
	{
		var endGate = Make("EndGate").AddComponent<DeathWallEndGate>();
		endGate.gameObject.AddComponent<BoxCollider2D>();
		endGate.deathGateOpen = new GameObject("EndGateOpen");
		endGate.deathGateClose = new GameObject("EndGateClose");
		Wake(endGate);

		var wall = Make("DeathWall").AddComponent<DeathWallMoveScript>();
		wall.start = Point("WallStart", 0, 0);
		wall.end = Point("WallEnd", 10, 0);
		wall.deathStartGate = new GameObject("StartGate");
		wall.deathStartGate.transform.position = new Vector3(0, 5, 0);
		wall.startGateOpen = Point("StartGateOpen", 0, 5);
		wall.startGateClose = Point("StartGateClose", 0, 0);
		var edge = Live<DeathWallReturn>("WallEdge", parent: wall.gameObject);
		edge.start = wall.start;
		edge.end = wall.end;
		Wake(wall);

		var trigger = Make("DeathWallStart").AddComponent<DeathWallStart>();
		trigger.deathWallBody = wall.gameObject;
		trigger.deathWallSpeed = 5;
		trigger.waitStart = 1;
		trigger.deathGateEnd = endGate;
		return Wake(trigger);
	}

	[Fact]
	public void TheDeathWallStartsAfterItsWaitRunsToTheEndAndComesBack()
	{
		DeathWallStart trigger = DeathWall();
		DeathWallMoveScript wall = trigger.deathWallBody.GetComponent<DeathWallMoveScript>();
		// One frame in, the end gate is closed, and touching the start trigger opens it.
		Host.Step(0.05f);
		Assert.True(trigger.deathGateEnd.deathGateClose.activeSelf);
		Touch(trigger, Player());
		Assert.False(trigger.deathGateEnd.deathGateClose.activeSelf);
		// With waitStart 1 the wall is still at x 0 at 0.9 s. By 1.2 s it moves at speed 5 and its
		// start gate is already lowering.
		Run(0.9f);
		Assert.Equal(0, wall.transform.position.x);
		Run(0.3f);
		Assert.Equal(5, wall.speed);
		Assert.True(wall.transform.position.x > 0);
		Assert.True(wall.deathStartGate.transform.position.y < 5);
		float x = wall.transform.position.x;
		// Speed 5 over 0.5 s should add 2.5 to x, to three decimals.
		Host.Run(0.5f, 1 / 30f);
		Assert.Equal(x + 2.5f, wall.transform.position.x, 3);

		// At the end the speed doubles to 10 and x reads 9.75. Back at the start the speed is 0,
		// and 2.6 s later the wall is still at x 0 with the start gate back at y 5.
		StepUntil(() => wall.isEnd);
		Assert.Equal(10, wall.speed);
		Assert.Equal(9.75f, wall.transform.position.x, 3);
		StepUntil(() => wall.transform.position == wall.start.position);
		Assert.Equal(0, wall.speed);
		Run(2.6f);
		Assert.Equal(0, wall.transform.position.x);
		Assert.Equal(5, wall.deathStartGate.transform.position.y);
	}

	[Fact]
	public void TouchingThePlayerPullsTheWallBackAndStopsIt()
	{
		DeathWallStart trigger = DeathWall();
		DeathWallMoveScript wall = trigger.deathWallBody.GetComponent<DeathWallMoveScript>();
		wall.speed = 5;
		Run(1.5f);
		float reached = wall.transform.position.x;
		// The player on the return edge pulls the wall back 0.5 within one frame. The wall then
		// returns to x 0 and stays stopped.
		Touch(wall.GetComponentInChildren<DeathWallReturn>(), Player());
		Host.Step(0.05f);
		Assert.Equal(reached - 0.5f, wall.transform.position.x, 4);
		StepUntil(() => wall.speed == 0);
		Assert.Equal(0, wall.transform.position.x);
		Run(0.5f);
		Assert.Equal(0, wall.transform.position.x);
	}

	[Fact]
	public void TheEndGateClosesOnThePlayerOnceUntilItIsReset()
	{
		DeathWallEndGate gate = DeathWall().deathGateEnd;
		Collider2D player = Player();
		// The first touch closes the gate with an 11-entry vibration pattern. With the closed
		// object turned off, a touch does nothing until CloseGate sets the open object active;
		// after that a touch closes the gate again.
		Touch(gate, player);
		Assert.True(gate.deathGateClose.activeSelf);
		Assert.False(gate.deathGateOpen.activeSelf);
		Assert.Equal(11, VibrationManager.LastPattern.Length);
		gate.deathGateClose.SetActive(false);
		Touch(gate, player);
		Assert.False(gate.deathGateClose.activeSelf);
		gate.CloseGate();
		Assert.True(gate.deathGateOpen.activeSelf);
		Touch(gate, player);
		Assert.True(gate.deathGateClose.activeSelf);
	}

	[Fact]
	public void AGateOpensOnThePlayerAndTheGateCameraFreezesThePlayerForFourSeconds()
	{
		// The gate is expected to switch off, then back on, the player's body, collider, control
		// script and child gun, and the Background-tagged object.
		var player = new GameObject("BlockTwoLeg") { tag = "Player" };
		var body = player.AddComponent<Rigidbody2D>();
		var collider = player.AddComponent<PolygonCollider2D>();
		var control = player.AddComponent<CharacterControlScript>();
		var shoot = Live<CharacterShoot>("Gun", parent: player);
		var background = new GameObject("Background") { tag = "Background" };
		var closedGate = new GameObject("ClosedGate");
		closedGate.transform.position = new Vector3(30, 2, 0);

		// The camera and its frame sprite start disabled. Waking moves the camera over the closed
		// gate at x 30 and to setCameraHeight 5, keeping z at -10.
		var gateCamera = Make("GateCamera").AddComponent<GateCameraScript>();
		gateCamera.transform.position = new Vector3(0, 0, -10);
		gateCamera.closedGate = closedGate;
		gateCamera.setCameraHeight = 5;
		gateCamera.gameObject.AddComponent<Camera>().enabled = false;
		Live<SpriteRenderer>("GateCameraFrame", parent: gateCamera.gameObject).enabled = false;
		Wake(gateCamera);
		Assert.Equal(new Vector3(30, 5, -10), gateCamera.transform.position);

		var gate = Make("Gate").AddComponent<GateScript>();
		gate.gameObject.AddComponent<Animator>();
		gate.gameObject.AddComponent<BoxCollider2D>();
		gate.closedGate = closedGate;
		gate.openedGate = Host.Prefab("OpenedGate");
		gate.gateCamera = gateCamera.gameObject;
		Wake(gate);
		Host.Step(0.05f);

		// One frame after the touch, the Animator has got OpenGate and the closed gate is replaced
		// by an opened clone at (30, 2, 0). The gate's collider is off, the gate camera and frame
		// are on, and the player is frozen kinematic with its parts off.
		Touch(gate, collider);
		Host.Step(0.05f);
		Assert.Equal(new[] { "OpenGate" }, gate.GetComponent<Animator>().triggers);
		Assert.Null(GameObject.Find("ClosedGate"));
		Assert.Equal(new Vector3(30, 2, 0), GameObject.Find("OpenedGate(Clone)").transform.position);
		Assert.False(gate.GetComponent<BoxCollider2D>().enabled);
		Assert.True(gateCamera.GetComponent<Camera>().enabled && gateCamera.GetComponentInChildren<SpriteRenderer>().enabled);
		Assert.False(background.activeSelf);
		Assert.True(body.isKinematic);
		Assert.False(collider.enabled || control.enabled || shoot.enabled);

		// The freeze lasts between 3.9 and 4.1 s. Then the player and background return, and the
		// gate camera and frame are turned off.
		Run(3.9f);
		Assert.True(body.isKinematic);
		Run(0.2f);
		Assert.False(body.isKinematic);
		Assert.True(collider.enabled && control.enabled && shoot.enabled && background.activeSelf);
		Assert.False(gateCamera.GetComponent<Camera>().enabled || gateCamera.GetComponentInChildren<SpriteRenderer>().enabled);
	}

	/// <summary>
	/// A 1 by 4 box centred at (x, 0), with its tag and physics layer set separately so tests can
	/// give one without the other.
	/// </summary>
	static BoxCollider2D Block(string name, string tag, string layer, float x)
	{
		var block = Live<BoxCollider2D>(name, tag);
		block.gameObject.layer = LayerMask.NameToLayer(layer);
		block.transform.position = new Vector3(x, 0, 0);
		block.size = new Vector2(1, 4);
		return block;
	}

	static EnemyMove Enemy(float moveSpeed)
	{
		var enemy = Make("Snail").AddComponent<EnemyMove>();
		enemy.gameObject.AddComponent<Rigidbody2D>();
		enemy.moveSpeed = moveSpeed;
		enemy.flip = 1;
		new GameObject("frontCheck").transform.parent = enemy.transform;
		enemy.transform.Find("frontCheck").localPosition = new Vector3(1, 0, 0);
		return Wake(enemy);
	}

	[Fact]
	public void AnEnemyWalksItsWayAndTurnsOnlyAtAnObstacle()
	{
		// Sign has only the Obstacle tag and Crate only the Obstacle layer. The enemy walks past
		// both and turns only at Wall, which has both.
		Block("Sign", "Obstacle", "Default", 2);
		Block("Crate", "Untagged", "Obstacle", 3);
		Block("Wall", "Obstacle", "Obstacle", 5);
		EnemyMove enemy = Enemy(2);
		Run(1f);
		Assert.Equal(1.9f, enemy.transform.position.x, 3);
		// On turning, localScale.x becomes -1 and the next frame's velocity is -2; after that the
		// enemy keeps walking left.
		StepUntil(() => enemy.flip == -1);
		Assert.Equal(-1, enemy.transform.localScale.x);
		Host.Step(0.05f);
		Assert.Equal(-2, enemy.GetComponent<Rigidbody2D>().velocity.x);
		float turnedAt = enemy.transform.position.x;
		Run(0.5f);
		Assert.True(enemy.transform.position.x < turnedAt);
		Assert.Equal(-1, enemy.flip);
	}

	[Fact]
	public void AnEnemyFiresOneBeamPerSightingTowardsItsFacing()
	{
		// A stationary enemy whose sight runs from its eye to (-6, 0), with the player block at x
		// -3 on that line.
		EnemyMove enemy = Enemy(0);
		var sight = Make("Eye").AddComponent<EnemySight>();
		sight.transform.parent = enemy.transform;
		sight.sightStart = sight.transform;
		sight.sightEnd = Point("SightEnd", -6, 0);
		sight.beam = Host.Prefab("Beam").AddComponent<Rigidbody2D>();
		sight.beamSpeedX = 4;
		sight.beamSpeedY = 1;
		sight.beamWait = 0.5f;
		sight.rotationalTorque = 10;
		Wake(sight);
		BoxCollider2D player = Block("BlockTwoLeg", "Player", "Player", -3);

		// With beamWait 0.5 there is no beam at 0.4 s and one by 0.6 s; with flip 1 it flies at
		// (-4, 1) with positive spin.
		Run(0.4f);
		Assert.Null(GameObject.Find("Beam(Clone)"));
		Run(0.2f);
		Rigidbody2D beam = GameObject.Find("Beam(Clone)").GetComponent<Rigidbody2D>();
		Assert.Equal(-4, beam.velocity.x);
		Assert.Equal(1, beam.velocity.y);
		Assert.True(beam.angularVelocity > 0);
		// With the player still in sight, no new beam comes in the next second: one beam per
		// sighting.
		UnityEngine.Object.DestroyImmediate(beam.gameObject);
		Run(1f);
		Assert.Null(GameObject.Find("Beam(Clone)"));

		// One frame with the player at x -8, off the sight line, ends the sighting, so a new beam
		// fires. With flip -1 its x speed is +4 and its spin negative.
		player.transform.position = new Vector3(-8, 0, 0);
		Host.Step(0.05f);
		player.transform.position = new Vector3(-3, 0, 0);
		enemy.flip = -1;
		Run(0.6f);
		beam = GameObject.Find("Beam(Clone)").GetComponent<Rigidbody2D>();
		Assert.Equal(4, beam.velocity.x);
		Assert.True(beam.angularVelocity < 0);
	}

	static FollowPath Follower(FollowPath.FollowType type, PathDefinition path)
	{
		// Starts at (7, 7, 0), off the path, so the first frame shows whether the follower jumps
		// to P0 or, with no path, stays put.
		var follower = Make("Platform").AddComponent<FollowPath>();
		follower.transform.position = new Vector3(7, 7, 0);
		follower.Type = type;
		follower.speed = 2;
		follower.Path = path;
		return Wake(follower);
	}

	[Fact]
	public void APathIsFollowedBackAndForthWithMoveTowardsOrLerp()
	{
		var path = Make("Path").AddComponent<PathDefinition>();
		path.Points = new[] { Point("P0", 0, 0), Point("P1", 2, 0), Point("P2", 4, 0) };
		Wake(path);
		FollowPath follower = Follower(FollowPath.FollowType.MoveTowards, path);
		// MoveTowards at speed 2 from x 0 gives 1.9 after 0.95 s and 3.9 after another second. The
		// next second goes 0.1 on to P2 at x 4 and 1.9 back, leaving 2.1; Lerp positions are
		// checked only within ranges.
		Host.Step(0.05f);
		Assert.Equal(new Vector3(0, 0, 0), follower.transform.position);
		Run(0.95f);
		Assert.Equal(1.9f, follower.transform.position.x, 3);
		Run(1f);
		Assert.Equal(3.9f, follower.transform.position.x, 3);
		Run(1f);
		Assert.Equal(2.1f, follower.transform.position.x, 3);

		UnityEngine.Object.DestroyImmediate(follower.gameObject);
		follower = Follower(FollowPath.FollowType.Lerp, path);
		Run(1f);
		Assert.InRange(follower.transform.position.x, 1.5f, 1.9f);
		Run(2f);
		Assert.InRange(follower.transform.position.x, 3f, 4f);

		follower = Follower(FollowPath.FollowType.MoveTowards, null);
		Run(1f);
		Assert.Equal(new Vector3(7, 7, 0), follower.transform.position);
	}

	[Fact]
	public void TheTutorialPanelBlocksTheControlsUntilItIsDismissed()
	{
		// The trigger is its own tutorialButtonObject, so dismissing the panel also turns the
		// trigger off.
		var tutorial = Make("TutorialTrigger").AddComponent<TutorialScript>();
		tutorial.tutorialButton = Make("TutorialPanel");
		tutorial.tutorialButtonObject = tutorial.gameObject;
		tutorial.controllerObject = Live<TouchController>("CFController").gameObject;
		tutorial.playerTutorial = Player().gameObject;
		tutorial.turnOnInteractable = Live<Button>("Dismiss");
		tutorial.turnOnInteractable.interactable = false;
		Wake(tutorial);
		TouchController controller = tutorial.controllerObject.GetComponent<TouchController>();

		// Touching shows the panel and hides the player and the controller. The controller is
		// switched on by hand to check that it is forced off again while the panel is up. The
		// Dismiss button becomes interactable between 0.9 and 1.1 s.
		Touch(tutorial, tutorial.playerTutorial.GetComponent<Collider2D>());
		Assert.True(tutorial.tutorialButton.activeSelf);
		Assert.False(controller.enabled || tutorial.playerTutorial.activeSelf);
		controller.enabled = true;
		Run(0.9f);
		Assert.False(controller.enabled || tutorial.turnOnInteractable.interactable);
		Run(0.2f);
		Assert.True(tutorial.turnOnInteractable.interactable);

		tutorial.TurnOffTutorialButton();
		Assert.False(tutorial.tutorialButton.activeSelf || tutorial.gameObject.activeSelf);
		Assert.True(controller.enabled && tutorial.playerTutorial.activeSelf);
	}

	[Fact]
	public void TheParticleRendererGetsItsSortingLayer()
	{
		var effect = Live<ParticleSystem>("Sparks");
		effect.gameObject.AddComponent<Renderer>();
		// Deactivated before the script is added, so particleLayer is set before it wakes. After a
		// frame the renderer carries that sorting layer.
		effect.gameObject.SetActive(false);
		effect.gameObject.AddComponent<ParticleEffectScript>().particleLayer = "Foreground";
		Wake(effect);
		Host.Step(0.05f);
		Assert.Equal("Foreground", effect.GetComponent<Renderer>().sortingLayerName);
	}
}
