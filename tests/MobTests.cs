/*
 * Plays frames against the two mobs that BuildScene places, hostile at (0, 0, 10) and passive at
 * (-8, 0, 0), with the Player at the origin. The tests check where the mobs move, their Rigidbody
 * velocity, the player's health, the printed sounds, the objects made and destroyed, and the
 * levels loaded. Place moves a named object, and an added "Rock" object serves as an obstacle for
 * the raycast.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MobTests : SceneTest {
	private static Transform Place(string name, Vector3 position) {
		Transform transform = GameObject.Find(name).transform;
		transform.position = position;
		return transform;
	}

	[Fact]
	public void HostileMobWalksTowardThePlayerAndHopsAnObstacle() {
		// The rock sits half a unit in front of the mob, on its line to the Player.
		new GameObject("Rock").transform.position = new Vector3(0, 0, 9.5f);
		Play("frame 30");
		// After 30 frames, half a second, the mob is at z 9.5 to one decimal place.
		Assert.Equal(9.5f, GameObject.Find("Mob").transform.position.z, 1);
		Assert.True(Find<Rigidbody>("Mob").velocity.y > 0);
	}

	[Fact]
	public void HostileMobBeyond20UnitsStandsStill() {
		Place("Mob", new Vector3(0, 0, 25));
		Play("frame 30");
		Assert.Equal(25f, GameObject.Find("Mob").transform.position.z);
	}

	[Fact]
	public void HostileMobHurtsAtMostOnceASecondWithTheHitSound() {
		Place("Mob", new Vector3(0, 0, 1.5f));
		// 90 frames are 1.5 s of game time, which leaves room for one hit only when hits are a
		// second apart.
		string[] lines = Play("frame 90");
		Assert.Equal(9, SingletonGameState.Instance.PlayerHealth);
		Assert.Single(lines, "sound PlayerHit");
	}

	[Fact]
	public void AtZeroHealthTheWorldIsAutosavedAndTheGameIsOver() {
		File.Delete("autosave");
		SingletonGameState.Instance.PlayerHealth = 0;
		Place("Mob", new Vector3(0, 0, 1.5f));
		Assert.Contains("level GameOver", Play("frame"));
		Assert.True(File.Exists("autosave"));
	}

	[Fact]
	public void HostileMobBelowTheWorldIsPutBackNearThePlayer() {
		Transform mob = Place("Mob", new Vector3(0, -2000, 30));
		Play("frame");
		// The mob is put back 10 units up, on the diagonal x = z, 5 to 9 units out on each axis.
		Assert.Equal(10f, mob.position.y);
		Assert.Equal(mob.position.x, mob.position.z);
		Assert.InRange(Math.Abs(mob.position.x), 5, 9);
	}

	[Fact]
	public void PassiveMobWalksToAWaypointThenPicksAnother() {
		Place("Mob", new Vector3(0, 0, 100));
		Play("frame");
		Transform mob = GameObject.Find("PassiveMob").transform;
		Vector3 start = mob.position;
		// The first waypoint lies at most 9 units off on x and z: less than 13 seconds away. The mob
		// walks on ground a unit higher than where it picked the waypoint.
		Vector3 reached = start;
		// reached is taken two frames before the end, so the last check shows the mob still moving
		// after about 13 s.
		for (int i = 0; i < 782; i++) {
			if (i == 780) {
				reached = mob.position;
			}
			mob.position = new Vector3(mob.position.x, 1, mob.position.z);
			Play("frame");
		}
		Assert.True(Vector3.Distance(start, reached) > 1);
		Assert.True(Vector3.Distance(reached, mob.position) > 0.03f);
	}

	[Fact]
	public void PassiveMobHopsAnObstacleBehindAndComesBackFromBelowTheWorld() {
		Place("Mob", new Vector3(0, 0, 100));
		Play("frame");
		Transform mob = GameObject.Find("PassiveMob").transform;
		// The rock is half a unit behind the mob along its facing.
		new GameObject("Rock").transform.position = mob.position + mob.TransformDirection(Vector3.back) * 0.5f;
		Play("frame");
		Assert.True(Find<Rigidbody>("PassiveMob").velocity.y > 0);
		mob.position = new Vector3(0, -2000, 0);
		Play("frame");
		Assert.Equal(10f, mob.position.y);
		Assert.InRange(Math.Abs(mob.position.x), 5, 9);
	}

	[Fact]
	public void MobsTakeDamageAndDieAtZeroHealth() {
		Play("frame");
		Find<MobAI>("Mob").TakeDamage(2);
		Find<MobAIPassive>("PassiveMob").TakeDamage(5);
		string[] lines = Play("frame");
		Assert.Equal(-150f, Find<Rigidbody>("Mob").velocity.z);
		Assert.Equal(new[] { "made Sparks(Clone)", "sound MobHit", "made Sparks(Clone)", "sound MobHit", "destroyed PassiveMob" }, lines[..5]);
		Assert.Null(GameObject.Find("PassiveMob"));
	}
}
