/*
 * Scrolls this object's material texture each physics step, offsetting by elapsed time times
 * per-axis frequencies.
 */
using UnityEngine;

public class BackgroundFade : MonoBehaviour {
    public float yFrequency;
    public float xFrequency = 1;
	void Start () {
	
	}
	
	void FixedUpdate () {
        renderer.material.mainTextureOffset = new Vector2(Time.time * xFrequency, Time.time * yFrequency);
	}
}
