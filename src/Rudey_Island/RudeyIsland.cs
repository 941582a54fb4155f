/*
 * Clones one of three level objects, chosen by difficulty, at that object's own position and
 * rotation, and parents the clone under this object.
 */
using UnityEngine;

public class RudeyIsland : MonoBehaviour
{

    public GameObject easy;
    public GameObject medium;
    public GameObject hard;
    public void Launch(int difficulty)
    {
        GameObject level;
        // Difficulty 0 picks easy and 1 picks medium; any other number, negative included, picks
        // hard.
        if (difficulty == 0)
        {
            level = Instantiate(easy, easy.transform.position, easy.transform.rotation) as GameObject;
        }
        else if (difficulty == 1)
        {
            level = Instantiate(medium, medium.transform.position, medium.transform.rotation) as GameObject;
        }
        else
        {
            level = Instantiate(hard, hard.transform.position, hard.transform.rotation) as GameObject;
        }
        level.transform.parent = transform;
    }
}
