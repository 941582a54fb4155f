/*
 * Builds the helicopter level chosen by Launch and keeps spawning obstacles at random heights
 * until over is set. Launch instantiates the level prefab, retunes the obstacle template's speed
 * and height, and sets the minimum spawn gap. FixedUpdate then counts physics ticks against that
 * gap. A crash in Chopper sets over, which stops spawning.
 */
using UnityEngine;

public class HelicopterGame : MonoBehaviour
{

    public GameObject easy;
    public GameObject medium;
    public GameObject hard;
    public GameObject level;
    public GameObject obstacle;
    int delay;
    int delaynumber;
    int counter;
    public bool over;
    void Start()
    {
        counter = 0;
        delay = 3;
        over = false;
    }
    /// <summary>
    /// Difficulty 0 is easy, 1 is medium and any other value is hard. Obstacle speed goes 0.2,
    /// 0.25, 0.3, height goes 5.3, 4.5, 2, and the minimum gaps are 30, 32 and 15 ticks.
    /// </summary>
    public void Launch(int difficulty)
    {
        if (difficulty == 0)
        {
            level = Instantiate(easy, new Vector3(4.095638f, 34.64582f, 0.8149422f), easy.transform.rotation) as GameObject; //yay!
            level.transform.parent = transform;
            // This changes the template itself, so every obstacle instantiated afterwards inherits
            // this speed and scale.
            obstacle.GetComponent<Velocity>().xyz = new Vector3(-0.2f, 0, 0);
            obstacle.transform.localScale = new Vector3(1.646909f, 5.298263f, 1.446706f);
            // Only easy pre-places two obstacles, at x 20.45 and 12, so the course has obstacles
            // from the start.
            float height = Random.Range(37.54025f, 55.29716f);
            GameObject newobstacle = Instantiate(obstacle, new Vector3(20.44942f, height, 0.7658777f), obstacle.transform.rotation) as GameObject; //yay!
            newobstacle.transform.parent = transform;
            Destroy(newobstacle, 7);
            height = Random.Range(37.54025f, 55.29716f);
            newobstacle = Instantiate(obstacle, new Vector3(12f, height, 0.7658777f), obstacle.transform.rotation) as GameObject; //yay!
            newobstacle.transform.parent = transform;
            Destroy(newobstacle, 7);
            delaynumber = 30;
        }
        else if (difficulty == 1)
        {
            level = Instantiate(medium, new Vector3(4.095638f, 34.64582f, 0.8149422f), medium.transform.rotation) as GameObject; //yay!
            obstacle.GetComponent<Velocity>().xyz = new Vector3(-0.25f, 0, 0);
            obstacle.transform.localScale = new Vector3(1.646909f, 4.5f, 1.446706f);
            delaynumber = 32;
            level.transform.parent = transform;
        }
        else
        {
            level = Instantiate(hard, new Vector3(4.095638f, 34.64582f, 0.8149422f), hard.transform.rotation) as GameObject; //yay!
            obstacle.GetComponent<Velocity>().xyz = new Vector3(-0.3f, 0, 0);
            obstacle.transform.localScale = new Vector3(1.646909f, 2, 1.446706f);
            delaynumber = 15;
            level.transform.parent = transform;
        }

    }
    void FixedUpdate()
    {
        if (!over)
        {
            delay++;
            // Once the gap has passed, each tick has a 10% chance to spawn. On easy, the next
            // obstacle comes 30 ticks after the last at the earliest and about 39 ticks on
            // average.
            if (delay >= delaynumber)
            {
                if (Random.Range(0.0f, 1000.0f) < 100)
                {
                    delay = 0;
                    float height = Random.Range(37.54025f, 55.29716f);
                    GameObject newobstacle = Instantiate(obstacle, new Vector3(25.44942f, height, 0.7658777f), obstacle.transform.rotation) as GameObject; //yay!
                    newobstacle.transform.parent = transform;
                    // Each obstacle is destroyed after 7 seconds.
                    Destroy(newobstacle, 7);
                }
            }
        }
    }
}
