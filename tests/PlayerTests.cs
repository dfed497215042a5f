/*
 * Exercises the player's gun, missiles and movement. Gun builds a missile prefab and a player
 * whose gun sits at x = 1, Enemy places rigid bodies on the Enemy layer, and Player builds a
 * moving body driven by CharacterControlScript. CharacterControlScript keeps facingRight and
 * playerOnPlatform in static fields, so the helpers set them before each test relies on them.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
	static CharacterShoot Gun()
	{
		GameObject missile = Host.Prefab("Missile");
		missile.AddComponent<BoxCollider2D>();
		var missileScript = missile.AddComponent<Missile>();
		// Radius 2 decides which enemies a hit reaches, and the explosion prefab is what appears
		// as Explosion(Clone) after impact.
		missileScript.missileRadius = 2;
		missileScript.missileForce = new Vector3(100, 50, 0);
		missileScript.expTypeMissile = Host.Prefab("Explosion");

		var player = new GameObject("BlockTwoLeg") { tag = "Player" };
		CharacterShoot gun = Live<CharacterShoot>("Gun", parent: player);
		gun.transform.position = new Vector3(1, 0, 0);
		gun.missile = missile.AddComponent<Rigidbody2D>();
		CharacterControlScript.facingRight = true;
		return gun;
	}

	/// <summary>
	/// Presses Fire1 for one step and returns the copy the gun made, found through Unity's Clone
	/// suffix.
	/// </summary>
	static Missile Fire()
	{
		Input.PressButton("Fire1");
		Host.Step(0.05f);
		return GameObject.Find("Missile(Clone)").GetComponent<Missile>();
	}

	static Rigidbody2D Enemy(string name, string tag, float x)
	{
		var enemy = Live<Rigidbody2D>(name, tag);
		enemy.gameObject.layer = LayerMask.NameToLayer("Enemy");
		enemy.gameObject.AddComponent<BoxCollider2D>();
		enemy.transform.position = new Vector3(x, 0, 0);
		// Enemies start with fixedAngle on, so a test can tell a hit enemy, which has it turned
		// off, from an untouched one.
		enemy.fixedAngle = true;
		return enemy;
	}

	[Fact]
	public void AFiredMissilePushesAndRemovesTaggedEnemiesInItsRadius()
	{
		// The spear guard at x = 4 is hit directly. The shield guard at 4.5 lies within radius 2
		// but is Untagged, and the axe guard at 20 is out of range, so both remain.
		Host.OpenLevel("Level_4");
		Gun();
		Rigidbody2D spear = Enemy("SpearGuard", "Spear", 4), shield = Enemy("ShieldGuard", "Untagged", 4.5f), far = Enemy("AxeGuard", "Axe", 20);
		Missile missile = Fire();
		Assert.Equal(new Vector3(1, 0, 0), missile.transform.position);
		// At 20 units per second from x = 1, 0.15 seconds brings the missile to 1 + 20 × 0.15 = 4,
		// where the spear guard stands.
		Assert.Equal(20, missile.GetComponent<Rigidbody2D>().velocity.x);
		Run(0.15f);
		Assert.Equal(4, missile.transform.position.x, 3);

		Touch(missile, spear.GetComponent<Collider2D>());
		Assert.False(spear.fixedAngle);
		Assert.True(spear.velocity.x > 0);
		// The missile is gone one step after the hit and its explosion has appeared. Within 0.25
		// seconds both the explosion and the hit guard are gone.
		Host.Step(0.05f);
		Assert.Null(GameObject.Find("Missile(Clone)"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Run(0.25f);
		Assert.Null(GameObject.Find("SpearGuard"));
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		Assert.NotNull(GameObject.Find("ShieldGuard"));
		Assert.NotNull(GameObject.Find("AxeGuard"));
		Assert.True(far.fixedAngle && shield.fixedAngle);

		// Facing left reverses the launch speed to -20.
		CharacterControlScript.facingRight = false;
		Assert.Equal(-20, Fire().GetComponent<Rigidbody2D>().velocity.x);
	}

	[Fact]
	public void TheThirdMissileOnTheWazeerStartsItsDeath()
	{
		StoryTests.Ending();
		Transform camera = GameObject.Find("MainCamera").transform;
		// The camera starts at 18 so that the shift on the Wazeer's death, from 18 to 36, can be
		// measured.
		camera.position = new Vector3(18, 0, -10);
		Gun();
		Rigidbody2D wazeer = Enemy("Wazeer", "Wazeer", 2);
		// Each of the first two hits adds one to WazeerDeathCount and leaves the Wazeer and the
		// camera alone. The third hit removes the Wazeer, moves the camera by 18 and resets the
		// count to 0.
		for (int hit = 1; hit <= 2; hit++)
		{
			Touch(Fire(), wazeer.GetComponent<Collider2D>());
			Host.Step(0.05f);
			Assert.Equal(hit, PlayerPrefs.GetFloat("WazeerDeathCount"));
		}
		Assert.NotNull(GameObject.Find("Wazeer"));
		Assert.Equal(18, camera.position.x);
		Touch(Fire(), wazeer.GetComponent<Collider2D>());
		Host.Step(0.05f);
		Assert.Null(GameObject.Find("Wazeer"));
		Assert.Equal(36, camera.position.x);
		Assert.Equal(0, PlayerPrefs.GetFloat("WazeerDeathCount"));
	}

	static CharacterControlScript Player(float maxSpeed)
	{
		var player = Live<Rigidbody2D>("BlockTwoLeg", "Player");
		player.gameObject.AddComponent<BoxCollider2D>();
		var control = player.gameObject.AddComponent<CharacterControlScript>();
		control.maxSpeed = maxSpeed;
		CharacterControlScript.facingRight = true;
		CharacterControlScript.playerOnPlatform = false;
		return control;
	}

	[Fact]
	public void ThePlayerMovesByInputTimesMaxSpeedFacesItsWayAndStopsAtMaxSpeedZero()
	{
		CharacterControlScript player = Player(4);
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		// Full input times maxSpeed 4 gives a velocity of 4. The position after two steps, 0.2,
		// equals 4 × 0.05, which is one step of motion.
		Input.SetAxis("Horizontal", 1);
		Host.Step(0.05f);
		Assert.Equal(4, body.velocity.x);
		Input.SetAxis("Horizontal", 1);
		Host.Step(0.05f);
		Assert.Equal(0.2f, player.transform.position.x, 4);
		Assert.Equal(1, player.transform.localScale.x);

		// Half input to the left gives -0.5 × 4 = -2 and flips the scale to -1.
		Input.SetAxis("Horizontal", -0.5f);
		Host.Step(0.05f);
		Assert.Equal(-2, body.velocity.x);
		Assert.Equal(-1, player.transform.localScale.x);
		Assert.False(CharacterControlScript.facingRight);

		// With maxSpeed 0, any input gives zero velocity.
		player.maxSpeed = 0;
		Input.SetAxis("Horizontal", -1);
		Host.Step(0.05f);
		Assert.Equal(0, body.velocity.x);
	}

	[Fact]
	public void ThePlayerRidesAMovingPlatformWhileOnItAndAfterAPause()
	{
		PauseMenu pause = DeathTests.Pause();
		CharacterControlScript player = Player(4);
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		var platform = Live<Rigidbody2D>("Platform");
		platform.velocity = new Vector2(3, 0);
		PlayerStay stay = platform.gameObject.AddComponent<PlayerStay>();
		DontTouchPlatform edge = Live<DontTouchPlatform>("PlatformEdge");

		// While the player is on the platform, its velocity follows PlayerStay.currVel.
		Touch(stay, player.GetComponent<Collider2D>());
		Assert.True(CharacterControlScript.playerOnPlatform);
		Run(0.15f);
		Assert.True(PlayerStay.currVel.x > 0);
		Assert.Equal(PlayerStay.currVel.x, body.velocity.x, 4);

		// The position must stay finite across the pause and resume, and the platform ride then
		// continues.
		pause.PauseMenuCanvas();
		Run(0.2f);
		pause.Resume();
		Run(0.05f);
		Assert.True(float.IsFinite(player.transform.position.x));
		Run(0.15f);
		Assert.True(float.IsFinite(player.transform.position.x));
		Assert.True(PlayerStay.currVel.x > 0);
		Assert.Equal(PlayerStay.currVel.x, body.velocity.x, 4);

		// Leaving the trigger clears the flag, and one step later the player has stopped.
		Host.TriggerExit(stay.gameObject, player.GetComponent<Collider2D>());
		Assert.False(CharacterControlScript.playerOnPlatform);
		Host.Step(0.05f);
		Assert.Equal(0, body.velocity.x);

		// Touching the edge clears the flag even while the player is touching the platform.
		Touch(stay, player.GetComponent<Collider2D>());
		Touch(edge, player.GetComponent<Collider2D>());
		Assert.False(CharacterControlScript.playerOnPlatform);
	}
}
