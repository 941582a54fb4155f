/*
 * When routine is 0, x follows initialx + 3·sin(t since Start), so the object swings 3 units
 * either side of its start.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
    float initialx;
    float initialy;
    float initialtime;
    
    public int routine;

	void Start () {
        initialx = transform.position.x;
        initialy = transform.position.y;
        initialtime = Time.time;
	}

	void FixedUpdate () {
        if(routine == 0)
            transform.position = new Vector3(initialx + 3f * Mathf.Sin(Time.time - initialtime), transform.position.y, transform.position.z);
	}
}
