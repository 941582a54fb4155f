/*
 * The wizard cycles its textures every few fixed steps. At 1 s and again 3.5 s later, it spawns
 * Projectile at AP's position under its grandparent, flashing Cast for 0.3 s each time. After
 * that, the parent's rigidbody is sent upward twice. The nochanging flag that cast sets pauses the
 * cycle so the Cast frame stays visible.
 */
using UnityEngine;
using System.Collections;

public class Wizard : MonoBehaviour {
    public GameObject Projectile;
    public GameObject AP;
    public Texture[] textures;
    public Texture Cast;

    int counter;
    int currenttex;

    bool nochanging;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Dostuff());
        counter = 0;
        currenttex = 0;

        nochanging = false;
    }
    void Switchtex()
    {
        currenttex++;

        // Wraps to the first texture after the last; textures must be non-empty.
        if (currenttex >= textures.Length)
        {
            currenttex = 0;
        }

        renderer.material.mainTexture = textures[currenttex];
    }
    IEnumerator Dostuff()
    {
        yield return new WaitForSeconds(1);
        GameObject pow = Instantiate(Projectile, AP.transform.position, Projectile.transform.rotation) as GameObject;
        // Parenting to the grandparent means the projectile is not carried when the parent's
        // rigidbody later moves.
        pow.transform.parent = transform.parent.parent;
        StartCoroutine(cast());

        yield return new WaitForSeconds(3.5f);
        StartCoroutine(cast());

        pow = Instantiate(Projectile, AP.transform.position, Projectile.transform.rotation) as GameObject;
        pow.transform.parent = transform.parent.parent;


        yield return new WaitForSeconds(0.5f);

        transform.parent.rigidbody.velocity = new Vector3(0, 20, 0);
        yield return new WaitForSeconds(1f);
        transform.parent.rigidbody.velocity = new Vector3(0, 20, 0);
    }
    IEnumerator cast()
    {
        nochanging = true;
        renderer.material.mainTexture = Cast;
        yield return new WaitForSeconds(0.3f);
        nochanging = false;
    }

    void FixedUpdate()
    {
        if (!nochanging)
        {
            counter++;

            // Switches on every fourth fixed step, which is every 0.08 s at a 0.02 s step.
            if (counter > 3)
            {
                counter = 0;
                Switchtex();
            }
        }
    }
}
