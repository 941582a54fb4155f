/*
 * Handles Bear-tagged colliders entering this trigger. A Trail-tagged checkpoint flips the
 * RRRRRR's fallingleft, and other checkpoints, unless named Axe, show finished and set succeeded
 * if it isn't dead. The Axe checkpoint checks MarioController.deadz instead, then sets succeeded,
 * removes bridgepiece, starts the Bridge collapse and destroys itself. One named Magic starts
 * rising after 9 s.
 */
using UnityEngine;
using System.Collections;

public class Checkpoint : MonoBehaviour {
    public Texture finished;
    public GameObject bridge;
    public GameObject bridgepiece;

    bool gogomagic;

	// Use this for initialization
	void Start () {
        gogomagic = false;

        if (name == "Magic")
        {
            StartCoroutine(Gravwin());
        }
	}
    IEnumerator Gravwin()
    {
        yield return new WaitForSeconds(9);
        gogomagic = true;
    }

    void OnTriggerEnter(Collider pbear)
    {
        if (name != "Axe")
        {
            if (pbear.tag == "Bear")
            {
                if (tag == "Trail")
                {
                    // Toggling means each Trail reverses the character's sideways direction.
                    if (pbear.GetComponent<RRRRRR>().fallingleft)
                    {
                        pbear.GetComponent<RRRRRR>().fallingleft = false;
                    }
                    else
                    {
                        pbear.GetComponent<RRRRRR>().fallingleft = true;
                    }
                }
                else if (!pbear.GetComponent<RRRRRR>().dead)
                {
                    // Only the first Manager is used; with none, nothing changes, not even the
                    // texture.
                    foreach (GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
                    {
                        renderer.material.mainTexture = finished;
                        manager.GetComponent<Manager>().succeeded = true;
                        break;
                    }
                }
            }
        }
        else
        {
            if (pbear.tag == "Bear" && !pbear.GetComponent<MarioController>().deadz)
            {
                foreach (GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
                {
                    manager.GetComponent<Manager>().succeeded = true;
                    Destroy(bridgepiece);
                    bridge.GetComponent<Bridge>().Kill();
                    // Removing the Axe stops later entries from restarting the collapse.
                    Destroy(gameObject);
                    break;
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (gogomagic)
        {
            // One unit per fixed step is 50 units per second at a 0.02 s step.
            transform.position += new Vector3(0, 1, 0);
        }
    }
}
