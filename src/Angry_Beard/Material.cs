/*
 * Gives each block a breaking speed based on its collider's physic material, plays a
 * material-specific sound on hard hits, and counts its contacts with blocks.
 */
using UnityEngine;

public class Material : MonoBehaviour {
    GameObject Manager;
    float threshold;
    public int blockpile;
	// Use this for initialization
	void Start () {
        blockpile = 0;
        // Reading collider.material returns an instance whose name carries the " (Instance)"
        // suffix, hence these strings; unmatched materials break like stone, at 20.
        if (GetComponent<BoxCollider>().material.name == "Wood (Instance)")
        {
            threshold = 9;
        }
        else if (GetComponent<BoxCollider>().material.name == "Ice (Instance)")
        {
            threshold = 3;
        }
        else if (GetComponent<BoxCollider>().material.name == "Stone (Instance)")
        {
            threshold = 20;
        }
        else
        {
            threshold = 20;
        }
        foreach (GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
        {
            Manager = manager;
            break;
        }
	}
    /// <summary>
    /// blockpile counts contact points, not distinct blocks, against colliders named "Block"; one
    /// block touching at four points gives 4.
    /// </summary>
    void OnCollisionStay(Collision Hit)
    {
        int integ = 0;
        foreach (ContactPoint contact in Hit.contacts)
        {
            if(contact.otherCollider.name == "Block")
            {
                integ+=1;
            }
        }
        blockpile = integ;
    }
    void OnCollisionEnter(Collision Hit)
    {
        if (Hit.relativeVelocity.magnitude > 2.5)
        {
            if (GetComponent<BoxCollider>().material.name == "Wood (Instance)")
            {
                Manager.GetComponent<Manager>().playsound(1, transform.position);
            }
            else if (GetComponent<BoxCollider>().material.name == "Ice (Instance)")
            {
                Manager.GetComponent<Manager>().playsound(0, transform.position);
            }
            else if (GetComponent<BoxCollider>().material.name == "Stone (Instance)")
            {
                Manager.GetComponent<Manager>().playsound(2, transform.position);
            }
        }
        // A hit above 2.5 makes a sound, and a hit above threshold also destroys the block: ice
        // hit at 4 breaks, while wood hit at 4 only sounds.
        if (Hit.relativeVelocity.magnitude > threshold)
        {
            Destroy(gameObject);
        }
    }
}
