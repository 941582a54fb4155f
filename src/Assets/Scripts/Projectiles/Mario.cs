/*
 * Shrinks a bridge piece by piece: a coroutine, every 0.2 seconds, moves it one unit left and
 * narrows it until the count set in Start reaches zero.
 */
using UnityEngine;
using System.Collections;

public class Mario : MonoBehaviour {
    int pieces;
    public GameObject bridge;

    void Start()
    {
        pieces = 14;
    }

    IEnumerator destroybridge()
    {
        
        float delay = 0.2f;

        while (pieces > 0)
        {
            yield return new WaitForSeconds(delay);
            pieces--;
            bridge.transform.localPosition -= new Vector3(1, 0, 0);

            // Width is multiplied by the new count over the old one, so going from 14 to 13 pieces
            // keeps 13/14 of the width.
            bridge.transform.localScale = new Vector3(bridge.transform.localScale.x * pieces / (pieces + 1), bridge.transform.localScale.y, bridge.transform.localScale.z);
            
            bridge.renderer.material.mainTextureScale = new Vector2(pieces, 1);
        }
        
    }
    void FixedUpdate()
    {
        
    }
}
