/*
 * Each fixed step turns the object about z by -5·sin(t since Start) degrees, so the turn direction
 * reverses every π seconds.
 */
using UnityEngine;
using System.Collections;

public class Gravblock : MonoBehaviour {
    public float delay;
    public bool down;

    float initialtime;

    bool go;

    void Start()
    {
        go = false;
        initialtime = Time.time;
    }

    IEnumerator waitandgo()
    {
        yield return new WaitForSeconds(delay);
        go = true;
    }

    
	void FixedUpdate () {
        transform.Rotate(0, 0, -5f * Mathf.Sin(Time.time - initialtime));
	}
}
