/*
 * The fireball stays hidden for time seconds, then its Velocity vertical value follows cos(3t)
 * from launch, so it rises and then falls. Once the cosine passes -0.9, it locks to a steady
 * downward value, and it faces down whenever moving down.
 */
using UnityEngine;
using System.Collections;

public class Fireball : MonoBehaviour {
    public float time;
    bool passmark;
    bool started;
    float timeofjump;

	void Start () {
        renderer.enabled = false;
        StartCoroutine(gogogo());
        passmark = false;
        started = false;
	}
    IEnumerator gogogo()
    {
        yield return new WaitForSeconds(time);
        renderer.enabled = true;
        started = true;
        timeofjump = Time.time;
    }
    void FixedUpdate()
    {
        if (started)
        {
            if (GetComponent<Velocity>().xyz.y < 0)
            {
                transform.rotation = Quaternion.Euler(-90, 270, 90);
            }
            float cos = Mathf.Cos(3 * (Time.time - timeofjump));
            // cos first drops below -0.9 when 3t ≈ 2.69, about 0.9 s after appearing, and passmark
            // never resets.
            if (cos < -0.9f) { passmark = true; }
            if (passmark) { GetComponent<Velocity>().xyz = new Vector3(0, -1, 0); }
            else { GetComponent<Velocity>().xyz = new Vector3(0, 1 * cos, 0); }
        }
    }
}
