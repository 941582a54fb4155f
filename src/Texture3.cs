/*
 * Shows each texture in turn, advancing every fifth FixedUpdate step and wrapping to the first.
 */
using UnityEngine;

public class Texture3 : MonoBehaviour {
	
	public Texture[] textures;
	private int current;
	private int count;
	
	// Use this for initialization
	void Start () {
		current = 0;
		count = 0;
	}
	
	void FixedUpdate () {
		count++;
		if (count >= 5) {
			count = 0;
			current++;
			if (current >= textures.Length) {
				current = 0;
			}
			renderer.material.mainTexture = textures[current];	
		}
	}
}
