/*
 * Makes a mob face and chase the object named Player and hurt it at close range. Start caches both
 * transforms, and Update walks the mob toward the Player when it is 2 to 20 units away and calls
 * HurtPlayer when it is closer than 2. HurtPlayer shares PlayerHealth through SingletonGameState
 * and removes at most one point per second. At zero health it autosaves the terrain and loads the
 * GameOver level.
 */
using System;



public class MobAI: UnityEngine.MonoBehaviour {
	UnityEngine.Transform target;
	UnityEngine.Transform myTransform;
	public UnityEngine.Transform Sparks;
	public UnityEngine.AudioClip HitSound;
	private UnityEngine.Vector3 wayPoint;
	private float moveSpeed = 1f;
	private System.Random mobRandom = new System.Random();
	public float Health = 5f;
	private float smoothTime = 1f;
	
	public MobAI() {
	}

	private void  Start() {
		this.myTransform = base.transform;
		this.target = UnityEngine.GameObject.Find("Player").transform;
		this.GetNewWayPoint();
	}

	private void  GetNewWayPoint() {
		int sign = this.mobRandom.Next(0, 2) != 0 ? -1 : 1;
		// Next(5, 10) yields 5 to 9, so with sign -1 and a draw of 7 the waypoint sits 7 units
		// back on both x and z.
		int offset = this.mobRandom.Next(5, 10) * sign;
		this.wayPoint = new UnityEngine.Vector3(this.myTransform.localPosition.x + offset, this.myTransform.localPosition.y, this.myTransform.localPosition.z + offset);
	}

	private void  Update() {
		UnityEngine.Vector3 lookPoint = new UnityEngine.Vector3(this.target.localPosition.x, this.myTransform.localPosition.y, this.target.localPosition.z);
		this.myTransform.LookAt(lookPoint);
		float distance = UnityEngine.Vector3.Distance(this.target.transform.position, this.myTransform.position);
		// At exactly 2 units neither branch runs, so the mob neither moves nor attacks that frame.
		if (distance < 20 && distance > 2) {
			UnityEngine.Vector3 direction = this.target.transform.position - this.myTransform.position;
			direction.Normalize();
			float step = this.moveSpeed * UnityEngine.Time.deltaTime;
			this.myTransform.localPosition = this.myTransform.localPosition + direction * step;
			UnityEngine.RaycastHit hit;
			// An obstacle within 1 unit ahead triggers an upward push through the Rigidbody on
			// every frame it stays there.
			if (UnityEngine.Physics.Raycast(this.myTransform.localPosition, this.myTransform.TransformDirection(UnityEngine.Vector3.forward), out hit, 1f)) {
				this.rigidbody.AddForce(UnityEngine.Vector3.up * 50f);
			}
		} else if (distance < 2) {
			this.HurtPlayer();
		}
		// A mob below y = -1000 respawns 10 units above the Player, 5 to 9 units off on x and z by
		// the same signed amount.
		if (this.myTransform.localPosition.y < -1000) {
			UnityEngine.Vector3 playerPosition = UnityEngine.GameObject.Find("Player").transform.localPosition;
			int sign = this.mobRandom.Next(0, 2) != 0 ? -1 : 1;
			int offset = this.mobRandom.Next(5, 10) * sign;
			this.myTransform.localPosition = new UnityEngine.Vector3(playerPosition.x + offset, playerPosition.y + 10f, playerPosition.z + offset);
		}
	}

	private void  SlamBack() {
		UnityEngine.Vector3 push = this.myTransform.InverseTransformDirection(this.target.transform.position - this.myTransform.position) * -3f;
		float startTime = UnityEngine.Time.time;
		((UnityEngine.CharacterController)this.target.GetComponent(typeof(UnityEngine.CharacterController))).Move(-push * (startTime + this.smoothTime - UnityEngine.Time.time) / this.smoothTime * UnityEngine.Time.deltaTime);
	}

	private void  KnockBackSelf() {
		this.rigidbody.AddForce(UnityEngine.Vector3.up * 150f);
		this.rigidbody.AddForce(UnityEngine.Vector3.back * 150f);
	}
	
	private System.DateTime lastHit = System.DateTime.Now;

	private void  HurtPlayer() {
		System.DateTime now = System.DateTime.Now;
		// lastHit starts when the mob is created, so no hurt lands in its first second.
		if ((now - this.lastHit).TotalSeconds > 1) {
			if (SingletonGameState.Instance.PlayerHealth > 0) {
				SingletonGameState.Instance.PlayerHealth--;
			}
			this.lastHit = System.DateTime.Now;
			SingletonGameState.Instance.PlayHitSound();
		}
		// This check sits outside the cooldown, so reaching zero health ends the game on this very
		// call.
		if (SingletonGameState.Instance.PlayerHealth <= 0) {
			TerrainBrain terrain = (TerrainBrain)UnityEngine.GameObject.Find("TerrainManager").GetComponent(typeof(TerrainBrain));
			terrain.Save("autosave");
			UnityEngine.Application.LoadLevel("GameOver");
		}
	}

	/// <summary>
	/// Every hit knocks back, spawns sparks and plays the sound, including the fatal one: the sound
	/// plays at the mob's position, so destroying the mob does not cut it off. This needs a
	/// Rigidbody.
	/// </summary>
	public void  TakeDamage(float damage) {
		this.Health -= damage;
		this.KnockBackSelf();
		UnityEngine.Object.Instantiate(this.Sparks, this.myTransform.position, UnityEngine.Quaternion.identity);
		UnityEngine.AudioSource.PlayClipAtPoint(this.HitSound, this.myTransform.position);
		// Health 5 and damage 2 leave 3, then 1, and the third hit reaches -1 and destroys the
		// mob.
		if (this.Health <= 0) {
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
