/*
 * Drives one enemy ship: FixedUpdate moves it on a sine path chosen by type and fires projectile
 * copies from actionpoint on a per-type step cooldown. Bullet collisions lower hp until the ship
 * is destroyed. OnDestroy then marks the first Manager's succeeded flag when no object tagged
 * "Wizard" remains. Start records the spawn position and time used as the path origin and finds
 * the aiming target for type 3.
 */
using UnityEngine;

public class EnemyShip : MonoBehaviour {
	
	public float hp;
	public GameObject deathnoise;
	public GameObject actionpoint;
	public int type;
	public GameObject projectile;
	
	private GameObject RB;
	private float initialy;
	private float initialx;
	private float spawntime;
	/// <summary>
	/// Counts FixedUpdate steps since the last shot, not seconds.
	/// </summary>
	private int cooldown;

	// Use this for initialization
	void Start () {
		initialy = transform.position.y;
		initialx = transform.position.x;
		spawntime = Time.time;
		cooldown = 0;
		// Only the first object tagged "Bear" and named "Zig" is kept; if none exists, RB stays
		// null and type 3 never fires.
		foreach(GameObject m in GameObject.FindGameObjectsWithTag("Bear")) {
			if (m.name == "Zig") {
				RB = m;
				break;
			}
		}
	}
	
	void OnCollisionEnter(Collision Hit) {
		if (Hit.collider.name == "Bullet") {
			// Removes the bullet through its collider's parent, so the collider is a child of the
			// bullet's root object.
			Destroy(Hit.collider.transform.parent.gameObject);
			// Spawned at the camera and removed after 2 seconds.
			GameObject badoom = Instantiate(deathnoise,Camera.main.transform.position,deathnoise.transform.rotation) as GameObject;
			badoom.transform.parent = transform.parent.parent;
			Destroy(badoom, 2.0f);
			hp--;
			// Each bullet removes one hp, so an hp of 3 takes three hits.
			if (hp <= 0) {
				Destroy(gameObject);
			}
		}
	}
	
	void OnDestroy() {
		bool shouldexist = false;
		// Any object tagged "Wizard" still present blocks the success flag.
		foreach(GameObject m in GameObject.FindGameObjectsWithTag("Wizard")) {
			shouldexist = true;
			break;
		}
		if (!shouldexist) {
			foreach(GameObject m in GameObject.FindGameObjectsWithTag("Manager")) {
				m.GetComponent<Manager>().succeeded = true;
				break;
			}
		}
	}
	
	void FixedUpdate () {
		cooldown++;
		if (type == 0) {
			// Bobs vertically by up to 4 units around the spawn point; the period is 2π/3, about
			// 2.09 seconds.
			transform.position = new Vector3(initialx,initialy + 4.0f*Mathf.Sin((Time.time - spawntime)*3.0f),0.0f);
			if (cooldown >= 5) {
				cooldown = 0;
				GameObject kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
			}
		} else if (type == 1) {
			// X runs at twice the frequency of y, tracing a figure-eight about the spawn point.
			transform.position = new Vector3(initialx - 4.2f*Mathf.Sin(2.0f*(Time.time - spawntime)*3.0f),initialy + 6.0f*Mathf.Sin((Time.time - spawntime)*3.0f),0.0f);
			if (cooldown >= 5) {
				cooldown = 0;
				GameObject kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
			}
		} else if (type == 2) {
			transform.position = new Vector3(initialx - 4.5f*Mathf.Sin(2.0f*(Time.time - spawntime)*3.0f),initialy + 3.0f*Mathf.Sin((Time.time - spawntime)*3.0f),0.0f);
			if (cooldown >= 5) {
				cooldown = 0;
				float speed = 0.2f;
				GameObject kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
				// Four shots at speed 0.2: straight up, straight down, and two angled left; (-8,1)
				// normalized is about (-0.992,0.124), giving about (-0.198,0.025).
				kowabunga.GetComponent<Velocity>().xyz = new Vector3(0.0f,speed,0.0f);
				kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
				kowabunga.GetComponent<Velocity>().xyz = new Vector3(0.0f,-speed,0.0f);
				kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
				kowabunga.GetComponent<Velocity>().xyz = new Vector3(-8.0f,1.0f,0.0f).normalized*speed;
				kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
				kowabunga.GetComponent<Velocity>().xyz = new Vector3(-8.0f,-1.0f,0.0f).normalized*speed;
			}
		} else if (type == 3) {
			// Stays at its spawn position and fires every 50 steps.
			if (RB && cooldown >= 50) {
				cooldown = 0;
				float speed = 0.2f;
				GameObject kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
				// Aims at the target's current x/y offset, scaled to length 0.2; the Vector2
				// becomes a Vector3 with z 0.
				kowabunga.GetComponent<Velocity>().xyz = new Vector2(RB.transform.position.x - transform.position.x,RB.transform.position.y - transform.position.y).normalized*speed;
			}
		}
		if (type == 4) {
			// Keeps its current x, so only y follows the sine path.
			transform.position = new Vector3(transform.position.x,initialy + 3.0f*Mathf.Sin(Time.time - spawntime),0.0f);
			if (cooldown >= 60) {
				cooldown = 0;
				GameObject kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
			}
		}
		if (type == 5) {
			transform.position = new Vector3(transform.position.x,initialy + 2.0f*Mathf.Sin((Time.time - spawntime)*2.5f),0.0f);
			if (cooldown >= 20) {
				cooldown = 0;
				GameObject kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
			}
		}
	}
}
