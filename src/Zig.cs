/*
 * Moves the player ship toward the mouse and fires while Space or the left mouse button is held. A
 * collision with any of the named hazards plays a sound and destroys the ship.
 */
using UnityEngine;

public class Zig : MonoBehaviour {
	
	public GameObject blowupsound;
	public GameObject actionpoint;
	public GameObject projectile;
	public GameObject sprite;
	private float cooldown;
	
	// Use this for initialization
	void Start () {
		cooldown = 0;
	}

	void OnCollisionEnter(Collision Hit) {
		if (Hit.collider.name == "Pow" || Hit.collider.name == "Redship" || Hit.collider.name == "BlueShip" || Hit.collider.name == "Pipe" || Hit.collider.name == "Orb") {
			GameObject badoom = Instantiate(blowupsound,Camera.main.transform.position,blowupsound.transform.rotation) as GameObject;
			badoom.transform.parent = transform.parent;
			Destroy(badoom, 2.0f);
			// Only hazards tagged "Trail" also lose their parent object.
			if (Hit.collider.tag == "Trail") {
				Destroy(Hit.collider.transform.parent.gameObject);
			}
			Destroy(gameObject);
		}
	}
	
	void FixedUpdate () {
		cooldown++;
		// The mouse is projected at the ship's depth; a step is taken only inside the local y
		// bounds or back toward them.
		if ((transform.localPosition.y < 13.97679f && Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-Camera.main.transform.position.z + transform.position.z)).y > transform.position.y) || (transform.localPosition.y > -10.49991f && Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-Camera.main.transform.position.z + transform.position.z)).y < transform.position.y )) {
			// Closes 10% of the gap each step: a mouse 5 units above moves the ship 0.5.
			transform.position += new Vector3(0.0f,(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-Camera.main.transform.position.z + transform.position.z)).y - transform.position.y)*0.1f,0.0f);
		}
		if ((transform.localPosition.x > -18.08406f && Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-Camera.main.transform.position.z + transform.position.z)).x < transform.position.x) || (transform.localPosition.x < 26.20849f && Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-Camera.main.transform.position.z + transform.position.z)).x > transform.position.x )) {
			transform.position += new Vector3((Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-Camera.main.transform.position.z + transform.position.z)).x - transform.position.x)*0.1f,0.0f,0.0f);
		}
		// The counter resets whether or not a shot is fired, so a press can wait up to four steps
		// before the first shot.
		if (cooldown >= 5.0f) {
			cooldown = 0.0f;
			if (Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0)) {
				GameObject kowabunga = Instantiate(projectile,actionpoint.transform.position,projectile.transform.rotation) as GameObject;
				kowabunga.transform.parent = transform.parent;
				Destroy(kowabunga, 5.0f);
			}
		}
	}
}
