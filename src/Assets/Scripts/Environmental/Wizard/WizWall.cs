/*
 * Each fixed step animates this object's material. Objects not tagged Wizard scroll the texture
 * upward with a sideways sine sway, and their tint cycles only while Manager's walloff is false. A
 * Wizard-tagged object only gets the tint. Manager must be set before a non-Wizard step, and
 * Practise sets it in its Start.
 */
using UnityEngine;

public class WizWall : MonoBehaviour {

    float yspeed = 1.5f;
    float xspeed = 3f;
    float colourspeed = 0.4f; 

    public GameObject Manager;

	void FixedUpdate () {
        if (tag != "Wizard")
        {
            if (!Manager.GetComponent<Manager>().walloff && renderer.enabled)
            {
                renderer.material.mainTextureOffset += new Vector2(Mathf.Sin(Time.time) * xspeed * Time.fixedDeltaTime, yspeed * Time.fixedDeltaTime);
                // Each channel is 0.25 plus 0.6 times an absolute sine, so it stays within 0.25 to
                // 0.85. Different rates and phases per channel make the hue drift; red's rate is 3
                // × 0.4 = 1.2 rad/s.
                renderer.material.color = new Color(0.25f + 0.6f * Mathf.Abs(Mathf.Sin(Time.time * 3f * colourspeed)), 0.25f + 0.6f * Mathf.Abs(Mathf.Sin((Time.time * 2 + 2) * colourspeed)), 0.25f + 0.6f * Mathf.Abs(Mathf.Sin((Time.time * 2.5f - 1) * colourspeed)));
            }
            else if (renderer.enabled)
                renderer.material.mainTextureOffset += new Vector2(Mathf.Sin(Time.time) * xspeed * Time.fixedDeltaTime, yspeed * Time.fixedDeltaTime);
        }
        else
        {
            renderer.material.color = new Color(0.25f + 0.6f * Mathf.Abs(Mathf.Sin(Time.time * 3f * colourspeed)), 0.25f + 0.6f * Mathf.Abs(Mathf.Sin((Time.time * 2 + 2) * colourspeed)), 0.25f + 0.6f * Mathf.Abs(Mathf.Sin((Time.time * 2.5f - 1) * colourspeed)));
        }
	}
}
