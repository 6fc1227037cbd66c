/*
 * Builds the win screen step by step. StartAnim starts a chain of coroutines. Each link waits
 * speedShow, turns on one object and starts the next link, in a fixed order that ends with
 * MenuWin. NewRecord is shown only if bNewRecord is true when FNow runs. With the default 0.05 s
 * wait, the chain takes 0.60 s without it and 0.65 s with it.
 */
using System.Collections;
using UnityEngine;

public class Sc_ManagerAnimation : MonoBehaviour
{

    public GameObject Character;
    public GameObject YouWin;
    public GameObject BackWin;
    public GameObject Back;
    public GameObject Now;
    public GameObject NewRecord;
    public GameObject Local;
    public GameObject LocalRecord;
    public GameObject Global;
    public GameObject GlobalRecord;
    public GameObject Achivmenttx;
    public GameObject Achivment;
    public GameObject MenuWin;

    /// <summary>
    /// The flag is read only when FNow runs, so it can still be set after StartAnim until about
    /// 0.25 s later.
    /// </summary>
    public bool bNewRecord;


    void Start()
    {
    }
    void Update()
    {

    }

    /// <summary>
    /// This is the delay before each object appears.
    /// </summary>
    private float speedShow = 0.05f;

    /// <summary>
    /// Each call starts its own chain, so calling it twice makes every step run twice.
    /// </summary>
    public void StartAnim()
    {
        StartCoroutine(FCharacter());
    }

    IEnumerator FCharacter()
    {
        yield return new WaitForSeconds(speedShow);
        Character.SetActive(true);
        StartCoroutine(FYouWin());
    }
    IEnumerator FYouWin()
    {
        yield return new WaitForSeconds(speedShow);
        YouWin.SetActive(true);
        StartCoroutine(FBackWin());
    }
    IEnumerator FBackWin()
    {
        yield return new WaitForSeconds(speedShow);
        BackWin.SetActive(true);
        StartCoroutine(FBack());
    }
    IEnumerator FBack()
    {
        yield return new WaitForSeconds(speedShow);
        Back.SetActive(true);
        StartCoroutine(FNow());
    }
    IEnumerator FNow()
    {
        yield return new WaitForSeconds(speedShow);
        Now.SetActive(true);
        // When the flag is false, this branch goes straight to Local and skips the NewRecord step
        // and its wait.
        if(bNewRecord)
            StartCoroutine(FNewRecord());
        else
            StartCoroutine(FLocal());
    }
    IEnumerator FNewRecord()
    {
        yield return new WaitForSeconds(speedShow);
        NewRecord.SetActive(true);
        StartCoroutine(FLocal());
    }
    IEnumerator FLocal()
    {
        yield return new WaitForSeconds(speedShow);
        Local.SetActive(true);
        StartCoroutine(FLocalRecord());
    }
    IEnumerator FLocalRecord()
    {
        yield return new WaitForSeconds(speedShow);
        LocalRecord.SetActive(true);
        StartCoroutine(FGlobal());
    }
    IEnumerator FGlobal()
    {
        yield return new WaitForSeconds(speedShow);
        Global.SetActive(true);
        StartCoroutine(FGlobalRecord());
    }
    IEnumerator FGlobalRecord()
    {
        yield return new WaitForSeconds(speedShow);
        GlobalRecord.SetActive(true);
        StartCoroutine(FAchivmenttx());
    }
    IEnumerator FAchivmenttx()
    {
        yield return new WaitForSeconds(speedShow);
        Achivmenttx.SetActive(true);
        StartCoroutine(FAchivment());
    }
    IEnumerator FAchivment()
    {
        yield return new WaitForSeconds(speedShow);
        Achivment.SetActive(true);
        StartCoroutine(FMenuWin());
    }
    IEnumerator FMenuWin()
    {
        yield return new WaitForSeconds(speedShow);
        // When the HelpGame pref holds the exact string "true", the first and third children of
        // MenuWin are hidden before the menu is shown. This requires MenuWin to have at least
        // three children.
        if (PlayerPrefs.GetString("HelpGame") == "true")
        {
            MenuWin.transform.GetChild(0).gameObject.SetActive(false);
            MenuWin.transform.GetChild(2).gameObject.SetActive(false);
        }
        MenuWin.SetActive(true);
    }
}
