/*
 * Kill collapses the bridge in 14 steps 0.1 s apart, narrowing and shifting it left each step.
 */
using UnityEngine;
using System.Collections;

public class Bridge : MonoBehaviour {
    int pieces;

	void Start () {
        pieces = 14;
	}
    public void Kill()
    {
        StartCoroutine(Bridgedown());
    }
    IEnumerator Bridgedown()
    {
        float delay = 0.1f;

        while (pieces > 0)
        {
            pieces--;
            // Multiplying by pieces/(pieces+1) keeps the width proportional to the count. For
            // example, 14 to 13 scales by 13/14, and the final step reaches zero.
            transform.localScale = new Vector3(transform.localScale.x * pieces/(pieces + 1), transform.localScale.y, transform.localScale.z);
            transform.localPosition -= new Vector3(1, 0, 0);

            // Tiling matches the remaining pieces, so the texture never stretches.
            renderer.material.mainTextureScale = new Vector2(pieces, 1);
            yield return new WaitForSeconds(delay);
        }
    }

	void Update () {
	
	}
}
