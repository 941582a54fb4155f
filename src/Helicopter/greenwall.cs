/*
 * Scrolls a wall's texture horizontally until walloff freezes it; a bottom wall also freezes its
 * child's scrolling.
 */
using UnityEngine;

public class greenwall : MonoBehaviour {
    public float velocity;
    public GameObject child;
    public bool bottom;
    bool wallon;
	// Use this for initialization
	void Start () {
        wallon = true;
	}
    public void walloff()
    {
        wallon = false;
        if (bottom)
        {
            // The child object must carry a greenwall component, or GetComponent returns null
            // here.
            child.GetComponent<greenwall>().walloff();
        }
    }
	void FixedUpdate () {
        if (wallon)
        {
            renderer.material.mainTextureOffset = new Vector2(Time.time * velocity, 0);
        }
	}
}
