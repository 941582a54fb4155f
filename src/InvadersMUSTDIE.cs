/*
 * Runs one invader. It marches sideways in steps, drops a row and reverses at each edge, swaps
 * between two textures on each step, and fires projectiles at random. Motion, texture and
 * destruction act on the parent object, so this component sits on a child of the visible invader.
 * Pace and fire rate come from the first Manager's difficulty. Every invader tags itself Wizard,
 * and when one is destroyed and no Wizard-tagged object remains, the Manager is marked as
 * succeeded.
 */
using UnityEngine;

public class InvadersMUSTDIE : MonoBehaviour {
    bool movingright;
    public Texture t1;
    public Texture t2;
    int movecount;
    public float shootfrequency;
    int count;
    int waitcount;
    public int hp;
    public GameObject actionpoint;
    public GameObject projectile;
    public float shootvelocity;
    public GameObject deathnoise;
    int difficulty;
    float step;
    float spawntime;
	// Use this for initialization
	void Start () {
        movingright = true;
        count = -1; //To compensate for easy initial toggle
        tag = "Wizard";
        spawntime = Time.time;
        foreach (GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
        {
            difficulty = manager.GetComponent<Manager>().difficulty;
            break;
        }
        // Difficulty sets ticks per step and a multiplier for step size, fire rate and shot speed:
        // 15 and 1.0, 10 and 1.05, or 7 and 1.1.
        if (difficulty == 0)
            //ezmode
        {
            waitcount = 15;
            step = 1.0f;
        }
        else if (difficulty == 1)
        {
            waitcount = 10;
            step = 1.05f;
        }
        else if (difficulty == 2)
        {
            waitcount = 7;
            step = 1.1f;
        }
	}
    void toggletex()
    {
        if (transform.parent.renderer.material.mainTexture == t1)
        {
            transform.parent.renderer.material.mainTexture = t2;
        }
        else
        {
            transform.parent.renderer.material.mainTexture = t1;
        }
    }
    void FixedUpdate()
    {
        // No firing during the first second after spawning.
        if (Time.time - spawntime > 1.0f)
        {
            // Fire chance per tick is 1.2 × shootfrequency × step out of 1000; shootfrequency 5 at
            // step 1.1 gives 6.6 in 1000.
            if (Random.Range(0.0f, 1000.0f) < 1.2f* shootfrequency * step)
            {
                GameObject pow = Instantiate(projectile, actionpoint.transform.position, projectile.transform.rotation) as GameObject; //yay!
                pow.transform.parent = transform.parent;
                // The projectile falls at shootvelocity / 1.2 × step and is destroyed after 2
                // seconds.
                pow.GetComponent<Velocity>().xyz = new Vector3(0, -shootvelocity/1.2f * step, 0);
                Destroy(pow, 2);
            }
        }
        count++;
        if (count == waitcount)
        {
            toggletex();
            count = 0;
            // movecount starts at 0, so the first sweep is 8 steps. After each reversal it runs
            // from -8 to 8, so later sweeps are 16 steps, or 8 units at step 1.0.
            if (movecount == 8)
            {
                movecount = -8;
                if (movingright)
                {
                    movingright = false;
                }
                else
                {
                    movingright = true;
                }
                transform.parent.position -= new Vector3(0, 0.5f*step, 0);
            }
            else
            {
                movecount++;
                if (movingright)
                {
                    transform.parent.position += new Vector3(0.5f * step, 0, 0);
                }
                else
                {
                    transform.parent.position -= new Vector3(0.5f * step, 0, 0);
                }
            }
        }

    }
    void OnCollisionEnter(Collision Hit)
    {
        // Only colliders named Bullet do damage. The bullet's parent object is removed as well,
        // and the invader's parent is destroyed when hp reaches exactly 0.
        if (Hit.collider.name == "Bullet")
        {
            Destroy(Hit.collider.transform.parent.gameObject);
            GameObject noise = Instantiate(deathnoise, Camera.main.transform.position, deathnoise.transform.rotation) as GameObject; //yay!
            noise.transform.parent = transform.parent.parent;
            Destroy(noise, 2);
            hp--;
            if (hp == 0)
            {
                Destroy(transform.parent.gameObject);
            }
        }
    }
    /// <summary>
    /// Any Wizard-tagged object still found blocks the win; if none is found, the first Manager
    /// gets succeeded set.
    /// </summary>
    void OnDestroy()
    {
        bool check = false;
        foreach(GameObject wizard in GameObject.FindGameObjectsWithTag("Wizard"))
        {
            check = true;
            break;
        }
        if (!check)
        {
            foreach (GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
            {
                print("Win");
                manager.GetComponent<Manager>().succeeded = true;
                break;
            }
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
