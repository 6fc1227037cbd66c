/*
 * Runs the character screen: choosing a portrait, buying locked ones with coins and saving the
 * player name, all kept in PlayerPrefs. HideMesage resets the panel and removes the lock overlay
 * of each owned character. Click_Lock checks the coin balance. With enough coins it fills
 * Sc_ManagerHome's purchase panel through ShowBuy; otherwise it flashes the needed amount.
 * BuyCharacter charges the coins through MinesCoin, sets the ownership flag, selects the character
 * and calls Sc_Server. Click_Character maps button ids to sprite indices and honours locked ones
 * only once bought.
 */
using Fa = System.Collections.Fa;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Sc_ManagerCharacter : MonoBehaviour
{
    /// <summary>
    /// Preview image showing the selected character sprite.
    /// </summary>
    public Image Charater;
    /// <summary>
    /// Popup with the coin amount a locked character needs; LiveNeed hides it after two seconds.
    /// </summary>
    public GameObject PanelNeed;
    public Text txneedscore;
    public Text txname;
    public Text txinput;
    /// <summary>
    /// Shown when the name field is empty, either live while editing or on save.
    /// </summary>
    public GameObject errortext;
    public GameObject SaveGreen;
    /// <summary>
    /// Parent of two rows of three lock overlays: row 0 covers characters 1–3 and row 1 covers 4–6,
    /// matching LockCh1–LockCh6.
    /// </summary>
    public GameObject LockCh;
    /// <summary>
    /// Coins removed per animation step; MinesCoin sets it to a quarter of the price.
    /// </summary>
    int s;
    int len;
    /// <summary>
    /// True while the name is being edited, so Update checks it live. Clk_Save clears it.
    /// </summary>
    bool check;

    /// <summary>
    /// Restores the screen on opening. It hides the popups, reloads the saved name into the input
    /// and removes the overlays of owned characters. Overlays of unowned characters are left as
    /// they are.
    /// </summary>
    public void HideMesage()
    {
        errortext.SetActive(false);
        SaveGreen.SetActive(false);
        PanelNeed.SetActive(false);
        txinput.text = PlayerPrefs.GetString("Name");
        //Lock Character    
        if (PlayerPrefs.GetInt("LockCh1") == 1)
            LockCh.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("LockCh2") == 1)
            LockCh.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("LockCh3") == 1)
            LockCh.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("LockCh4") == 1)
            LockCh.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("LockCh5") == 1)
            LockCh.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("LockCh6") == 1)
            LockCh.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);

    }

    /// <summary>
    /// Ids 1 and 2 need no flag and select sprites 5 and 4. Ids 5–7 and 10–12 need their LockCh
    /// flag, so clicking an unbought one changes nothing. For example, id 10 with LockCh4 = 1
    /// selects sprite 7, the same index BuyCharacter(4) stores. ShowBuy later reads the stored
    /// Character index.
    /// </summary>
    public void Click_Character(int ch)
    {
        // Stops a pending LiveNeed so it won't hide a panel shown later.
        StopAllCoroutines();
        PanelNeed.SetActive(false);
        if (ch == 1)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[5];
            PlayerPrefs.SetInt("Character", 5);
        }
        if (ch == 2)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[4];
            PlayerPrefs.SetInt("Character", 4);
        }
        if (ch == 12 && PlayerPrefs.GetInt("LockCh6") == 1)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[2];
            PlayerPrefs.SetInt("Character", 2);
        }
        if (ch == 10 && PlayerPrefs.GetInt("LockCh4") == 1)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[7];
            PlayerPrefs.SetInt("Character", 7);
        }

        if (ch == 5 && PlayerPrefs.GetInt("LockCh1") == 1)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[0];
            PlayerPrefs.SetInt("Character", 0);
        }
        if (ch == 6 && PlayerPrefs.GetInt("LockCh2") == 1)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[1];
            PlayerPrefs.SetInt("Character", 1);
        }
        if (ch == 7 && PlayerPrefs.GetInt("LockCh3") == 1)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[3];
            PlayerPrefs.SetInt("Character", 3);
        }
        if (ch == 11 && PlayerPrefs.GetInt("LockCh5") == 1)
        {
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[6];
            PlayerPrefs.SetInt("Character", 6);
        }
    }

    /// <summary>
    /// n is the character number 1–6, the same value Click_Lock writes into the purchase panel.
    /// Each branch charges the price, sets the flag, hides that overlay, selects the character and
    /// calls UpdeateUserToServer. The prices are 1→1000, 2→2000, 3→1500, 4→3000, 5→4000 and 6→3500.
    /// The balance is not rechecked here.
    /// </summary>
    public void BuyCharacter(int n)
    {
        if (n == 1)
        {
            MinesCoin(1000);
            // The key is built from n, so n = 4 gives LockCh4, which HideMesage and
            // Click_Character read.
            PlayerPrefs.SetInt("LockCh" + n, 1);
            LockCh.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[0];
            PlayerPrefs.SetInt("Character", 0);
            GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();
        }
        if (n == 2)
        {
            MinesCoin(2000);
            PlayerPrefs.SetInt("LockCh" + n, 1);
            LockCh.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[1];
            PlayerPrefs.SetInt("Character", 1);
            GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();
        }
        if (n == 3)
        {
            MinesCoin(1500);
            PlayerPrefs.SetInt("LockCh" + n, 1);
            LockCh.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[3];
            PlayerPrefs.SetInt("Character", 3);
            GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();

        }
        if (n == 4)
        {
            MinesCoin(3000);
            PlayerPrefs.SetInt("LockCh" + n, 1);
            LockCh.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[7];
            PlayerPrefs.SetInt("Character", 7);
            GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();
        }
        if (n == 5)
        {
            MinesCoin(4000);
            PlayerPrefs.SetInt("LockCh" + n, 1);
            LockCh.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[6];
            PlayerPrefs.SetInt("Character", 6);
            GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();
        }
        if (n == 6)
        {
            MinesCoin(3500);
            PlayerPrefs.SetInt("LockCh" + n, 1);
            LockCh.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);
            Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[2];
            PlayerPrefs.SetInt("Character", 2);
            GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();
        }
    }

    /// <summary>
    /// ch is the locked character's number 1–6. With enough CountCoin, it writes the prompt to
    /// child 3 of the purchase panel and the number to child 5, hides the home coin display and
    /// opens the panel via ShowBuy. Otherwise it shows PanelNeed with the price for two seconds.
    /// </summary>
    public void Click_Lock(int ch)
    {
        StopAllCoroutines();
        if (ch == 1)
        {
            // With 1200 coins, ch 1 (price 1000) opens the purchase panel, while ch 2 (price 2000)
            // shows the need panel.
            if (PlayerPrefs.GetInt("CountCoin") >= 1000)
            {
                PanelNeed.SetActive(false);
                //show panel buy
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(3).GetComponent<Text>().text =
                   Fa.faConvertLine("حاضری ۰۰۰۱ تا سکه بدی؟");
                // Child 5 holds the character number as text, the same 1–6 that BuyCharacter
                // takes.
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(5).GetComponent<Text>().text = "1";
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().Coin.SetActive(false);  //hide coin
                ShowBuy();
            }
            else
            {
                // The price is written directly in Persian digits, not formatted from the number.
                txneedscore.text = "۱۰۰۰";
                PanelNeed.SetActive(true);
                StartCoroutine("LiveNeed");
            }
        }
        if (ch == 2)
        {
            if (PlayerPrefs.GetInt("CountCoin") >= 2000)
            {
                PanelNeed.SetActive(false);
                //show panel buy
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(3).GetComponent<Text>().text =
                  Fa.faConvertLine("حاضری ۰۰۰۲ تا سکه بدی؟");
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(5).GetComponent<Text>().text = "2";
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().Coin.SetActive(false);  //hide coin
                ShowBuy();
            }
            else
            {
                txneedscore.text = "۲۰۰۰";
                PanelNeed.SetActive(true);
                StartCoroutine("LiveNeed");
            }

        }
        if (ch == 3)
        {
            if (PlayerPrefs.GetInt("CountCoin") >= 1500)
            {
                PanelNeed.SetActive(false);
                //show panel buya
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(3).GetComponent<Text>().text =
                   Fa.faConvertLine("حاضری ۰۰۵۱ تا سکه بدی؟");
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(5).GetComponent<Text>().text = "3";
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().Coin.SetActive(false);  //hide coin
                ShowBuy();
            }
            else
            {
                txneedscore.text = "۱۵۰۰";
                PanelNeed.SetActive(true);
                StartCoroutine("LiveNeed");
            }

        }
        if (ch == 4)
        {
            if (PlayerPrefs.GetInt("CountCoin") >= 3000)
            {
                PanelNeed.SetActive(false);
                //show panel buya
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(3).GetComponent<Text>().text =
                  Fa.faConvertLine("حاضری ۰۰۰۳ تا سکه بدی؟");
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(5).GetComponent<Text>().text = "4";
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().Coin.SetActive(false);  //hide coin
                ShowBuy();
            }
            else
            {
                txneedscore.text = "۳۰۰۰";
                PanelNeed.SetActive(true);
                StartCoroutine("LiveNeed");
            }

        }
        if (ch == 5)
        {
            if (PlayerPrefs.GetInt("CountCoin") >= 4000)
            {
                PanelNeed.SetActive(false);
                //show panel buya
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(3).GetComponent<Text>().text =
                   Fa.faConvertLine("حاضری ۰۰۰۴ تا سکه بدی؟");
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(5).GetComponent<Text>().text = "5";

                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().Coin.SetActive(false);  //hide coin
                ShowBuy();
            }
            else
            {
                txneedscore.text = "۴۰۰۰";
                PanelNeed.SetActive(true);
                StartCoroutine("LiveNeed");
            }

        }
        if (ch == 6)
        {
            if (PlayerPrefs.GetInt("CountCoin") >= 3500)
            {
                PanelNeed.SetActive(false);
                //show panel buya
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(3).GetComponent<Text>().text =
                   Fa.faConvertLine("حاضری ۰۰۵۳ تا سکه بدی؟");
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(5).GetComponent<Text>().text = "6";
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().Coin.SetActive(false);  //hide coin
                ShowBuy();
            }
            else
            {
                txneedscore.text = "۳۵۰۰";
                PanelNeed.SetActive(true);
                StartCoroutine("LiveNeed");
            }

        }
    }


    /// <summary>
    /// Fills the rest of the purchase panel and shows it. Child 2 gets the sprite stored under
    /// Character, which is the current selection, and child 6 gets "2". The current txsubject text
    /// is kept in textup, and child 8 of the character panel is hidden.
    /// </summary>
    void ShowBuy()
    {
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(2).GetComponent<Image>().sprite =
GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(6).GetComponent<Text>().text = "2";  //pic income
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().textup =
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().txsubject.text;  //save level
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelCharacter.transform.GetChild(8).gameObject.SetActive(false);  //coin in charcter panel hide
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.SetActive(true);
    }


    /// <summary>
    /// Charges n coins in animated steps. s is a quarter of the price (1000 → 250). AddCoin drops
    /// by the full n at once, and IE_MinesCoin starts with the target balance CountCoin − n. A
    /// price outside the six listed keeps the previous s.
    /// </summary>
    void MinesCoin(int n)
    {
        if (n == 1000)
            s = 250;
        else if (n == 2000)
            s = 500;
        else if (n == 1500)
            s = 375;
        else if (n == 3000)
            s = 750;
        else if (n == 3500)
            s = 875;
        else if (n == 4000)
            s = 1000;
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Coin();
        PlayerPrefs.SetInt("AddCoin", PlayerPrefs.GetInt("AddCoin") - n);
        StartCoroutine("IE_MinesCoin", PlayerPrefs.GetInt("CountCoin") - n);
       
    }

    /// <summary>
    /// Every 0.01 s it subtracts s from CountCoin and refreshes the home display, repeating while
    /// the balance is above m. With 1800 coins and price 1000, m = 800: the balance goes 1550,
    /// 1300, 1050, 800, then stops. Because s is exactly a quarter of the price, the balance lands
    /// on m.
    /// </summary>
    IEnumerator IE_MinesCoin(int m)
    {
        yield return new WaitForSeconds(0.01f);
        PlayerPrefs.SetInt("CountCoin", PlayerPrefs.GetInt("CountCoin") - s);
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowCoin();
        if (PlayerPrefs.GetInt("CountCoin") > m)
            StartCoroutine("IE_MinesCoin", m);
    }



    /// <summary>
    /// Hides the need panel two seconds after it was shown, unless a new click stops it first.
    /// </summary>
    IEnumerator LiveNeed()
    {
        yield return new WaitForSeconds(2);
        PanelNeed.SetActive(false);
    }


    /// <summary>
    /// Turns on live name validation in Update while the player types.
    /// </summary>
    public void CheckName()
    {
        check = true;

    }
    /// <summary>
    /// An empty name shows the error and returns. Otherwise the name is saved as Name and
    /// updateuser is set to yes before the server update is sent.
    /// </summary>
    public void Clk_Save()
    {
        check = false;
        if (txname.text == "")
        {
            errortext.SetActive(true);
            return;

        }
        SaveGreen.SetActive(true);
        string a = txname.text;
        // Uppercases the first letter and lowercases the rest, so "pLAYER" becomes "Player". For a
        // one-letter name the second Substring is empty, so "a" becomes "A".
        a = a.Substring(0, 1).ToUpper() + a.Substring(1, a.Length - 1).ToLower();
        PlayerPrefs.SetString("Name", a);
        PlayerPrefs.SetString("updateuser", "yes");
        GameObject.Find("Server").GetComponent<Sc_Server>().UpdeateUserToServer();
    }



    /// <summary>
    /// Only while check is set, it shows or hides errortext every frame from the name length.
    /// </summary>
    private void Update()
    {
        if (check)
        {
            if (txname.text.Length == 0)
                errortext.SetActive(true);
            else
                errortext.SetActive(false);
        }
    }


    //click to Friend
    public void ClkFriend()
    {

    }
}
