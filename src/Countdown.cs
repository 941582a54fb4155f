/*
 * Shows a ten-second countdown in the attached GUIText, used in two modes: CountDown only counts
 * from 10 to 1, while Continue counts down and calls the Manager's GameOver once "1" has shown for
 * a second. The two flags pick which self-restarting coroutine keeps ticking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Countdown : MonoBehaviour
{
    public GameObject Manager;
    /// <summary>
    /// Starting either mode clears the other mode's flag, so that mode's chain stops at its next
    /// tick.
    /// </summary>
    bool deincrementing;
    bool continuedowning;
    // Use this for initialization
    void Start ()
    {
        // The font size follows screen height, so a screen 1080 px tall gets size 108.
        GetComponent<GUIText>().fontSize = Screen.height/10;
        GetComponent<GUIText>().pixelOffset = new Vector2(Screen.width*0.49f, Screen.height*0.5f);
        deincrementing = false;
        continuedowning = false;
	}

    public void CountDown()
    {
        GetComponent<GUIText>().anchor = TextAnchor.UpperRight;
        GetComponent<GUIText>().pixelOffset = new Vector2(Screen.width*0.49f, Screen.height*0.5f); 
        GetComponent<GUIText>().text = "10";
        continuedowning = false;
        deincrementing = true;
        StartCoroutine(Deincrement());
    }

    public void Continue()
    {
        GetComponent<GUIText>().anchor = TextAnchor.MiddleCenter;
        GetComponent<GUIText>().pixelOffset = new Vector2(0, Screen.height*0.15f);
        GetComponent<GUIText>().text = "10";
        deincrementing = false;
        continuedowning = true;
        StartCoroutine(Continuedown());

    }


    IEnumerator Continuedown()
    {
        yield return new WaitForSeconds(1);
        // The shown text doubles as the counter, so the value is read back from it rather than
        // kept in a field.
        if (GetComponent<GUIText>().text == "1" && continuedowning)
        {
            continuedowning = false;
            Manager.GetComponent<Manager>().GameOver();
        }
        if (GetComponent<GUIText>().text != "1" && continuedowning)
        {
            // Each tick parses the number, subtracts one and starts the next tick, so "10" becomes
            // "9" a second later.
            GetComponent<GUIText>().text = (int.Parse(GetComponent<GUIText>().text) - 1).ToString();
            StartCoroutine(Continuedown());
        }

    }

    public void Stopcounting()
    {
        StopAllCoroutines();
    }

    IEnumerator Deincrement()
    {
        yield return new WaitForSeconds(1);
        if (GetComponent<GUIText>().text == "1" && deincrementing)
        {
            deincrementing = false;
        }
        if (GetComponent<GUIText>().text != "1" && deincrementing)
        {
            GetComponent<GUIText>().text = (int.Parse(GetComponent<GUIText>().text) - 1).ToString();
            StartCoroutine(Deincrement());
        }
    

}

    void Update()
    {
        // Clearing the flag before switching screens keeps a pending tick from also calling
        // GameOver.
        if (continuedowning && Input.GetKeyDown(KeyCode.Space))
        {
            continuedowning = false;
            Manager.GetComponent<Manager>().Speakerscreen();
        }
    }
}
