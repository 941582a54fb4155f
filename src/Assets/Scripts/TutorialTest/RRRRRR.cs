/*
 * Moves a rigidbody sideways at fallspeed in the direction fallingleft gives, and up or down at
 * walkspeed while the vertical keys are held. Touching a surface with a mostly horizontal normal
 * sets anchored, and only then can Space, a click or the arrow/WASD keys change direction.
 * Checkpoint trails also flip fallingleft. Hitting a Wizard-tagged collider starts die, and after
 * that input and movement stop. RB's rotation and texture follow direction and facing.
 */
using UnityEngine;
using System.Collections;

public class RRRRRR : MonoBehaviour {
    bool touching;

    float fallspeed;
    float walkspeed;

    public GameObject RB;
    public Texture tex1;
    public Texture tex2;
    public Texture texdead;

    /// <summary>
    /// True means moving toward -x; Checkpoint trails can flip it from outside.
    /// </summary>
    public bool fallingleft;
    bool facingup;

    /// <summary>
    /// True while touching a side surface, and cleared when any collision ends.
    /// </summary>
    bool anchored;

    public bool dead;

    int counter;

	void Start () {
        dead = false;
        // FixedUpdate replaces this x from fallingleft on its first step.
        GetComponent<Rigidbody>().velocity = new Vector3(-20, 0, 0);

        
        anchored = false;


        fallspeed = 20;
        walkspeed = 20;


        counter = 0;

        // Sets RB's rotation for the starting direction before facingup has been set.
        if (fallingleft)
        {
            RB.transform.localRotation = Quaternion.Euler(90, 0, 0);
        }
        else
        {
            RB.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        }

        RB.renderer.material.mainTexture = tex1;
	}

    void OnCollisionEnter(Collision Hit)
    {
        // dead stops a second Wizard hit from restarting die.
        if (Hit.collider.tag == "Wizard")
        {
            if (!dead)
            {
                StartCoroutine(die());
            }
        }
    }
    IEnumerator die()
    {
        dead = true;

        // Without the rigidbody, physics motion stops, and the dead checks keep FixedUpdate from
        // touching the missing component.
        Destroy(gameObject.rigidbody);
        // Five 0.2 s toggles show texdead three times over one second, ending hidden.
        RB.renderer.enabled = true;
        RB.renderer.material.mainTexture = texdead;
        yield return new WaitForSeconds(0.2f);
        RB.renderer.enabled = false;

        yield return new WaitForSeconds(0.2f);
        RB.renderer.enabled = true;

        yield return new WaitForSeconds(0.2f);
        RB.renderer.enabled = false;

        yield return new WaitForSeconds(0.2f);
        RB.renderer.enabled = true;

        yield return new WaitForSeconds(0.2f);
        RB.renderer.enabled = false;

    }
    void OnCollisionExit()
    {
        // Cleared even if another contact remains; OnCollisionStay sets it again on the next step
        // while a side surface is still touched.
        anchored = false;
    }
    void OnCollisionStay(Collision Hit)
    {
        
        foreach (ContactPoint contact in Hit.contacts)
        {
            // |normal.x| ≥ 0.5 means the normal is within 60° of horizontal, so this is a side
            // surface rather than a floor or ceiling.
            if (Mathf.Abs(contact.normal.x) >= 0.5f)
            {
                anchored = true;
            }

        }
    }
    void switchtex()
    {
        if (RB.renderer.material.mainTexture == tex1)
        {
            RB.renderer.material.mainTexture = tex2;
        }
        else
        {
            // Any texture other than tex1 goes to tex1.
            RB.renderer.material.mainTexture = tex1;
        }
    }
    /// <summary>
    /// Picks one of four rotations: x is 90 for left or -90 for right, and y is 0 facing up or 180
    /// facing down.
    /// </summary>
    void Orient ()
    {
        if (facingup)
        {
            if (fallingleft)
            {
                RB.transform.localRotation = Quaternion.Euler(90, 0, 0);
            }
            else
            {
                RB.transform.localRotation = Quaternion.Euler(-90, 0, 0);
            }
        }
        else
        {
            if (fallingleft)
            {
                RB.transform.localRotation = Quaternion.Euler(90, 180, 0);
            }
            else
            {
                RB.transform.localRotation = Quaternion.Euler(-90, 180, 0);
            }
        }
    }

	// Update is called once per frame
    void Update()
    {
        if (!dead)
        {
            // The toggle only works while anchored, so direction can't change away from a wall.
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
            {
                if (anchored)
                {
                    if (fallingleft)
                    {
                        fallingleft = false;
                    }
                    else
                    {
                        fallingleft = true;
                    }
                    Orient();
                }
            }
            // Right/D and Left/A set a direction instead of toggling, and call Orient only when it
            // changes.
            if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
            {
                if (anchored)
                {
                    if (fallingleft)
                    {
                        fallingleft = false;
                        Orient();
                    }
                }
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
            {
                if (anchored)
                {
                    if (!fallingleft)
                    {
                        fallingleft = true;
                        Orient();
                    }
                }
            }
        }
    }
	void FixedUpdate () {
        if (!dead)
        {
            // Orienting every step makes flips from Checkpoint visible.
            Orient();
            if (fallingleft)
            {
                // x is reset every step to ±fallspeed, y is kept and z is zeroed.
                GetComponent<Rigidbody>().velocity = new Vector3(-fallspeed, GetComponent<Rigidbody>().velocity.y, 0);
            }
            else
            {
                GetComponent<Rigidbody>().velocity = new Vector3(fallspeed, GetComponent<Rigidbody>().velocity.y, 0);
            }
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
            {
                facingup = true;
                if (anchored)
                {
                    counter++;

                    // The walking frame changes every 11th step while moving along a wall.
                    if (counter > 10)
                    {
                        counter = 0;

                        switchtex();
                    }
                }
                // Up wins when both keys are held.
                GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, walkspeed, 0);
            }
            else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
            {
                facingup = false;
                if (anchored)
                {
                    counter++;

                    if (counter > 10)
                    {
                        counter = 0;

                        switchtex();
                    }
                }
                GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, -walkspeed, 0);
            }
            else
            {
                // With no vertical key held, the character holds its height.
                GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 0, 0);
            }
        }
	}
}
