/*
 * On Start, hides the renderer, centres it on its parent and scales it 10×10×2, or 10×2×10 when
 * mariocube is set.
 */
using UnityEngine;

public class cubelider : MonoBehaviour {

    public bool mariocube;

	void Start () {
        renderer.enabled = false;
        transform.localPosition = Vector3.zero;
        transform.localScale = new Vector3(10, 10, 2);
        if (mariocube)
        {
            transform.localScale = new Vector3(10, 2, 10);
        }
	}

	// Update is called once per frame
	void Update () {
	}
}
