using UnityEngine;
using System.Collections;

public class Mario : MonoBehaviour {
    int offset;
    public GameObject bridge;

    void Start()
    {
        offset = 14;
    }

    IEnumerator destroybridge()
    {
        
        float delay = 0.2f;

        while (offset > 0)
        {
            yield return new WaitForSeconds(delay);
            offset--;
            bridge.transform.localPosition -= new Vector3(1, 0, 0);

            bridge.transform.localScale = new Vector3(bridge.transform.localScale.x * offset / (offset + 1), bridge.transform.localScale.y, bridge.transform.localScale.z);
            
            bridge.renderer.material.mainTextureScale = new Vector2(offset, 1);
        }
        
    }
    void FixedUpdate()
    {
        
    }
}
