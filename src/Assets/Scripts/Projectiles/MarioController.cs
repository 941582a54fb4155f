/*
 * Drives a physics-based player character. FixedUpdate turns the arrow or A/D keys into horizontal
 * forces and braking, clamps the speed and adds an upward boost while a jump is held. Update
 * starts a jump from Space or the left mouse button when grounded and ends it on release. The
 * collision callbacks keep the anchored flag, which gates jumping and the running animation. Die,
 * called on hitting a "Wizard"-tagged object, removes the physics components and switches
 * FixedUpdate to a scripted rise-and-fall through a Velocity component.
 */
using UnityEngine;

public class MarioController : MonoBehaviour {
    float force;
    float maxvel;
    float basejumpstrength;
    float jumpstrength;
    /// <summary>
    /// Start time of the current jump or of death, since both curves are driven by the time elapsed
    /// since then.
    /// </summary>
    float timeofjump;
    bool jumping;
    /// <summary>
    /// Grounded flag, set while a contact has a mostly vertical normal and cleared on any collision
    /// exit.
    /// </summary>
    bool anchored;
    public GameObject Mario;

    public Texture dead;
    public Texture[] running;
    public Texture jump;
    public Texture basetex;
    
    int currenttex;

    bool dying;
    /// <summary>
    /// Set once in Die, and blocks all input handling from then on.
    /// </summary>
    public bool deadz;

    /// <summary>
    /// Counts calls to Nexttex so the running frame changes only every third call.
    /// </summary>
    int counter;

    /// <summary>
    /// Latches once the death curve passes its low point, so the fall never turns back upward.
    /// </summary>
    bool passmark;

	// Use this for initialization
	void Start () {
        passmark = false;
        currenttex = 0;
        // This object's own renderer is hidden, and all texture changes go to the Mario object.
        renderer.enabled = false;
        force = 40;
        maxvel = 12;
        basejumpstrength = 3.5f;
        jumpstrength = 2.5f;
        jumping = false;

        dying = false;
        deadz = false;
        counter = 0;
	}
    void OnCollisionEnter(Collision Hit)
    {
        print(Hit.collider.name);
        if (Hit.collider.tag == "Wizard")
        {
            Die();

        }
        foreach (ContactPoint contact in Hit.contacts)
        {
            // An absolute normal y of at least 0.5 means the surface is within 60 degrees of
            // horizontal, so ceilings count as well as floors.
            if (Mathf.Abs(contact.normal.y) >= 0.5f)
            {
                Mario.renderer.material.mainTexture = basetex;
            }
        }
    }
    void OnCollisionStay(Collision Hit)
    {

        foreach (ContactPoint contact in Hit.contacts)
        {
            if (Mathf.Abs(contact.normal.y) >= 0.5f)
            {
                anchored = true;
            }
            
        }
    }
    void OnCollisionExit()
    {
        // Exiting any collider clears the flag even while touching another one, and
        // OnCollisionStay sets it again on the next physics step.
        anchored = false;
    }
    public void Die()
    {
        // The guard makes repeated calls do nothing after the first.
        if (!deadz)
        {
            dying = true;
            deadz = true;
            Mario.renderer.material.mainTexture = dead;
            Destroy(constantForce);
            Destroy(rigidbody);
            Destroy(collider);
            gameObject.AddComponent<Velocity>();
            
            timeofjump = Time.time;
            Mario.transform.position += new Vector3(0, 0, -0.2f);
        }
    }
    void Nexttex()
    {

        counter++;

        // With four running textures, the index goes 1, 2, 3, 0 and so on, one step per three
        // calls.
        if (counter >= 3)
        {
            counter = 0;
            currenttex++;

            if (currenttex >= running.Length)
            {
                currenttex = 0;
            }
            Mario.renderer.material.mainTexture = running[currenttex];
        }
    }
    void Orient()
    {
        if (GetComponent<Rigidbody>().velocity.x > 0)
        {
            // Any x velocity that is not positive, standing still included, uses the other
            // rotation.
            Mario.transform.localRotation = Quaternion.Euler(90, -180, 0);
        }
        else
        {
            Mario.transform.localRotation = Quaternion.Euler(90, 0, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (!deadz)
        {
            if (anchored && !jumping)
            {
                if (Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0))
                {
                    if (!deadz)
                    {
                        Mario.renderer.material.mainTexture = jump;
                        anchored = false;

                        timeofjump = Time.time;
                        jumping = true;
                        // Only the vertical velocity is replaced, and the horizontal motion
                        // carries over into the jump.
                        GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, basejumpstrength, GetComponent<Rigidbody>().velocity.z);
                    }
                }
            }
            if (jumping)
            {
                // Releasing early ends the boost, which gives short hops, while holding gives
                // higher jumps.
                if (Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0))
                {
                    jumping = false;
                }
            }
            else
            {
                // Facing is only updated while not jumping, so it stays frozen in mid-air.
                Orient();
            }
        }
        else
        {
            Mario.renderer.material.mainTexture = dead;
        }
    }
	void FixedUpdate ()
    {
        if (!deadz)
        {
            bool notrun = true;

            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
            {
                // Reversing direction zeroes the x velocity first, so turning is immediate.
                if (GetComponent<Rigidbody>().velocity.x > 0)
                {

                    GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
                }
                GetComponent<Rigidbody>().AddForce(-force, 0, 0);
                notrun = false;

                if (anchored)
                {
                    Nexttex();
                }

            }
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
            {
                if (GetComponent<Rigidbody>().velocity.x < 0)
                {

                    GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
                }
                GetComponent<Rigidbody>().AddForce(force, 0, 0);
                notrun = false;

                if (anchored)
                {
                    Nexttex();
                }
            }
            if (notrun)
            {
                // Braking scales with speed, so at an x velocity of 4 the force is -20.
                GetComponent<Rigidbody>().AddForce(-GetComponent<Rigidbody>().velocity.x * 5, 0, 0);
            }

            if (GetComponent<Rigidbody>().velocity.x > maxvel)
            {
                GetComponent<Rigidbody>().velocity = new Vector3(maxvel, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
            }
            else if (GetComponent<Rigidbody>().velocity.x < -maxvel)
            {
                GetComponent<Rigidbody>().velocity = new Vector3(-maxvel, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
            }

            if (jumping)
            {
                
                // Boost is 2.5·cos(6t) per step and turns negative after about 0.26 s, at which
                // point the jump ends. Example: at t=0.1 it adds about 2.06.
                float cos = (jumpstrength * Mathf.Cos(6 * (Time.time - timeofjump)));
                if (cos < 0 || GetComponent<Rigidbody>().velocity.y < 0)
                {
                    jumping = false;
                }
                else
                {
                    GetComponent<Rigidbody>().velocity += new Vector3(0, cos, 0);
                }
            }
        }
        else if (dying)
        {
            // Vertical speed 0.5·cos(4t) starts upward and then turns downward, and cos drops
            // below -0.9 at about t=0.67 s.
            float cos = Mathf.Cos(4 * (Time.time - timeofjump));
            if (cos < -0.9f) { passmark = true; }
            if (passmark) { GetComponent<Velocity>().xyz = new Vector3(0, -0.5f, 0); }
            else { GetComponent<Velocity>().xyz = new Vector3(0, 0.5f * cos, 0); }
        }
	}
}
