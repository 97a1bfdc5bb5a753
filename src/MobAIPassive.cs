/*
 * Makes a mob wander between random waypoints instead of following the Player. Start caches the
 * mob's transform and picks the first waypoint. Each Update walks toward the waypoint at a capped
 * step, faces it, and hops when an obstacle is close ahead or behind. It picks a new waypoint once
 * the mob arrives. TakeDamage knocks the mob back and destroys it when Health reaches zero.
 */
using System;



public class MobAIPassive : UnityEngine.MonoBehaviour {
	UnityEngine.Transform target;
	UnityEngine.Transform myTransform;
	public UnityEngine.Transform Sparks;
	public UnityEngine.AudioClip HitSound;
	private UnityEngine.Vector3 wayPoint;
	private float moveSpeed = 1f;
	private System.Random mobRandom = new System.Random();
	public float Health = 5f;
	private float smoothTime = 1f;
	
	public MobAIPassive() {
	}

	private void  Start() {
		this.myTransform = base.transform;
		this.target = UnityEngine.GameObject.Find("Player").transform;
		this.GetNewWayPoint();
	}

	private void  GetNewWayPoint() {
		int sign = this.mobRandom.Next(0, 2) != 0 ? -1 : 1;
		// With sign 1 and a draw of 6, the waypoint lies 6 units further on both x and z, so it is
		// always diagonal from the mob.
		int offset = this.mobRandom.Next(5, 10) * sign;
		this.wayPoint = new UnityEngine.Vector3(this.myTransform.localPosition.x + offset, this.myTransform.localPosition.y, this.myTransform.localPosition.z + offset);
	}

	private void  Update() {
		// The waypoint takes the mob's own height, which hops and gravity change, so only x and z
		// need to match. Vector3 == compares approximately, so a new waypoint is chosen only once
		// the mob is within a tiny distance of the current one.
		this.wayPoint.y = this.myTransform.localPosition.y;
		if (this.wayPoint == this.myTransform.localPosition) {
			this.GetNewWayPoint();
		}
		UnityEngine.Vector3 direction = this.wayPoint - this.myTransform.position;
		direction.Normalize();
		// Capping the step at the remaining distance stops the mob from overshooting. For example,
		// with 0.3 units left and a step of 1 × 0.5 s, it moves only 0.3 and lands on the
		// waypoint, so the equality check fires next frame.
		float step = System.Math.Min(this.moveSpeed * UnityEngine.Time.deltaTime, UnityEngine.Vector3.Distance(this.wayPoint, this.myTransform.position));
		this.myTransform.localPosition = this.myTransform.localPosition + direction * step;
		UnityEngine.Vector3 lookPoint = new UnityEngine.Vector3(this.wayPoint.x, this.myTransform.localPosition.y, this.wayPoint.z);
		this.myTransform.LookAt(lookPoint);
		UnityEngine.RaycastHit hit;
		// The back ray is cast only when the front ray hits nothing, so a single frame never adds
		// both upward pushes.
		if (UnityEngine.Physics.Raycast(this.myTransform.localPosition, this.myTransform.TransformDirection(UnityEngine.Vector3.forward), out hit, 1f)) {
			this.rigidbody.AddForce(UnityEngine.Vector3.up * 50f);
		} else if (UnityEngine.Physics.Raycast(this.myTransform.localPosition, this.myTransform.TransformDirection(UnityEngine.Vector3.back), out hit, 1f)) {
			this.rigidbody.AddForce(UnityEngine.Vector3.up * 50f);
		}
		if (this.myTransform.localPosition.y < -1000) {
			UnityEngine.Vector3 playerPosition = UnityEngine.GameObject.Find("Player").transform.localPosition;
			int sign = this.mobRandom.Next(0, 2) != 0 ? -1 : 1;
			int offset = this.mobRandom.Next(5, 10) * sign;
			this.myTransform.localPosition = new UnityEngine.Vector3(playerPosition.x + offset, playerPosition.y + 10f, playerPosition.z + offset);
		}
	}

	private void  KnockBackSelf() {
		this.rigidbody.AddForce(UnityEngine.Vector3.up * 150f);
		this.rigidbody.AddForce(UnityEngine.Vector3.back * 150f);
	}

	public void  TakeDamage(float damage) {
		this.Health -= damage;
		this.KnockBackSelf();
		UnityEngine.Object.Instantiate(this.Sparks, this.myTransform.position, UnityEngine.Quaternion.identity);
		UnityEngine.AudioSource.PlayClipAtPoint(this.HitSound, this.myTransform.position);
		if (this.Health <= 0) {
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
