/*
 * Scrolls the texture at x and y units per second, computed from total time.
 */
using UnityEngine;

public class WallVelocity : MonoBehaviour {
    public float x;

    public float y;
    // Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
        renderer.material.mainTextureOffset = new Vector2(x * Time.time, y * Time.time);
	}
}
