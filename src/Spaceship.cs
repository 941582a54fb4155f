/*
 * Controls the player's ship. The keys and the mouse both steer it horizontally within x -15 to
 * 13.5, and space or a click fires. Bullets and the explosion sound are parented to the ship's
 * parent and expire on timers. Touching a collider named Pow plays a sound at the camera and
 * destroys both that collider's parent and the ship.
 */
using UnityEngine;

public class Spaceship : MonoBehaviour {
    public GameObject projectile;
    public GameObject actionpoint;
    public GameObject blowupsound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Fires once per press, since GetKeyDown and GetMouseButtonDown are true only on the frame
        // the input starts; each bullet lives one second.
        if (Input.GetKeyDown("space") || Input.GetMouseButtonDown(0))
        {
            GameObject bullet = Instantiate(projectile, actionpoint.transform.position, projectile.transform.rotation) as GameObject; //yay!
            bullet.transform.parent = transform.parent;
            Destroy(bullet, 1);
        }
	}
    void OnCollisionEnter(Collision Hit)
    {
        if (Hit.collider.name == "Pow")
        {
            GameObject Soundobj = Instantiate(blowupsound, Camera.main.transform.position, blowupsound.transform.rotation) as GameObject; //yay!
            Soundobj.transform.parent = transform.parent;
            Destroy(Soundobj, 2);
            // The hit collider is a child, so its parent is destroyed to remove the whole
            // projectile.
            Destroy(Hit.collider.transform.parent.gameObject);
            Destroy(gameObject);
        }
    }
    void FixedUpdate()
    {
        if(Input.GetKey("a") || Input.GetKey("left"))
        {
            // Bounds are checked before the 0.5 step, so the ship can end up to 0.5 past them,
            // e.g. moving from 13.2 to 13.7 on the right.
            if(transform.position.x > -15)
            {
                transform.position += new Vector3(-0.5f,0,0);
            }
        }
        if(Input.GetKey("d") || Input.GetKey("right"))
        {
            if(transform.position.x < 13.5f)
            {
                transform.position += new Vector3(0.5f,0,0);
            }
        }
        // Mouse steering runs alongside the keys: each tick the ship closes 10% of the horizontal
        // gap to the pointer's world point, so a 4-unit gap shrinks to 3.6, then 3.24.
        if((Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 
                                                      Input.mousePosition.y,
                                                      -Camera.main.transform.position.z + transform.position.z)).x 
            - transform.position.x > 0) && transform.position.x < 13.5f)
        {
            // The world point corresponding to the screen point where z is the z position of the object plus the z position of the camera. 
            transform.position += new Vector3((Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 
                                                                                          Input.mousePosition.y,
                                                                                          -Camera.main.transform.position.z + transform.position.z)).x 
                                              - transform.position.x)*0.1f, 0,0);
        }
        // The same easing applies when the pointer is to the left, allowed while x is above -15.
        if((Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 
                                                      Input.mousePosition.y,
                                                      -Camera.main.transform.position.z + transform.position.z)).x 
            - transform.position.x < 0) && transform.position.x > -15)
        {
            // The world point corresponding to the screen point where z is the z position of the object plus the z position of the camera. 
            transform.position += new Vector3((Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 
                                                                                          Input.mousePosition.y,
                                                                                          -Camera.main.transform.position.z + transform.position.z)).x 
                                              - transform.position.x)*0.1f, 0,0);
        }
    }
}
