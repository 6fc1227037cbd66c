/*
 * Shows a picture tile with a short grow-in, then lets it react to clicks. When show is set, a
 * random delay staggers the start, and the tile grows every frame. Once it passes full size, it
 * snaps to the final scale that the PicStart pref picks, and only then is its collider turned on.
 * PicStart is below 24, exactly 24 or exactly 25. On mouse release the tile reports itself to
 * Sc_ManagerGame, with numbers that depend on that same pref.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sc_ClickPic : MonoBehaviour
{

    public bool        show = true;

    /// <summary>
    /// With show off, the tile skips the animation and takes its final scale at once, and its
    /// collider is left as it is.
    /// </summary>
    private void Start()
    {
        if (show)
        {
            StartCoroutine(Show_Dlay());
        }
        else
        {
            if (PlayerPrefs.GetInt("PicStart") < 24)
            {
                transform.localScale = new Vector2(1.03f, 1.03f);
            }
            else if (PlayerPrefs.GetInt("PicStart") == 24)
            {
                transform.localScale = new Vector2(1.03f, 1.03f);
            }
            else if (PlayerPrefs.GetInt("PicStart") == 25)
            {
                transform.localScale = new Vector2(1f, 1f);
            }
            
        }
        
    }
    IEnumerator Show_Dlay()
    {
        // The random wait of 0.05 to 0.3 seconds means tiles in the same scene do not all start
        // growing together.
        yield return new WaitForSeconds(Random.Range(0.05f, 0.3f));
        StartCoroutine(Show());
    }

    /// <summary>
    /// This is the amount added to both axes on each frame of the grow-in.
    /// </summary>
    float scalem=0.08f;

    /// <summary>
    /// Each pass adds one step and then starts a fresh copy of itself, so the tile grows one step
    /// per frame. For example, from a scale of 0 it passes 1 on the 13th step (1.04). When PicStart
    /// is above 25, no branch matches, so it grows once and stops.
    /// </summary>
    IEnumerator Show()
    {
        yield return new WaitForEndOfFrame();
        transform.localScale = new Vector2(transform.localScale.x + scalem, transform.localScale.y + scalem);

        if (PlayerPrefs.GetInt("PicStart") < 24)
        {
            

            if (transform.localScale.x > 1f)
            {
                transform.localScale = new Vector2(1.03f, 1.03f);
                // Enabling the collider only here keeps OnMouseUp from firing until the tile has
                // settled.
                GetComponent<BoxCollider2D>().enabled = true; 
            }
            else
                StartCoroutine(Show());
        }
        else if (PlayerPrefs.GetInt("PicStart") == 24)
        {
            if (transform.localScale.x > 1f)
            {
                transform.localScale = new Vector2(1.03f, 1.03f);
                // At this pref value the collider is sized to 1.06 as well as the scale being set,
                // while below 24 the collider keeps its existing size.
                GetComponent<BoxCollider2D>().size = new Vector2(1.06f, 1.06f);
                GetComponent<BoxCollider2D>().enabled = true;
            }
            else
                StartCoroutine(Show());
        }
        else if (PlayerPrefs.GetInt("PicStart") == 25)
        {
            if (transform.localScale.x > 1f)
            {
                transform.localScale = new Vector2(1f, 1f);
                GetComponent<BoxCollider2D>().size = new Vector2(0.89f, 0.89f);
                GetComponent<BoxCollider2D>().enabled = true;
            }
            else
                StartCoroutine(Show());
        }
        
    }
    /// <summary>
    /// This needs an active object named "ManagerGame" that carries Sc_ManagerGame. The tile passes
    /// itself and a set of numbers fixed by PicStart.
    /// </summary>
    private void OnMouseUp()
    {
        if (PlayerPrefs.GetInt("PicStart") < 24)
        {
            GameObject.Find("ManagerGame").GetComponent<Sc_ManagerGame>().F_ClkPic(gameObject, 4, 4, 15);
        }
        else if (PlayerPrefs.GetInt("PicStart") == 24)
        {
            GameObject.Find("ManagerGame").GetComponent<Sc_ManagerGame>().F_ClkPic(gameObject, 5, 5, 24);
        }
        else if (PlayerPrefs.GetInt("PicStart") == 25)
        {
            GameObject.Find("ManagerGame").GetComponent<Sc_ManagerGame>().F_ClkPic(gameObject, 6, 6, 35);
        }
        
    }
}
