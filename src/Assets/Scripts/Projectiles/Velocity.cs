/*
 * Moves its object by xyz world units on every physics step.
 */
using UnityEngine;

public class Velocity : MonoBehaviour {
    public Vector3 xyz;

	void FixedUpdate () {
        transform.position += xyz;
	}
}
