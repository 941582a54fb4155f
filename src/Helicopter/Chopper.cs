/*
 * Flies the helicopter: holding the mouse button pushes the body up and animates the bear, and
 * touching anything tagged Wizard ends the run. Start marks the round as succeeded, so only a
 * crash can flip it to failure. A crash stops the HelicopterGame spawner on the parent and
 * switches off the level's wall and obstacle movement. It also removes this object's physics. The
 * parent must carry HelicopterGame with a level already launched.
 */
using UnityEngine;

public class Chopper : MonoBehaviour {
    GameObject Manager;
    public Texture deadframe;
    public Texture[] frames;
    public GameObject bear;
    int counter;
    bool crashed;
    int frame;
	// Use this for initialization
	void Start () {
        counter = 0;
        frame = 0;
        crashed = false;
	    foreach (GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
        {
            Manager = manager;
            break;
        }
        Manager.GetComponent<Manager>().succeeded = true;
	}
    void OnCollisionEnter(Collision Hit)
    {
        if(Hit.collider.tag == "Wizard")
        {
            Manager.GetComponent<Manager>().succeeded = false;
            crashed = true;
            transform.parent.GetComponent<HelicopterGame>().level.GetComponent<greenwall>().walloff();
            transform.parent.GetComponent<HelicopterGame>().over = true;
            // Removing the force and rigidbody leaves the helicopter fixed where it crashed.
            Destroy(gameObject.constantForce);
            Destroy(gameObject.rigidbody);
            foreach (GameObject hazard in GameObject.FindGameObjectsWithTag("Wizard"))
            {
                // Only spawned obstacles, named with the (Clone) suffix, have their Velocity
                // disabled.
                if (hazard.name == "Obstacle(Clone)")
                {
                    hazard.GetComponent<Velocity>().enabled = false;
                }
                if (hazard.GetComponent<greenwall>())
                {
                    hazard.GetComponent<greenwall>().enabled = false;
                }
            }
            Manager.GetComponent<Manager>().playsound(3, Camera.main.transform.position);
        }
    }
	void FixedUpdate () {
        if (!crashed)
        {
            if (Input.GetMouseButton(0))
            {
                rigidbody.AddForce(new Vector3(0, 35, 0));
                counter++;
                // Advances one frame every second tick while the button is held, cycling through
                // indexes 0, 1 and 2, so frames needs at least three entries.
                if (counter == 2)
                {
                    counter = 0;
                    frame++;
                    if (frame == 3)
                    {
                        frame = 0;
                    }
                    bear.renderer.material.mainTexture = frames[frame];
                }
            }
            else
            {
                // On release the bear shows deadframe; the check avoids reassigning it every tick.
                if (bear.renderer.material.mainTexture != deadframe)
                {
                    bear.renderer.material.mainTexture = deadframe;
                }
            }
        }
	}
}
