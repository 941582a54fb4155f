/*
 * Each fixed step pins the object 0.1 units left or right of its parent, as chosen by left.
 */
using UnityEngine;

public class Checker : MonoBehaviour {
    public bool left;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
        if (left)
        {
            transform.position = transform.parent.position + new Vector3(-0.1f, 0, 0);
        }
        else
        {
            transform.position = transform.parent.position + new Vector3(0.1f, 0, 0);
        }
	}
}
