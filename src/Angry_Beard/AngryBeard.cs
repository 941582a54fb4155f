/*
 * Drives one slingshot bear. Bears are named with integers: the bear named "1" starts active, and
 * each later bear is switched on by the bear numbered one below it. While mounted, the active bear
 * eases toward the catapult, and holding the mouse button pulls it out along the pointer
 * direction. Releasing the button launches it with gravity on. In flight it drops trail clouds and
 * clears the previous shot's clouds, and it hands over to the next bear on its first collision or
 * after 0.8 seconds. Once it settles, it shrinks and is destroyed.
 */
using UnityEngine;
using System.Collections;

public class AngryBeard : MonoBehaviour {
    public bool started;
    bool clouding;
    bool stretched;
    bool mounted;
    public GameObject catapult;
    public GameObject trail;
    int count;
    GameObject child;
    bool deathtriggered;
    bool cloudkill;
    GameObject Manager;
	// Use this for initialization
	void Start () {
        // Only the bear named "1" begins active; the others wait until the bear below them sets
        // started.
        if (name == "1")
        {
            started = true;
        }
        else
        {
            started = false;
        }
        mounted = true;
        stretched = false;
        // Gravity stays off while mounted so the bear rests at the catapult; release turns it on.
        rigidbody.useGravity = false;
        count = 0;
	    foreach (Transform child2 in transform)
        {
            child = child2.gameObject;
            break;
        }
        cloudkill = false;
        foreach(GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
        {
            Manager = manager;
            break;
        }
	}
    /// <summary>
    /// Clouds that exist when this shot launches are renamed "0" and destroyed half a second later,
    /// while FixedUpdate shrinks them by 10% per tick. Clouds this bear spawns afterwards keep
    /// their instantiated names, so they survive this sweep and are cleared by the next launch.
    /// </summary>
    IEnumerator killclouds()
    {
        StartCoroutine(Maxtime());
        cloudkill = true;
        foreach(GameObject cloud in GameObject.FindGameObjectsWithTag("Trail"))
        {
            cloud.name = "0";
        }
        yield return new WaitForSeconds(0.5f);
        cloudkill = false;
        foreach (GameObject cloud in GameObject.FindGameObjectsWithTag("Trail"))
        {
            if (cloud.name == "0")
            {
                Destroy(cloud);
            }
        }
    }
    /// <summary>
    /// If the bear is still in flight 0.8 seconds after launch, the next bear is activated so a
    /// shot that hits nothing does not stall the sequence; bear names must parse as integers.
    /// </summary>
    IEnumerator Maxtime()
    {
        yield return new WaitForSeconds(0.8f);
        if (clouding)
        {
            foreach (GameObject bear in GameObject.FindGameObjectsWithTag("Bear"))
            {
                if (int.Parse(bear.name) == 1 + int.Parse(name))
                {
                    bear.GetComponent<AngryBeard>().started = true;
                }
            }
        }
    }
	// Update is called once per frame
	void Update () {
        if (started)
        {
            if (mounted)
            {
                if (!stretched && Input.GetMouseButtonDown(0))
                {
                    stretched = true;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (stretched)
                {
                    stretched = false;
                    mounted = false;
                    rigidbody.useGravity = true;
                    // Velocity points from the bear back through the catapult, scaled by 9: a bear
                    // pulled to (-0.5, -0.3) relative to the catapult flies off at (4.5, 2.7, 0).
                    rigidbody.velocity = -9 * new Vector3(transform.position.x - catapult.transform.position.x, transform.position.y - catapult.transform.position.y, 0);
                    clouding = true;
                    StartCoroutine(killclouds());
                }
            }
        }
	}
    /// <summary>
    /// Every collision plays sound index 4. Only a collision while clouding is still set ends the
    /// trail and activates the bear named one higher.
    /// </summary>
    void OnCollisionEnter(Collision Hit)
    {
        Manager.GetComponent<Manager>().playsound(4, transform.position);
        if (clouding)
        {
            clouding = false;
            foreach (GameObject bear in GameObject.FindGameObjectsWithTag("Bear"))
            {
                if (int.Parse(bear.name) == 1 + int.Parse(name))
                {
                    bear.GetComponent<AngryBeard>().started = true;
                    break;
                }
            }
        }
    }
	void FixedUpdate () {
        if (cloudkill)
        {
            foreach(GameObject cloud in GameObject.FindGameObjectsWithTag("Trail"))
            {
                if (cloud.name == "0")
                {
                    cloud.transform.localScale *= 0.9f;
                }
            }
        }
        if (started)
        {
            if (mounted)
            {
                if (stretched)
                {
                    // Pointer offset from the catapult as a fraction of the screen, e.g. (0.1,
                    // 0.05) for a tenth of the width right and a twentieth of the height up.
                    Vector2 mousepos = new Vector2((Input.mousePosition.x - Camera.main.WorldToScreenPoint(catapult.transform.position).x) / Screen.width,
                        (Input.mousePosition.y - Camera.main.WorldToScreenPoint(catapult.transform.position).y) / Screen.height);
                    // Pull length is twice that magnitude capped at 0.27, then times 8, so at most
                    // 2.16 units; the (0.1, 0.05) example gives about 0.224 × 8, roughly 1.79
                    // units.
                    float maxmag = Mathf.Min(2 * mousepos.magnitude, 0.270f);
                    // Moves 10% of the way toward the pull point each tick instead of snapping,
                    // which also draws z toward 0.
                    transform.position = 0.9f * transform.position +
                        0.1f * new Vector3(catapult.transform.position.x, catapult.transform.position.y, 0)
                        + 0.1f * new Vector3(mousepos.normalized.x, mousepos.normalized.y, 0) * maxmag * 8;
                }
                else
                {
                    transform.position = 0.9f * transform.position +
                        0.1f * new Vector3(catapult.transform.position.x, catapult.transform.position.y, 0);
                }
            }
            else if (clouding)
            {
                // Spawns a trail cloud every tenth physics tick, nudged 0.01 in z and parented
                // under the catapult.
                count++;
                if (count == 10)
                {
                    count = 0;
                    GameObject cloud = Instantiate(trail, transform.position + new Vector3(0, 0, 0.01f), trail.transform.rotation) as GameObject; //yay!
                    cloud.transform.parent = catapult.transform;
                }
            }
            else
            {
                // Death starts once the bear is nearly still, with both speed and z spin below 1.
                if (rigidbody.velocity.magnitude < 1)
                {
                    if (Mathf.Abs(rigidbody.angularVelocity.z) < 1)
                    {
                        StartCoroutine(Death());
                    }
                }
                if (deathtriggered)
                {
                    transform.localScale = transform.localScale * 0.95f;
                }
            }
        }
	}
    /// <summary>
    /// Waits one second, shrinks the bear by 5% per tick for half a second through deathtriggered,
    /// then destroys it.
    /// </summary>
    IEnumerator Death()
    {
        yield return new WaitForSeconds(1);
        deathtriggered = true;
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
