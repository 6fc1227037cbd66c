/*
 * Shows achievement progress kept in PlayerPrefs. CheckOpenAchivment hides the note panel and
 * swaps each Achiv slot to a PicLoad achievement sprite once its counter reaches its threshold. It
 * also turns the AchivWin count into persistent AchivWin1–3 flags that both methods read later.
 * Clk_Achive fills the note for the clicked icon with the goal or a "target/current" progress
 * string and shows the panel. NativePanel hides the panel two seconds later. Achiv needs at least
 * nine entries and PicLoad's Achivment at least three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Fa = System.Collections.Fa;

public class Sc_ManagerAchivment : MonoBehaviour
{
    /// <summary>
    /// Popup that holds the note text; it is hidden on refresh and two seconds after each click.
    /// </summary>
    public GameObject panleNote;
    public Text note;
    /// <summary>
    /// Slots 0–2 follow AchivCount3, AchivCount4 and AchivCount2 in that order, slots 3–5 the win
    /// flags, and slots 6–8 AchivCount1 at 50, 100 and 200.
    /// </summary>
    public GameObject[] Achiv;
    int n;
 
    /// <summary>
    /// Only sets unlocked sprites. A slot whose condition fails keeps whatever sprite it already
    /// has.
    /// </summary>
    public void CheckOpenAchivment()
    {
        panleNote.SetActive(false);


        if (PlayerPrefs.GetInt("AchivCount2") >= 5)
        {
            // The sprite index 0, 1 or 2 picks the tier image, independent of the slot number.
            Achiv[2].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        if (PlayerPrefs.GetInt("AchivCount3") >= 5)
        {
            Achiv[0].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (PlayerPrefs.GetInt("AchivCount4") >= 5)
        {
            Achiv[1].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        // The flags are written when the count is reached and are not cleared here. If AchivWin
        // later falls from 12 to 0, AchivWin1 and AchivWin2 stay set.
        if (PlayerPrefs.GetInt("AchivWin")>=5)
        {    PlayerPrefs.SetInt("AchivWin1",1);
        }
        if (PlayerPrefs.GetInt("AchivWin") >= 10)
        {
            PlayerPrefs.SetInt("AchivWin2", 1);
        }
        if (PlayerPrefs.GetInt("AchivWin") >= 20)
        {
            PlayerPrefs.SetInt("AchivWin3", 1);
        }
        // These checks run after the flag writes, so a threshold crossed in this same call already
        // shows its icon.
        if (PlayerPrefs.GetInt("AchivWin1") == 1)
        {
            Achiv[3].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (PlayerPrefs.GetInt("AchivWin2") == 1)
        {
            Achiv[4].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (PlayerPrefs.GetInt("AchivWin3") == 1)
        {
            Achiv[5].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        // One counter drives three tiers: AchivCount1 = 120 unlocks slots 6 and 7 but not 8.
        if (PlayerPrefs.GetInt("AchivCount1")>=50)
        {
            Achiv[6].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (PlayerPrefs.GetInt("AchivCount1") >= 100)
        {
            Achiv[7].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (PlayerPrefs.GetInt("AchivCount1") >= 200)
        {
            Achiv[8].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }

    }

    /// <summary>
    /// Picks the note by the clicked object's name, so icons must be named Achivment1–9. Any other
    /// name leaves the previous note text but still shows the panel for two seconds.
    /// </summary>
    public void Clk_Achive(GameObject gm)
    {
        // Cancels a pending NativePanel so an earlier click's timer can't hide this note early.
        StopAllCoroutines();
        panleNote.SetActive(true);
        if (gm.name == "Achivment1")
        {
            // A completed goal shows the fixed text. Otherwise the count follows "5/": AchivCount3
            // = 3 gives 5/3.
            if (PlayerPrefs.GetInt("AchivCount3")>=5)
            {
                note.text = Fa.faConvert("حل کردن 5 پازل \n در کمتر از 35 ثانیه");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن "+  "5/"+ PlayerPrefs.GetInt("AchivCount3") + "  پازل \n در کمتر از 35 ثانیه");
            }
         
        }
            else if (gm.name == "Achivment2")
        {
            if (PlayerPrefs.GetInt("AchivCount4")>=5)
            {
                note.text = Fa.faConvert("حل کردن 5 پازل \n در کمتر از 20 ثانیه");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "5/" + PlayerPrefs.GetInt("AchivCount4") + "  پازل \n در کمتر از 20 ثانیه");
            }
        }
        else if (gm.name == "Achivment3")
        {
            if ( PlayerPrefs.GetInt("AchivCount2") >= 5)
            {
                note.text = Fa.faConvert("حل کردن 5 پازل \n با کمتر از 65 حرکت");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "5/" + PlayerPrefs.GetInt("AchivCount2") + "  پازل \n با کمتر از 65 حرکت");
            }
        }
        else if (gm.name == "Achivment4")
        {
            // The win goals test the AchivWin1–3 flags set in CheckOpenAchivment, not the raw
            // count. The progress branch shows AchivWin only until that flag has been written.
            if (PlayerPrefs.GetInt("AchivWin1") == 1)
            {
                note.text = Fa.faConvert("حل کردن 5 پازل \n پشت سرهم");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "5/" + PlayerPrefs.GetInt("AchivWin") + "  پازل \n پشت سرهم");
            }
        }
        else if (gm.name == "Achivment5")
        {
            if (PlayerPrefs.GetInt("AchivWin2") == 1)
            {
                note.text = Fa.faConvert("حل کردن 10 پازل \n پشت سرهم");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "10/" + PlayerPrefs.GetInt("AchivWin") + "  پازل \n پشت سرهم");
            }
        }
        else if (gm.name == "Achivment6")
        {
            if (PlayerPrefs.GetInt("AchivWin3") == 1)
            {
                note.text = Fa.faConvert("حل کردن 20 پازل \n پشت سرهم");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "20/" + PlayerPrefs.GetInt("AchivWin") + "  پازل \n پشت سرهم");
            }
        }
        else if (gm.name == "Achivment7")
        {
            // Achivment7–9 share AchivCount1, with targets 50, 100 and 200.
            if (PlayerPrefs.GetInt("AchivCount1") >= 50)
            {
                note.text = Fa.faConvert("حل کردن 50 پازل");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "50/" + PlayerPrefs.GetInt("AchivCount1") + "  پازل ");
            }
        }
        else if (gm.name == "Achivment8")
        {
            if (PlayerPrefs.GetInt("AchivCount1") >= 100)
            {
                note.text = Fa.faConvert("حل کردن 100 پازل");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "100/" + PlayerPrefs.GetInt("AchivCount1") + "  پازل ");
            }
        }
        else if (gm.name == "Achivment9")
        {
            if (PlayerPrefs.GetInt("AchivCount1") >= 200)
            {
                note.text = Fa.faConvert("حل کردن 200 پازل");
            }
            else
            {
                note.text = Fa.faConvert(" حل کردن " + "200/" + PlayerPrefs.GetInt("AchivCount1") + "  پازل ");
            }
        }


        // Restarts the two-second auto-hide for this note.
        StartCoroutine("NativePanel");
    }

    /// <summary>
    /// Hides the note after two seconds unless a new click stops it first.
    /// </summary>
    IEnumerator NativePanel()
    {
        yield return new WaitForSeconds(2);
        panleNote.SetActive(false);
    }
}
