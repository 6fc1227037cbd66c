/*
 * Animates a connection label with one to three dots. Dot_Start resets the counter and starts a
 * coroutine that writes the next text every 0.4 s and restarts itself until Dot_Stop stops all
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Sc_Connection : MonoBehaviour
{
    int n;


    //dot connectionwithserver
    public void Dot_Start()
    {
        n = 0;
        if (gameObject.active)
            StartCoroutine("Ie_Dot");
    }
    public void Dot_Stop()
    {
        StopAllCoroutines();
    }
    IEnumerator Ie_Dot()
    {
        yield return new WaitForSeconds(0.4f);
        if (n == 0)
             GetComponent<Text>().text = "Connection.";
        else if (n == 1)
            GetComponent<Text>().text = "Connection..";
        else if (n == 2)
            GetComponent<Text>().text = "Connection...";

        n++;
        if (n == 3)
            n = 0;
        StartCoroutine("Ie_Dot");
    }
}
