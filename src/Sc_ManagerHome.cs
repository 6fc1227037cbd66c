/*
 * Drives the home scene: it shows and hides UI panels, keeps the title text, the coin button and
 * the menu icon in step with them, and reads and writes PlayerPrefs keys that act as state shared
 * with the game scene and other scripts. Awake gates the screen on the MciGame, AccessMode and
 * AccessGame keys. Start then opens either the group score screen or the home menu, depending on
 * the Game key. Button handlers switch between record, message, character, help and achievement
 * panels, and BackToHome brings back the menu. Local leaderboards come from PlayerPrefs; week,
 * month and global ones start a Sc_Server request, and ShowScore lays out a flat string list of
 * rows only while the active field is not "local". The PanelNumber methods step through a phone
 * entry and a four-digit code, and OkInsert_Start sets MciGame to True and refreshes the whole
 * screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Sc_ManagerHome : MonoBehaviour
{
    /// <summary>
    /// tx_name, tx_time and tx_move are read only at index 5, for the player's own row shown below
    /// the top ten, so each array needs at least six entries.
    /// </summary>
    public Text[] tx_name;

    public Text[] tx_time;

    public Text[] tx_move;

    /// <summary>
    /// Holds the ten leaderboard rows, and every loop here runs to index 9, so the array needs ten
    /// entries. Child 3 of a row is the name, child 4 the time and child 5 the move count. In rows
    /// 0–2, child 7 is the avatar and child 8 holds the user id; in rows 3–9 those roles move down
    /// to children 6 and 7.
    /// </summary>
    public GameObject[] Record;

    public GameObject PanelHome;

    public GameObject PanelRecord;

    public GameObject PanelGroup;

    public GameObject PanelJoinGroup;

    public GameObject PanelCharacter;

    public GameObject PanelScore;

    public GameObject PanelAchivment;

    public GameObject PanelHelp;

    public GameObject PanelExit;

    public GameObject PanelUpdate;

    public GameObject PanelEndTest;

    public GameObject PanelMode;

    public GameObject PanelDirect;

    public GameObject PanelNumber;

    public GameObject PanelAds;

    public GameObject HelpPanel;

    public GameObject PanelBuy;

    public GameObject ScoreBtn;

    public GameObject HomeBtn;

    public GameObject Coin;

    public GameObject imageUSer;

    public Text txScoreUSer;

    public Text txRateUSer;

    public GameObject tpuzzleJoin;

    public GameObject Lev;

    public GameObject scrollm;

    public GameObject backscoreme;

    public GameObject menu1;

    public GameObject menu2;

    private Vector2 pos;

    public Text tx_username;

    public GameObject gm_Name;

    public GameObject gm_Other;

    public GameObject scrolmanag;

    public GameObject local;

    public GameObject global;

    public GameObject mutef;

    public GameObject connect;

    public GameObject other_con;

    public GameObject other_con1;

    public GameObject medal;

    public Text rank;

    public GameObject Server;

    public Color[] co;

    public GameObject LockCharacterL1;

    public GameObject LockCharacterL2;

    public GameObject[] Achivment;

    public Sprite[] spr_Character;

    public Text txsubject;

    public GameObject[] HelpCharacter;

    public GameObject PanelDataUser;

    public GameObject btn_direct;

    public Text txCoin;

    public Text txnumber;

    /// <summary>
    /// Counts DeleteData presses. It is an instance field that is never saved, so it starts at zero
    /// again whenever the scene loads.
    /// </summary>
    private int delete;

    public GameObject backclk;

    /// <summary>
    /// X positions for the tab highlight `backclk`: index 0 local, 1 week, 2 month, 3 global. It
    /// needs four entries.
    /// </summary>
    public float[] posclk;

    /// <summary>
    /// Names the leaderboard tab on show: "local", "week", "month" or "global". ShowScore ignores
    /// any list while it is "local", so a remote result that arrives after the user has gone back
    /// to the local tab is not drawn over the local rows.
    /// </summary>
    public string active = "local";

    /// <summary>
    /// Keeps the title text from before a user-data popup opened, so that ExitBuyCoin or
    /// Btn_ExitPanelDataUser can put it back when the popup closes.
    /// </summary>
    public string textup;

    /// <summary>
    /// Chooses which PanelNumber step Backnumber returns to: 1 for child 1, 2 for child 2. Only
    /// ShowError sets it; while it is still 0, Backnumber does nothing.
    /// </summary>
    private int numberback;

    private void Awake()
    {
        // Replaces any inspector value with the scene object named "Server". Every Sc_Server call
        // in this class goes through this reference.
        Server = GameObject.Find("Server");
        // When MciGame is exactly "False", Awake only prepares the number panel and returns, so
        // the server update, the access checks, the achievement icons, the avatar, the news badge
        // and the coin text are all skipped. A key that was never written reads as an empty
        // string, which is not "False", so that case takes the full path below.
        if (PlayerPrefs.GetString("MciGame") == "False")
        {
            JoinTPuzzle();
            return;
        }
        // Sets HelpGame to "false" here; HelpGame sets it to "true" just before the game scene
        // loads.
        Server.GetComponent<Sc_Server>().UpdeateUserToServer();
        PlayerPrefs.SetString("HelpGame", "false");
        CheckMci();
        // Only the first matching branch runs. AccessMode "1" is used once: it is reset to "0" at
        // once, so the mode panel opens on a single visit only. In every other case AccessGame
        // decides whether the coin and message buttons are shown.
        if (PlayerPrefs.GetString("AccessMode") == "1")
        {
            PlayerPrefs.SetString("AccessMode", "0");
            Coin.SetActive(false);
            btn_direct.SetActive(false);
            // Children 2, 3 and 4 of PanelMode take the player's avatar and two texts stored in
            // PlayerPrefs. The avatar index comes from the Character key and must fall inside
            // PicLoad.Character.
            PanelMode.transform.GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
            PanelMode.transform.GetChild(3).GetComponent<Text>().text = Fa.faConvertLine(PlayerPrefs.GetString("modetext1"));
            PanelMode.transform.GetChild(4).GetComponent<Text>().text = Fa.faConvertLine(PlayerPrefs.GetString("modetext2"));
            PanelMode.SetActive(true);
        }
        else if (PlayerPrefs.GetString("AccessGame") == "0")
        {
            Coin.SetActive(true);
            btn_direct.SetActive(true);
        }
        else if (PlayerPrefs.GetString("AccessGame") == "1" && PlayerPrefs.GetInt("checkacces") == 0)
        {
            Coin.SetActive(false);
            btn_direct.SetActive(false);
            // Setting checkacces to 1 means the update panel opens only once, even while
            // AccessGame stays "1". Later visits fall to the final else branch and show the coin
            // and message buttons.
            PlayerPrefs.SetInt("checkacces", 1);
            PanelUpdate.transform.GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
            PanelUpdate.transform.GetChild(3).GetComponent<Text>().text = Fa.faConvertLine(PlayerPrefs.GetString("versiontext1"));
            PanelUpdate.transform.GetChild(4).GetComponent<Text>().text = Fa.faConvertLine(PlayerPrefs.GetString("versiontext2"));
            // StateExit "0" shows child 1 and hides child 6 of the update panel. Any other value,
            // including a missing key that reads as "", does the reverse.
            if (PlayerPrefs.GetString("StateExit") == "0")
            {
                PanelUpdate.transform.GetChild(1).gameObject.SetActive(true);
                PanelUpdate.transform.GetChild(6).gameObject.SetActive(false);
            }
            else
            {
                PanelUpdate.transform.GetChild(6).gameObject.SetActive(true);
                PanelUpdate.transform.GetChild(1).gameObject.SetActive(false);
            }
            PanelUpdate.SetActive(true);
        }
        else
        {
            Coin.SetActive(true);
            btn_direct.SetActive(true);
        }
        // These refreshes run on every path that did not return early above, whichever access
        // branch was taken.
        CheckAchivment();
        ChangeImageUSer();
        CountNews();
        ShowCoin();
    }

    /// <summary>
    /// Brings back the coin and message buttons that the update branch of Awake hid, plays the
    /// button sound and closes the panel. ExitPanleMode does the same for the mode panel.
    /// </summary>
    public void ExitPanleVersion()
    {
        Coin.SetActive(true);
        btn_direct.SetActive(true);
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelUpdate.SetActive(false);
    }

    public void ExitPanleMode()
    {
        Coin.SetActive(true);
        btn_direct.SetActive(true);
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelMode.SetActive(false);
    }

    /// <summary>
    /// Hands the request to Sc_Server without changing any panel here.
    /// </summary>
    public void DownloadNewVersion()
    {
        Server.GetComponent<Sc_Server>().DownloadNewVersion();
    }

    /// <summary>
    /// With no Name key the coin text is "0", whatever CountCoin holds. Otherwise it shows
    /// CountCoin, which reads as 0 when that key is absent.
    /// </summary>
    public void ShowCoin()
    {
        if (!PlayerPrefs.HasKey("Name"))
        {
            txCoin.text = "0";
        }
        else
        {
            txCoin.text = PlayerPrefs.GetInt("CountCoin").ToString();
        }
    }

    /// <summary>
    /// The text of PanelBuy child 6 works as a purpose code. "1" calls JoinGroup on the score
    /// manager. "2" buys the character whose number is the text of child 5. Any other text buys
    /// nothing. Each path then closes through ExitBuyCoin.
    /// </summary>
    public void BuyCoin()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        if (PanelBuy.transform.GetChild(6).GetComponent<Text>().text == "1")
        {
            PanelScore.transform.GetChild(0).GetComponent<Sc_ManagerScore>().JoinGroup();
        }
        else if (PanelBuy.transform.GetChild(6).GetComponent<Text>().text == "2")
        {
            // int.Parse throws if the child 5 text is not a plain integer, and the method then
            // stops before ExitBuyCoin.
            PanelCharacter.transform.GetChild(0).GetComponent<Sc_ManagerCharacter>().BuyCharacter(int.Parse(PanelBuy.transform.GetChild(5).GetComponent<Text>().text));
        }
        ExitBuyCoin();
    }

    /// <summary>
    /// Undoes what ClkCoin hid: the coin button always comes back, and the child read by the same
    /// "1"/"2" purpose code returns for the join-group or character panel. The title comes back
    /// from textup at size 30.
    /// </summary>
    public void ExitBuyCoin()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        Coin.SetActive(true);
        if (PanelBuy.transform.GetChild(6).GetComponent<Text>().text == "1")
        {
            PanelJoinGroup.transform.GetChild(6).gameObject.SetActive(true);
        }
        else if (PanelBuy.transform.GetChild(6).GetComponent<Text>().text == "2")
        {
            PanelCharacter.transform.GetChild(8).gameObject.SetActive(true);
        }
        // textup is set only by ClkCoin and ShowDataUserInScore. If neither has run yet, the title
        // becomes an empty string here.
        txsubject.text = textup;
        txsubject.fontSize = 30;
        PanelBuy.SetActive(false);
    }

    /// <summary>
    /// Opens the player's own data popup. It hides the coin button and the coin child of whichever
    /// panel is active, saves the title, then fills the avatar, score, rank, coin total and
    /// achievement slots from PlayerPrefs.
    /// </summary>
    public void ClkCoin()
    {
        Coin.SetActive(false);
        // Only the first active panel in this order has its coin child hidden. If none of them is
        // active, no child is hidden, but the popup still opens.
        if (PanelHome.active)
        {
            PanelHome.transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (PanelRecord.active)
        {
            PanelRecord.transform.GetChild(9).gameObject.SetActive(false);
        }
        else if (PanelGroup.active)
        {
            PanelGroup.transform.GetChild(6).gameObject.SetActive(false);
        }
        else if (PanelJoinGroup.active)
        {
            PanelJoinGroup.transform.GetChild(6).gameObject.SetActive(false);
        }
        else if (PanelCharacter.active)
        {
            PanelCharacter.transform.GetChild(8).gameObject.SetActive(false);
        }
        else if (PanelAchivment.active)
        {
            PanelAchivment.transform.GetChild(5).gameObject.SetActive(false);
        }
        // The title must be saved before the next line overwrites it, or the closing methods would
        // put back the player's name instead of the screen title.
        textup = txsubject.text;
        txsubject.text = PlayerPrefs.GetString("Name");
        txsubject.fontSize = 60;
        PanelDataUser.transform.GetChild(2).transform.GetChild(0).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        PanelDataUser.transform.GetChild(4).GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
        // A RankScore of 0, which is also the value read when the key is missing, counts as no
        // rank and shows "-".
        if (PlayerPrefs.GetInt("RankScore") == 0)
        {
            PanelDataUser.transform.GetChild(6).GetComponent<Text>().text = "-";
        }
        else
        {
            PanelDataUser.transform.GetChild(6).GetComponent<Text>().text = PlayerPrefs.GetInt("RankScore").ToString();
        }
        // When ShowCountCoin is 0 the total shown is AllCoin plus 30. For example, AllCoin 70
        // shows "100", while a ShowCountCoin of 55 shows "55" and ignores AllCoin.
        if (PlayerPrefs.GetInt("ShowCountCoin") == 0)
        {
            PanelDataUser.transform.GetChild(9).GetComponent<Text>().text = (PlayerPrefs.GetInt("AllCoin") + 30).ToString();
        }
        else
        {
            PanelDataUser.transform.GetChild(9).GetComponent<Text>().text = PlayerPrefs.GetInt("ShowCountCoin").ToString();
        }
        ShowAcBtnCoin();
        PanelDataUser.SetActive(true);
    }

    /// <summary>
    /// Fills the nine achievement slots of the data popup from local PlayerPrefs.
    /// ShowDataUserInScoreAchivment uses the same slot layout for another user's flags.
    /// </summary>
    private void ShowAcBtnCoin()
    {
        // Every slot first gets its column default, sprite 3, 4 or 5, so that a slot reached on an
        // earlier opening does not keep its upgraded sprite when the value is lower now.
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(0).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(3).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(6).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(1).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(4).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(7).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(2).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(5).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(8).GetComponent<Image>()
            .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
        // Slots 0, 3 and 6 follow AchivCount3, AchivCount4 and AchivCount2, each needing at least
        // 5. Slots 1, 4 and 7 follow the AchivWin1–3 flags, and slots 2, 5 and 8 follow
        // AchivCount1 at 50, 100 and 200. Each reached slot gets sprite 0, 1 or 2 by its row.
        if (PlayerPrefs.GetInt("AchivCount3") >= 5)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(0).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (PlayerPrefs.GetInt("AchivCount4") >= 5)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(3).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (PlayerPrefs.GetInt("AchivCount2") >= 5)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(6).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        // The AchivWin1–3 flags are written by CheckAchivment and not here. A win count that
        // crossed a threshold after the last CheckAchivment call does not appear until that method
        // runs again.
        if (PlayerPrefs.GetInt("AchivWin1") == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(1).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (PlayerPrefs.GetInt("AchivWin2") == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(4).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (PlayerPrefs.GetInt("AchivWin3") == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(7).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        // The three AchivCount1 checks are independent. For example, AchivCount1 = 120 upgrades
        // slots 2 and 5 but leaves slot 8 on its default sprite.
        if (PlayerPrefs.GetInt("AchivCount1") >= 50)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(2).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (PlayerPrefs.GetInt("AchivCount1") >= 100)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(5).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (PlayerPrefs.GetInt("AchivCount1") >= 200)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(8).GetComponent<Image>()
                .sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
    }

    /// <summary>
    /// Nothing changes when there is no Name key, so the badge keeps whatever state it had.
    /// Otherwise a positive CountNewsUser shows badge child 0 with that number, and zero or less
    /// hides it.
    /// </summary>
    private void CountNews()
    {
        if (PlayerPrefs.HasKey("Name"))
        {
            int countNews = PlayerPrefs.GetInt("CountNewsUser");
            if (countNews > 0)
            {
                btn_direct.transform.GetChild(0).gameObject.SetActive(true);
                btn_direct.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = countNews.ToString();
            }
            else
            {
                btn_direct.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets the three home achievement icons to the highest tier reached in each group. It also
    /// turns the AchivWin count into the persistent AchivWin1–3 flags that ShowAcBtnCoin reads.
    /// </summary>
    private void CheckAchivment()
    {
        // The order sets priority: AchivCount2 wins over AchivCount4, which wins over AchivCount3.
        // If none is at least 5, the icon keeps its current sprite, because no default is applied
        // here.
        if (PlayerPrefs.GetInt("AchivCount2") >= 5)
        {
            Achivment[0].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        else if (PlayerPrefs.GetInt("AchivCount4") >= 5)
        {
            Achivment[0].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        else if (PlayerPrefs.GetInt("AchivCount3") >= 5)
        {
            Achivment[0].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        // These flags are only ever set to 1 here and never cleared, so a later drop in AchivWin
        // does not undo them. For example, AchivWin 12 sets AchivWin1 and AchivWin2 but not
        // AchivWin3.
        if (PlayerPrefs.GetInt("AchivWin") >= 5)
        {
            PlayerPrefs.SetInt("AchivWin1", 1);
        }
        if (PlayerPrefs.GetInt("AchivWin") >= 10)
        {
            PlayerPrefs.SetInt("AchivWin2", 1);
        }
        if (PlayerPrefs.GetInt("AchivWin") >= 20)
        {
            PlayerPrefs.SetInt("AchivWin3", 1);
        }
        // The flags are checked from highest to lowest, so with AchivWin 12 icon 1 gets sprite 1
        // (the second tier).
        if (PlayerPrefs.GetInt("AchivWin3") == 1)
        {
            Achivment[1].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        else if (PlayerPrefs.GetInt("AchivWin2") == 1)
        {
            Achivment[1].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        else if (PlayerPrefs.GetInt("AchivWin1") == 1)
        {
            Achivment[1].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        // Same highest-first choice on AchivCount1. For example, 150 passes the 100 check and
        // shows sprite 1, while 49 matches no branch and leaves the icon unchanged.
        if (PlayerPrefs.GetInt("AchivCount1") >= 200)
        {
            Achivment[2].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        else if (PlayerPrefs.GetInt("AchivCount1") >= 100)
        {
            Achivment[2].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        else if (PlayerPrefs.GetInt("AchivCount1") >= 50)
        {
            Achivment[2].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
    }

    /// <summary>
    /// Puts the player's avatar on the home screen and resets the rate text to "0". Start and
    /// BackToHome call ShowRateScore right after this, which replaces that "0" with the real rank
    /// or "-".
    /// </summary>
    private void ChangeImageUSer()
    {
        imageUSer.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        txRateUSer.text = "0";
    }

    private void ShowRateScore()
    {
        txScoreUSer.text = PlayerPrefs.GetInt("Score").ToString();
        if (PlayerPrefs.GetInt("RankScore") == 0)
        {
            txRateUSer.text = "-";
        }
        else
        {
            txRateUSer.text = PlayerPrefs.GetInt("RankScore").ToString();
        }
    }

    /// <summary>
    /// Runs after Awake, even when Awake returned early. A Game value of "Group" opens the score
    /// screen straight away, and any other value shows the home menu.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.GetString("Game") == "Group")
        {
            // PicStart 1 is stored on this path as well, so the next game-scene load starts from
            // picture 1 unless a ClkPic method changes it first.
            PlayerPrefs.SetInt("PicStart", 1);
            txsubject.text = Fa.faConvert("مسابقه آنلاین گروهی");
            txsubject.fontSize = 30;
            PanelHome.SetActive(false);
            menu1.SetActive(false);
            menu2.SetActive(true);
            // The menu2 icon sprite also acts as state for BtnCharacter2. Sprite 0 with this
            // position and scale means the button leads to the character panel.
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[0];
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(-4.96f, -4.96f);
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
            PanelScore.SetActive(true);
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().CheckState();
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connectrecord.GetComponent<Text>().text = "Connection...";
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().panelnamerecord.SetActive(false);
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connectrecord.SetActive(true);
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Sc_Connection>().Dot_Start();
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().ShowPic();
            // Values under 6 go straight to GetUSer, including 0 when the key is missing. Any
            // larger value is replaced by 1; for example, UpGroup 7 requests 1.
            if (PlayerPrefs.GetInt("UpGroup") < 6)
            {
                GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().GetUSer(PlayerPrefs.GetInt("UpGroup"));
            }
            else
            {
                GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().GetUSer(1);
            }
            ChangeMute();
        }
        else
        {
            txsubject.text = "T Puzzle";
            txsubject.fontSize = 60;
            PanelScore.SetActive(false);
            menu2.SetActive(false);
            PanelHome.SetActive(true);
            menu1.SetActive(true);
        }
        ShowRateScore();
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Music();
        GameObject.Find("PicGame").GetComponent<PicLoad>().CheckMute();
        // StartRnd is cleared each time the home scene starts.
        PlayerPrefs.SetInt("StartRnd", 0);
    }

    /// <summary>
    /// Escape closes the top popup first: the user-data popup, then the help popup, then the ads
    /// panel. With none of those open, it asks to quit from the home panel and goes back home from
    /// any other panel.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PanelDataUser.active)
            {
                Btn_ExitPanelDataUser();
            }
            else if (HelpPanel.active)
            {
                Btn_ExitHelpPanel();
            }
            else if (PanelAds.active)
            {
                PanelDirect.transform.GetChild(0).GetComponent<Sc_ManagerDirect>().CloseAds();
            }
            else
            {
                if (PanelHome.active)
                {
                    // On the home panel Escape only opens the exit prompt, with the player's
                    // avatar on child 2. QuitGame runs only if that prompt is confirmed.
                    PanelExit.SetActive(true);
                    PanelExit.transform.GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
                    return;
                }
                BackToHome();
            }
        }
    }

    public void ClosePanelExit()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelExit.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Passes the toggle to PicLoad.UnMute. Unlike muteScore, it does not refresh any button
    /// sprite.
    /// </summary>
    public void mute()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().UnMute();
    }

    /// <summary>
    /// After PicLoad.UnMute, the sprite of the scene object named "btn_Mute1" is chosen from the
    /// Mute key: spr_mute[1] for "true" and spr_mute[0] for anything else.
    /// </summary>
    public void muteScore()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().UnMute();
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            GameObject.Find("btn_Mute1").GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().spr_mute[1];
        }
        else
        {
            GameObject.Find("btn_Mute1").GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().spr_mute[0];
        }
    }

    /// <summary>
    /// Each press counts up. On exactly the third press in the same scene session, every
    /// PlayerPrefs key is deleted and the application quits. The counter is not saved, so presses
    /// spread across scene loads do not add up.
    /// </summary>
    public void DeleteData()
    {
        delete++;
        if (delete == 3)
        {
            print("RESET");
            PlayerPrefs.DeleteAll();
            QuitGame();
        }
    }

    /// <summary>
    /// Levels 1 and 2 need only the scroll view to rest on that level. They have no NumPuzzle or
    /// MciGame check.
    /// </summary>
    public void ClkPic_1()
    {
        if (scrollm.GetComponent<ScrollManager>().level == 1)
        {
            PlayerPrefs.SetInt("PicStart", 1);
            StartSceneGame();
        }
    }

    public void ClkPic_2()
    {
        if (scrollm.GetComponent<ScrollManager>().level == 2)
        {
            PlayerPrefs.SetInt("PicStart", 2);
            StartSceneGame();
        }
    }

    /// <summary>
    /// Levels 3 to 24 share one pattern for level N. The scroll view must rest on N. With MciGame
    /// "False", NumPuzzle must be greater than N - 2; with MciGame "True", NumPuzzle must be at
    /// least N - 2. With any other MciGame value, nothing starts.
    /// </summary>
    public void ClkPic_3()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 3)
        {
            return;
        }
        // For example, ClkPic_7 with MciGame "False" needs NumPuzzle of 6 or more. With "True" it
        // needs 5 or more, since level is 7 there and 7 - 2 = 5.
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 1)
        {
            PlayerPrefs.SetInt("PicStart", 3);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 3);
            StartSceneGame();
        }
    }

    public void ClkPic_4()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 4)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 2)
        {
            PlayerPrefs.SetInt("PicStart", 4);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 4);
            StartSceneGame();
        }
    }

    public void ClkPic_5()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 5)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 3)
        {
            PlayerPrefs.SetInt("PicStart", 5);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 5);
            StartSceneGame();
        }
    }

    public void ClkPic_6()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 6)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 4)
        {
            PlayerPrefs.SetInt("PicStart", 6);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 6);
            StartSceneGame();
        }
    }

    public void ClkPic_7()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 7)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 5)
        {
            PlayerPrefs.SetInt("PicStart", 7);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 7);
            StartSceneGame();
        }
    }

    public void ClkPic_8()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 8)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 6)
        {
            PlayerPrefs.SetInt("PicStart", 8);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 8);
            StartSceneGame();
        }
    }

    public void ClkPic_9()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 9)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 7)
        {
            PlayerPrefs.SetInt("PicStart", 9);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 9);
            StartSceneGame();
        }
    }

    public void ClkPic_10()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 10)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 8)
        {
            PlayerPrefs.SetInt("PicStart", 10);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 10);
            StartSceneGame();
        }
    }

    public void ClkPic_11()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 11)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 9)
        {
            PlayerPrefs.SetInt("PicStart", 11);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 11);
            StartSceneGame();
        }
    }

    public void ClkPic_12()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 12)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 10)
        {
            PlayerPrefs.SetInt("PicStart", 12);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 12);
            StartSceneGame();
        }
    }

    public void ClkPic_13()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 13)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 11)
        {
            PlayerPrefs.SetInt("PicStart", 13);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 13);
            StartSceneGame();
        }
    }

    public void ClkPic_14()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 14)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 12)
        {
            PlayerPrefs.SetInt("PicStart", 14);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 14);
            StartSceneGame();
        }
    }

    public void ClkPic_15()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 15)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 13)
        {
            PlayerPrefs.SetInt("PicStart", 15);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 15);
            StartSceneGame();
        }
    }

    public void ClkPic_16()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 16)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 14)
        {
            PlayerPrefs.SetInt("PicStart", 16);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 16);
            StartSceneGame();
        }
    }

    public void ClkPic_17()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 17)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 15)
        {
            PlayerPrefs.SetInt("PicStart", 17);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 17);
            StartSceneGame();
        }
    }

    public void ClkPic_18()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 18)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 16)
        {
            PlayerPrefs.SetInt("PicStart", 18);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 18);
            StartSceneGame();
        }
    }

    public void ClkPic_19()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 19)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 17)
        {
            PlayerPrefs.SetInt("PicStart", 19);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 19);
            StartSceneGame();
        }
    }

    public void ClkPic_20()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 20)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 18)
        {
            PlayerPrefs.SetInt("PicStart", 20);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 20);
            StartSceneGame();
        }
    }

    public void ClkPic_21()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 21)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 19)
        {
            PlayerPrefs.SetInt("PicStart", 21);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 21);
            StartSceneGame();
        }
    }

    public void ClkPic_22()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 22)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 20)
        {
            PlayerPrefs.SetInt("PicStart", 22);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 22);
            StartSceneGame();
        }
    }

    public void ClkPic_23()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 23)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 21)
        {
            PlayerPrefs.SetInt("PicStart", 23);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 23);
            StartSceneGame();
        }
    }

    public void ClkPic_24()
    {
        if (scrollm.GetComponent<ScrollManager>().level != 24)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 22)
        {
            PlayerPrefs.SetInt("PicStart", 24);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 24);
            StartSceneGame();
        }
    }

    public void ClkPic_25()
    {
        // This early return already requires NumPuzzle of at least 23. The "True" branch below
        // therefore always passes, and the "False" branch still needs 24 or more.
        if (scrollm.GetComponent<ScrollManager>().level != 25 || PlayerPrefs.GetInt("NumPuzzle") < scrollm.GetComponent<ScrollManager>().level - 2)
        {
            return;
        }
        if (PlayerPrefs.GetString("MciGame") == "False" && PlayerPrefs.GetInt("NumPuzzle") > 23)
        {
            PlayerPrefs.SetInt("PicStart", 25);
            StartSceneGame();
        }
        else if (PlayerPrefs.GetString("MciGame") == "True" && PlayerPrefs.GetInt("NumPuzzle") >= scrollm.GetComponent<ScrollManager>().level - 2)
        {
            PlayerPrefs.SetInt("PicStart", 25);
            StartSceneGame();
        }
    }

    /// <summary>
    /// Sets Game to "Home" before loading, so Start takes the home-menu path when this scene opens
    /// again, unless another script sets Game to "Group" first. CountRefresh and CountShow are set
    /// to 2 and 5 for the game scene to read.
    /// </summary>
    private void StartSceneGame()
    {
        PlayerPrefs.SetInt("CountRefresh", 2);
        PlayerPrefs.SetInt("CountShow", 5);
        PlayerPrefs.SetString("Game", "Home");
        Application.LoadLevel("Scene_Game");
    }

    /// <summary>
    /// Opens the online score screen. It updates the user on the server, swaps the menu to its
    /// second form with icon sprite 0, shows PanelScore, and gets the score manager ready with both
    /// match buttons on lockmatch[1] and the connection indicator running.
    /// </summary>
    public void Btn_record()
    {
        txsubject.text = Fa.faConvert("مسابقه آنلاین و نمایش برترین ها");
        txsubject.fontSize = 30;
        Server.GetComponent<Sc_Server>().UpdeateUserToServer();
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelHome.SetActive(false);
        menu1.SetActive(false);
        menu2.SetActive(true);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[0];
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(-4.96f, -4.96f);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
        PanelScore.SetActive(true);
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().HideMessage();
        // Both buttons get lockmatch[1] before CheckState runs, so CheckState starts from that
        // sprite on every opening.
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().Btn[0].GetComponent<Image>().sprite = GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().lockmatch[1];
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().Btn[1].GetComponent<Image>().sprite = GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().lockmatch[1];
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().CheckState();
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Text>().text = "Connection...";
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().panelname.SetActive(false);
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.SetActive(true);
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Sc_Connection>().Dot_Start();
        ChangeMute();
    }

    /// <summary>
    /// Opens the message panel with a fixed Persian title and asks the scene object "ManagerDirect"
    /// to fetch news.
    /// </summary>
    public void Btn_Direct()
    {
        txsubject.text = Fa.faConvert("مرکز پیام");
        txsubject.fontSize = 30;
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelHome.SetActive(false);
        menu1.SetActive(false);
        menu2.SetActive(true);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[0];
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(-4.96f, -4.96f);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
        PanelDirect.SetActive(true);
        GameObject.Find("ManagerDirect").GetComponent<Sc_ManagerDirect>().GetNews();
        ChangeMute();
    }

    /// <summary>
    /// Opens the character panel. When MciGame is "True", the tpuzzleJoin button is shown with a
    /// fixed Persian label. CheckMciShow may open the number panel on top when MciGame is "False".
    /// </summary>
    public void Btn_Character()
    {
        if (PlayerPrefs.GetString("MciGame") == "True")
        {
            tpuzzleJoin.SetActive(true);
            tpuzzleJoin.transform.GetChild(2).GetComponent<Text>().text = Fa.faConvert("لغو عضویت");
        }
        txsubject.text = Fa.faConvert("تغییر نام و آواتار");
        txsubject.fontSize = 30;
        CheckMciShow();
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelHome.SetActive(false);
        menu1.SetActive(false);
        menu2.SetActive(true);
        // Icon sprite 1 with this offset and scale marks the character or achievement screens for
        // BtnCharacter2, which then leads to the records panel.
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[1];
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(3.6f, 2.8f);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1.1f, 0.78f);
        PanelCharacter.SetActive(true);
        GameObject.Find("Manager_Character").GetComponent<Sc_ManagerCharacter>().HideMesage();
        GameObject.Find("Manager_Character").GetComponent<Sc_ManagerCharacter>().Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        ChangeMute();
    }

    /// <summary>
    /// Opens the help panel. Every HelpCharacter image gets the player's avatar, and the help
    /// content is moved back to (0, -700) so each opening starts at the same scroll position.
    /// </summary>
    public void Btn_Help()
    {
        txsubject.text = Fa.faConvert("آموزش تکنیک های بازی");
        txsubject.fontSize = 30;
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelHome.SetActive(false);
        menu1.SetActive(false);
        menu2.SetActive(true);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[0];
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(-4.96f, -4.96f);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
        for (int i = 0; i < HelpCharacter.Length; i++)
        {
            HelpCharacter[i].GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        }
        PanelHelp.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0f, -700f);
        PanelHelp.SetActive(true);
        ChangeMute();
    }

    /// <summary>
    /// Codes "Ac", "Re", "Sc", "Ch" and "Ma" pick one of children 3–7 or 8. Any other code leaves
    /// all of them hidden, but the popup still opens with the avatar on child 2.
    /// </summary>
    public void Btn_ShowHelpPanel(string str)
    {
        Coin.SetActive(false);
        HelpPanel.transform.GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        // Children 3 to 8 are hidden first, so exactly one of them, or none, is showing after the
        // code is matched.
        for (int i = 3; i < 9; i++)
        {
            HelpPanel.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (str == "Ac")
        {
            HelpPanel.transform.GetChild(3).gameObject.SetActive(true);
        }
        else if (str == "Re")
        {
            HelpPanel.transform.GetChild(4).gameObject.SetActive(true);
        }
        else if (str == "Sc")
        {
            HelpPanel.transform.GetChild(5).gameObject.SetActive(true);
        }
        else if (str == "Ch")
        {
            HelpPanel.transform.GetChild(6).gameObject.SetActive(true);
        }
        else if (str == "Ma")
        {
            // For "Ma", a StateGroup of "EndTime" shows child 7; any other value shows child 8.
            if (PlayerPrefs.GetString("StateGroup") == "EndTime")
            {
                HelpPanel.transform.GetChild(7).gameObject.SetActive(true);
            }
            else
            {
                HelpPanel.transform.GetChild(8).gameObject.SetActive(true);
            }
        }
        HelpPanel.SetActive(true);
    }

    /// <summary>
    /// Brings back the coin button that Btn_ShowHelpPanel hid, plays the button sound and closes
    /// the popup.
    /// </summary>
    public void Btn_ExitHelpPanel()
    {
        Coin.SetActive(true);
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        HelpPanel.SetActive(false);
    }

    /// <summary>
    /// Acts on the menu2 icon sprite, compared by reference. With sprite 0 it opens the character
    /// panel and sets sprite 1; with sprite 1 it opens the records panel and sets sprite 0, so
    /// repeated presses alternate. Any other sprite does nothing except hide tpuzzleJoin.
    /// </summary>
    public void BtnCharacter2()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        tpuzzleJoin.SetActive(false);
        // tpuzzleJoin is hidden above and shown again here only when MciGame is "True".
        if (menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite == spr_Character[0])
        {
            if (PlayerPrefs.GetString("MciGame") == "True")
            {
                tpuzzleJoin.SetActive(true);
                tpuzzleJoin.transform.GetChild(2).GetComponent<Text>().text = Fa.faConvert("لغو عضویت");
            }
            txsubject.text = Fa.faConvert("تغییر نام و آواتار");
            txsubject.fontSize = 30;
            PanelAchivment.SetActive(false);
            PanelGroup.SetActive(false);
            PanelHome.SetActive(false);
            PanelDirect.SetActive(false);
            PanelJoinGroup.SetActive(false);
            PanelHelp.SetActive(false);
            PanelRecord.SetActive(false);
            PanelScore.SetActive(false);
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[1];
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(3.6f, 2.8f);
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1.1f, 0.78f);
            PanelCharacter.SetActive(true);
            GameObject.Find("Manager_Character").GetComponent<Sc_ManagerCharacter>().HideMesage();
            GameObject.Find("Manager_Character").GetComponent<Sc_ManagerCharacter>().Charater.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
            ChangeMute();
        }
        else if (menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite == spr_Character[1])
        {
            // From here on the steps match Btn_Score, except that the character and achievement
            // panels are hidden instead of the home panel. The icon settings are written twice,
            // and the second write sets the same values.
            txsubject.text = Fa.faConvert("نمایش رکوردها");
            txsubject.fontSize = 30;
            rank.text = "";
            backscoreme.SetActive(false);
            medal.SetActive(false);
            if (connect.active)
            {
                connect.GetComponent<Sc_Connection>().Dot_Stop();
            }
            connect.SetActive(false);
            other_con.SetActive(true);
            // Swapping the two tab colours toggles them, so each press flips the highlight.
            // ShowScore_Local is then called with "Pic1", which is not "local", so it adds no
            // second swap.
            Color color = local.GetComponent<Image>().color;
            local.GetComponent<Image>().color = global.GetComponent<Image>().color;
            global.GetComponent<Image>().color = color;
            ShowScore_Local("Pic1");
            gm_Other.SetActive(true);
            PanelCharacter.SetActive(false);
            PanelAchivment.SetActive(false);
            menu1.SetActive(false);
            menu2.SetActive(true);
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[0];
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(-4.96f, -4.96f);
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[0];
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(-4.96f, -4.96f);
            menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
            PanelRecord.SetActive(true);
            ChangeMute();
        }
    }

    /// <summary>
    /// Opens the achievement panel with a fixed Persian title, puts the menu icon in its sprite 1
    /// state, and lets Sc_ManagerAchivment check which entries are open. CheckMciShow may open the
    /// number panel on top first.
    /// </summary>
    public void Btn_Achivment()
    {
        txsubject.text = Fa.faConvert("صندوقچه افتخارات");
        txsubject.fontSize = 30;
        CheckMciShow();
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelHome.SetActive(false);
        menu1.SetActive(false);
        menu2.SetActive(true);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[1];
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(3.6f, 2.8f);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1.1f, 0.78f);
        PanelAchivment.SetActive(true);
        GameObject.Find("Manager_Achivment").GetComponent<Sc_ManagerAchivment>().CheckOpenAchivment();
        ChangeMute();
    }

    /// <summary>
    /// Opens the records panel on the local tab. It clears the player rank row, stops the
    /// connection animation if it is running, and swaps the tab colours before ShowScore_Local
    /// fills the rows.
    /// </summary>
    public void Btn_Score()
    {
        txsubject.text = Fa.faConvert("نمایش رکوردها");
        txsubject.fontSize = 30;
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        rank.text = "";
        backscoreme.SetActive(false);
        medal.SetActive(false);
        if (connect.active)
        {
            connect.GetComponent<Sc_Connection>().Dot_Stop();
        }
        connect.SetActive(false);
        other_con.SetActive(true);
        Color color = local.GetComponent<Image>().color;
        local.GetComponent<Image>().color = global.GetComponent<Image>().color;
        global.GetComponent<Image>().color = color;
        ShowScore_Local("Pic1");
        gm_Other.SetActive(true);
        PanelHome.SetActive(false);
        menu1.SetActive(false);
        menu2.SetActive(true);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = spr_Character[0];
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localPosition = new Vector2(-4.96f, -4.96f);
        menu2.transform.GetChild(0).transform.GetChild(0).GetComponent<RectTransform>().transform.localScale = new Vector2(1f, 1f);
        PanelRecord.SetActive(true);
        ChangeMute();
    }

    /// <summary>
    /// Shows the ten local best results for the level chosen in scrolmanag's Sc_ManagerScore1.
    /// Names come from the Name key, and time and moves come from keys built from the slot and the
    /// level.
    /// </summary>
    public void ShowScore_Local(string pic)
    {
        // Moves the tab highlight to posclk[0]. Only x changes, and the current y is kept.
        backclk.GetComponent<RectTransform>().transform.localPosition = new Vector2(posclk[0], backclk.GetComponent<RectTransform>().transform.localPosition.y);
        medal.SetActive(false);
        if (connect.active)
        {
            connect.GetComponent<Sc_Connection>().Dot_Stop();
        }
        // Each row gets the local layout: child 1 is shown, and the avatar and id children are
        // hidden. The top three rows and the others hide different child pairs because their
        // children are ordered differently.
        for (int i = 0; i < 10; i++)
        {
            Record[i].SetActive(true);
            Record[i].transform.GetChild(1).gameObject.SetActive(true);
            if (i < 3)
            {
                Record[i].transform.GetChild(8).gameObject.SetActive(false);
                Record[i].transform.GetChild(7).gameObject.SetActive(false);
            }
            else
            {
                Record[i].transform.GetChild(7).gameObject.SetActive(false);
                Record[i].transform.GetChild(6).gameObject.SetActive(false);
            }
        }
        other_con1.transform.GetChild(6).gameObject.SetActive(false);
        // The list container goes back to (0, -300), the same position ShowScore uses for remote
        // lists.
        Record[0].transform.parent.transform.parent.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0f, -300f);
        connect.SetActive(false);
        other_con1.SetActive(true);
        rank.text = "";
        tx_name[5].text = "";
        tx_time[5].text = "";
        tx_move[5].text = "";
        // Setting active to "local" makes any later ShowScore call return without drawing. A
        // remote list that arrives late therefore cannot replace these rows.
        active = "local";
        // The colours are swapped only when the argument is exactly "local". The argument is then
        // overwritten on the next step, so it never picks the keys.
        if (pic == "local")
        {
            Color color = local.GetComponent<Image>().color;
            local.GetComponent<Image>().color = global.GetComponent<Image>().color;
            global.GetComponent<Image>().color = color;
        }
        backscoreme.SetActive(false);
        // For example, level 4 gives "Pic4", and slot 1 then reads "Score1Pic4" and "Move1Pic4".
        pic = "Pic" + scrolmanag.GetComponent<Sc_ManagerScore1>().level;
        Record[0].transform.GetChild(6).gameObject.SetActive(false);
        Record[1].transform.GetChild(6).gameObject.SetActive(false);
        Record[2].transform.GetChild(6).gameObject.SetActive(false);
        for (int j = 0; j < 10; j++)
        {
            Record[j].transform.GetChild(0).gameObject.SetActive(false);
            int slot = j + 1;
            Record[j].transform.GetChild(3).GetComponent<Text>().text = PlayerPrefs.GetString("Name");
            string key = "Score" + slot + pic;
            int time = PlayerPrefs.GetInt(key);
            // A missing key reads as 0 and shows "00:00". Any other value, such as 83, is
            // formatted by convertinttoTime as "01:23".
            if (time == 0)
            {
                Record[j].transform.GetChild(4).GetComponent<Text>().text = "00:00";
            }
            else
            {
                Record[j].transform.GetChild(4).GetComponent<Text>().text = convertinttoTime(time.ToString());
            }
            key = "Move" + slot + pic;
            Record[j].transform.GetChild(5).GetComponent<Text>().text = PlayerPrefs.GetInt(key).ToString();
        }
    }

    /// <summary>
    /// Only when MciGame is exactly "False": it hides the coin children of four panels and the coin
    /// button, then opens PanelNumber with only child 5 showing among children 2–6. For any other
    /// value it does nothing.
    /// </summary>
    public void CheckMciShow()
    {
        if (PlayerPrefs.GetString("MciGame") == "False")
        {
            PanelCharacter.transform.GetChild(8).gameObject.SetActive(false);
            PanelRecord.transform.GetChild(9).gameObject.SetActive(false);
            PanelAchivment.transform.GetChild(5).gameObject.SetActive(false);
            PanelScore.transform.GetChild(1).GetChild(6).gameObject.SetActive(false);
            Coin.SetActive(false);
            PanelNumber.transform.GetChild(7).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
            PanelNumber.transform.GetChild(2).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(4).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(5).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(6).gameObject.SetActive(false);
            PanelNumber.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the highlight to posclk[1], hides all ten rows and shows the "Connection..."
    /// indicator. It then asks Sc_Server for week scores of the chosen level. The rows appear again
    /// only when ShowScore runs while active is still "week".
    /// </summary>
    public void ShowScore_Week(string pic)
    {
        CheckMciShow();
        backclk.GetComponent<RectTransform>().transform.localPosition = new Vector2(posclk[1], backclk.GetComponent<RectTransform>().transform.localPosition.y);
        other_con1.SetActive(false);
        connect.GetComponent<Text>().text = "Connection...";
        for (int i = 0; i < 10; i++)
        {
            Record[i].SetActive(false);
        }
        connect.SetActive(true);
        // Stop comes before Start, so the dot animation starts over even if it was already running
        // from an earlier tab.
        connect.GetComponent<Sc_Connection>().Dot_Stop();
        connect.GetComponent<Sc_Connection>().Dot_Start();
        active = "week";
        // The colours swap only when the argument is exactly "week". The same rule holds for
        // "month" and "global" in the sibling methods.
        if (pic == "week")
        {
            Color color = local.GetComponent<Image>().color;
            local.GetComponent<Image>().color = global.GetComponent<Image>().color;
            global.GetComponent<Image>().color = color;
        }
        Server.GetComponent<Sc_Server>().GetScoreAsServer(scrolmanag.GetComponent<Sc_ManagerScore1>().level, "week");
    }

    /// <summary>
    /// Same steps as ShowScore_Week, with posclk[2], active "month" and the "month" period sent to
    /// the server.
    /// </summary>
    public void ShowScore_Month(string pic)
    {
        CheckMciShow();
        backclk.GetComponent<RectTransform>().transform.localPosition = new Vector2(posclk[2], backclk.GetComponent<RectTransform>().transform.localPosition.y);
        other_con1.SetActive(false);
        connect.GetComponent<Text>().text = "Connection...";
        for (int i = 0; i < 10; i++)
        {
            Record[i].SetActive(false);
        }
        connect.SetActive(true);
        connect.GetComponent<Sc_Connection>().Dot_Stop();
        connect.GetComponent<Sc_Connection>().Dot_Start();
        active = "month";
        if (pic == "month")
        {
            Color color = local.GetComponent<Image>().color;
            local.GetComponent<Image>().color = global.GetComponent<Image>().color;
            global.GetComponent<Image>().color = color;
        }
        Server.GetComponent<Sc_Server>().GetScoreAsServer(scrolmanag.GetComponent<Sc_ManagerScore1>().level, "month");
    }

    /// <summary>
    /// Same steps as ShowScore_Week, with posclk[3] and active "global". The server request passes
    /// an empty string as the period.
    /// </summary>
    public void ShowScore_Global(string pic)
    {
        CheckMciShow();
        backclk.GetComponent<RectTransform>().transform.localPosition = new Vector2(posclk[3], backclk.GetComponent<RectTransform>().transform.localPosition.y);
        other_con1.SetActive(false);
        connect.GetComponent<Text>().text = "Connection...";
        for (int i = 0; i < 10; i++)
        {
            Record[i].SetActive(false);
        }
        connect.SetActive(true);
        connect.GetComponent<Sc_Connection>().Dot_Stop();
        connect.GetComponent<Sc_Connection>().Dot_Start();
        active = "global";
        if (pic == "global")
        {
            Color color = local.GetComponent<Image>().color;
            local.GetComponent<Image>().color = global.GetComponent<Image>().color;
            global.GetComponent<Image>().color = color;
        }
        Server.GetComponent<Sc_Server>().GetScoreAsServer(scrolmanag.GetComponent<Sc_ManagerScore1>().level, "");
    }

    /// <summary>
    /// Turns a count of seconds in text form into mm:ss, with minutes padded to two digits below
    /// 10. For example, 7 gives "00:07", 45 gives "00:45", 125 gives "02:05" and 754 gives "12:34".
    /// From 100 minutes on, the minutes simply grow, so 6000 gives "100:00".
    /// </summary>
    private string convertinttoTime(string s)
    {
        // int.Parse throws a FormatException on text that is not an integer, so every caller must
        // pass digits only, with any quotes already removed.
        int seconds = int.Parse(s);
        string time = "";
        if (seconds == 0)
        {
            time = "00:00";
        }
        else if (seconds < 10)
        {
            time = "00:0" + seconds;
        }
        else if (seconds < 60)
        {
            time = "00:" + seconds;
        }
        else if (seconds > 59)
        {
            // Integer division and remainder split the total. For example, 754 / 60 = 12 and 754 %
            // 60 = 34.
            int minutes = seconds / 60;
            int rest = seconds % 60;
            if (minutes < 10)
            {
                time = "0" + minutes + ":";
                if (rest < 10)
                {
                    time = time + "0" + rest;
                }
                else
                {
                    time += rest;
                }
            }
            else
            {
                time = minutes + ":";
                if (rest < 10)
                {
                    time = time + "0" + rest;
                }
                else
                {
                    time += rest;
                }
            }
        }
        return time;
    }

    /// <summary>
    /// Lays out a remote leaderboard from a flat list of strings. Each of the ten rows takes five
    /// entries in a row: name, seconds, moves, character index and user id, so row j starts at 5 *
    /// j. The player's rank follows at index 50. Quotes are removed from every entry before it is
    /// used.
    /// </summary>
    public void ShowScore(List<string> score)
    {
        // The whole method is skipped while the local tab is active.
        if (active != "local")
        {
            connect.GetComponent<Sc_Connection>().Dot_Stop();
            connect.SetActive(false);
            // The remote layout hides child 1 and shows the avatar and id children. The avatar
            // Image stays disabled until the row's name is known to be real.
            for (int i = 0; i < 10; i++)
            {
                Record[i].SetActive(true);
                Record[i].transform.GetChild(1).gameObject.SetActive(false);
                if (i < 3)
                {
                    Record[i].transform.GetChild(7).gameObject.SetActive(true);
                    Record[i].transform.GetChild(8).gameObject.SetActive(true);
                    Record[i].transform.GetChild(7).GetComponent<Image>().enabled = false;
                }
                else
                {
                    Record[i].transform.GetChild(6).gameObject.SetActive(true);
                    Record[i].transform.GetChild(7).gameObject.SetActive(true);
                    Record[i].transform.GetChild(6).GetComponent<Image>().enabled = false;
                }
            }
            other_con1.SetActive(true);
            int index = 0;
            Record[0].transform.parent.transform.parent.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0f, -300f);
            Record[0].transform.GetChild(6).gameObject.SetActive(true);
            Record[1].transform.GetChild(6).gameObject.SetActive(true);
            Record[2].transform.GetChild(6).gameObject.SetActive(true);
            for (int j = 0; j < 10; j++)
            {
                Record[j].transform.GetChild(0).gameObject.SetActive(false);
                // For example, row 2 reads entries 10 (name), 11 (seconds), 12 (moves), 13
                // (character index) and 14 (user id).
                Record[j].transform.GetChild(3).GetComponent<Text>().text = score[index].Replace("\"", "");
                index++;
                Record[j].transform.GetChild(4).GetComponent<Text>().text = convertinttoTime(score[index].Replace("\"", ""));
                index++;
                Record[j].transform.GetChild(5).GetComponent<Text>().text = score[index].Replace("\"", "");
                index++;
                if (j < 3)
                {
                    // A row named exactly "No Name" keeps its avatar disabled, shows child 1 and
                    // hides the id child, so SentToServerIDUser has no id to read from it.
                    if (Record[j].transform.GetChild(3).GetComponent<Text>().text != "No Name")
                    {
                        Record[j].transform.GetChild(7).GetComponent<Image>().enabled = true;
                    }
                    else
                    {
                        Record[j].transform.GetChild(1).gameObject.SetActive(true);
                        Record[j].transform.GetChild(8).gameObject.SetActive(false);
                    }
                    // The sprite is set even for "No Name" rows, so their character entry must
                    // still be an integer inside PicLoad.Character, or int.Parse or the array
                    // index throws.
                    Record[j].transform.GetChild(7).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[int.Parse(score[index].Replace("\"", ""))];
                }
                else
                {
                    if (Record[j].transform.GetChild(3).GetComponent<Text>().text != "No Name")
                    {
                        Record[j].transform.GetChild(6).GetComponent<Image>().enabled = true;
                    }
                    else
                    {
                        Record[j].transform.GetChild(1).gameObject.SetActive(true);
                        Record[j].transform.GetChild(7).gameObject.SetActive(false);
                    }
                    Record[j].transform.GetChild(6).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[int.Parse(score[index].Replace("\"", ""))];
                }
                // Skips the character entry so that index points at the user id.
                index++;
                if (j < 3)
                {
                    Record[j].transform.GetChild(8).transform.GetChild(0).GetComponent<Text>().text = score[index].Replace("\"", "");
                }
                else
                {
                    Record[j].transform.GetChild(7).transform.GetChild(0).GetComponent<Text>().text = score[index].Replace("\"", "");
                }
                // After this step index points at the next row's name. After row 9 it equals 50,
                // which is the player's rank entry.
                index++;
            }
            // This read needs at least 51 entries for any rank value.
            string myRank = score[index].Replace("\"", "");
            rank.text = "";
            tx_name[5].text = "";
            tx_time[5].text = "";
            tx_move[5].text = "";
            backscoreme.SetActive(false);
            other_con1.transform.GetChild(6).gameObject.SetActive(false);
            // Ranks "1" to "10" highlight the matching row's child 0, which the row loop had just
            // hidden. Any other text, including an empty one, shows the separate player row with
            // the avatar, rank, name, time and moves.
            switch (myRank)
            {
                default:
                    other_con1.transform.GetChild(6).gameObject.SetActive(true);
                    other_con1.transform.GetChild(6).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
                    backscoreme.SetActive(true);
                    backscoreme.transform.GetComponent<RectTransform>().localPosition = new Vector2(0f, 3f);
                    // Rank text longer than three characters, such as "1234", gets font size 20 to
                    // fit; shorter text uses 30.
                    if (myRank.Length > 3)
                    {
                        rank.GetComponent<Text>().fontSize = 20;
                    }
                    else
                    {
                        rank.GetComponent<Text>().fontSize = 30;
                    }
                    // index is still 50 here. After the rank, entries 51 and 52 are the player's
                    // time in seconds and move count, so the list must hold 53 entries in this
                    // branch.
                    rank.text = score[index].Replace("\"", "");
                    index++;
                    tx_name[5].text = PlayerPrefs.GetString("Name");
                    tx_time[5].text = convertinttoTime(score[index].Replace("\"", ""));
                    index++;
                    tx_move[5].text = score[index].Replace("\"", "");
                    break;
                case "1":
                    Record[0].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "2":
                    Record[1].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "3":
                    Record[2].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "4":
                    Record[3].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "5":
                    Record[4].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "6":
                    Record[5].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "7":
                    Record[6].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "8":
                    Record[7].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "9":
                    Record[8].transform.GetChild(0).gameObject.SetActive(true);
                    break;
                case "10":
                    Record[9].transform.GetChild(0).gameObject.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Only syncs the shared mute button sprite with the Mute key, spr_mute[1] for "true" and
    /// spr_mute[0] otherwise. It leaves the key itself unchanged.
    /// </summary>
    public void ChangeMute()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            mutef.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().spr_mute[1];
        }
        else
        {
            mutef.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().spr_mute[0];
        }
    }

    /// <summary>
    /// Flips the Mute key between "true" and "false", sets the matching sprite, and then calls
    /// PicLoad.StopSound. A missing key counts as not "true", so the first press stores "true".
    /// </summary>
    public void ClkChangeMute()
    {
        if (PlayerPrefs.GetString("Mute") == "true")
        {
            mutef.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().spr_mute[0];
            PlayerPrefs.SetString("Mute", "false");
        }
        else
        {
            mutef.GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().spr_mute[1];
            PlayerPrefs.SetString("Mute", "true");
        }
        GameObject.Find("PicGame").GetComponent<PicLoad>().StopSound();
    }

    /// <summary>
    /// Goes back to the home menu from any panel. It refreshes the news badge, the join button
    /// state, the achievement icons, the avatar and the rank, restores the "T Puzzle" title at size
    /// 60, and resets the Lev element to (408, 15).
    /// </summary>
    public void BackToHome()
    {
        CountNews();
        txsubject.text = "T Puzzle";
        txsubject.fontSize = 60;
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelCharacter.SetActive(false);
        PanelRecord.SetActive(false);
        PanelGroup.SetActive(false);
        PanelScore.SetActive(false);
        PanelHelp.SetActive(false);
        PanelDirect.SetActive(false);
        PanelAchivment.SetActive(false);
        ScoreBtn.SetActive(true);
        PanelHome.SetActive(true);
        // CheckMci runs after PanelHome is shown, so the join button state is current on the
        // restored menu.
        CheckMci();
        CheckAchivment();
        menu1.SetActive(true);
        GameObject.Find("PicGame").GetComponent<PicLoad>().CheckMute();
        menu2.SetActive(false);
        Lev.GetComponent<RectTransform>().anchoredPosition = new Vector2(408f, 15f);
        ChangeImageUSer();
        ShowRateScore();
        // PanelJoinGroup is made active at the end of every return home, even though the other
        // panels were just hidden.
        PanelJoinGroup.SetActive(true);
    }

    /// <summary>
    /// Swaps the home panel for the group panel, hides ScoreBtn and shows HomeBtn. ScoreBtn comes
    /// back only in BackToHome.
    /// </summary>
    public void Btn_Group()
    {
        PanelHome.SetActive(false);
        tpuzzleJoin.SetActive(false);
        PanelGroup.SetActive(true);
        ChangeMute();
        ScoreBtn.SetActive(false);
        HomeBtn.SetActive(true);
    }

    /// <summary>
    /// Waits until the end of the current frame before reading the name field. The outline on its
    /// parent is enabled only while the field is empty.
    /// </summary>
    private IEnumerator dely()
    {
        yield return new WaitForEndOfFrame();
        if (tx_username.text != "")
        {
            tx_username.GetComponentInParent<Outline>().enabled = false;
        }
        else
        {
            tx_username.GetComponentInParent<Outline>().enabled = true;
        }
    }

    /// <summary>
    /// Starts dely as a coroutine, so the outline check runs after the rest of this frame instead
    /// of at once.
    /// </summary>
    public void EditEndTxName()
    {
        StartCoroutine(dely());
    }

    /// <summary>
    /// Closes the data popup. It restores the saved title at size 30, or 60 on the home panel,
    /// brings back the coin button, and shows the coin child of the first active panel in this
    /// order. The join-group panel is the fallback when none of the others is active.
    /// </summary>
    public void Btn_ExitPanelDataUser()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        txsubject.text = textup;
        txsubject.fontSize = 30;
        Coin.SetActive(true);
        if (PanelRecord.active)
        {
            PanelRecord.transform.GetChild(9).gameObject.SetActive(true);
        }
        else if (PanelGroup.active)
        {
            PanelGroup.transform.GetChild(6).gameObject.SetActive(true);
        }
        else if (PanelHome.active)
        {
            txsubject.fontSize = 60;
            PanelHome.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PanelCharacter.active)
        {
            PanelCharacter.transform.GetChild(8).gameObject.SetActive(true);
        }
        else if (PanelAchivment.active)
        {
            PanelAchivment.transform.GetChild(5).gameObject.SetActive(true);
        }
        else
        {
            PanelJoinGroup.transform.GetChild(6).gameObject.SetActive(true);
        }
        PanelDataUser.SetActive(false);
    }

    /// <summary>
    /// The argument is a row index from 0 to 9, and it is replaced by the user id that ShowScore
    /// wrote into that row. On the records panel the coin button and child 9 are hidden first;
    /// Btn_ExitPanelDataUser shows them again.
    /// </summary>
    public void SentToServerIDUser(int id)
    {
        if (PanelRecord.active)
        {
            Coin.SetActive(false);
            PanelRecord.transform.GetChild(9).gameObject.SetActive(false);
        }
        // Rows 0–2 keep the id under child 8 and rows 3–9 under child 7, matching ShowScore's
        // layout. For example, row 4 with id text "5821" calls GetDataUSer(5821). An empty or
        // non-numeric id text makes int.Parse throw.
        id = (id >= 3) ? int.Parse(Record[id].transform.GetChild(7).transform.GetChild(0).GetComponent<Text>().text)
            : int.Parse(Record[id].transform.GetChild(8).transform.GetChild(0).GetComponent<Text>().text);
        Server.GetComponent<Sc_Server>().GetDataUSer(id);
    }

    /// <summary>
    /// Reads a list of at least 14 entries with quotes removed: 0 goes to the child 9 text, 1
    /// becomes the title, 2 is the character index, 3 and 4 fill children 4 and 6, and 5–13 are the
    /// nine achievement flags.
    /// </summary>
    public void ShowDataUserInScore(List<string> scoreList)
    {
        PanelDataUser.transform.GetChild(9).GetComponent<Text>().text = scoreList[0].Replace("\"", "");
        // The current title is saved before it is replaced by the user's name, so
        // Btn_ExitPanelDataUser can put it back.
        textup = txsubject.text;
        txsubject.text = scoreList[1].Replace("\"", "");
        txsubject.fontSize = 60;
        PanelDataUser.transform.GetChild(2).transform.GetChild(0).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[int.Parse(scoreList[2].Replace("\"", ""))];
        PanelDataUser.transform.GetChild(4).GetComponent<Text>().text = scoreList[3].Replace("\"", "");
        PanelDataUser.transform.GetChild(6).GetComponent<Text>().text = scoreList[4].Replace("\"", "");
        PanelDataUser.SetActive(true);
        // Each of entries 5–13 must parse as an integer, or the popup opens without its
        // achievement slots being updated.
        ShowDataUserInScoreAchivment(int.Parse(scoreList[5].Replace("\"", "")), int.Parse(scoreList[6].Replace("\"", "")), int.Parse(scoreList[7].Replace("\"", "")), int.Parse(scoreList[8].Replace("\"", "")), int.Parse(scoreList[9].Replace("\"", "")), int.Parse(scoreList[10].Replace("\"", "")), int.Parse(scoreList[11].Replace("\"", "")), int.Parse(scoreList[12].Replace("\"", "")), int.Parse(scoreList[13].Replace("\"", "")));
    }

    /// <summary>
    /// ac1–ac9 fill slots 0, 3, 6, 1, 4, 7, 2, 5 and 8 in that order, the same layout as
    /// ShowAcBtnCoin. Every slot first gets its default sprite (3, 4 or 5), and only a flag equal
    /// to 1 upgrades it to sprite 0, 1 or 2.
    /// </summary>
    private void ShowDataUserInScoreAchivment(int ac1, int ac2, int ac3, int ac4, int ac5, int ac6, int ac7, int ac8, int ac9)
    {
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(3).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(6).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(4).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(7).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(5).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[4];
        PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(8).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[5];
        if (ac1 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (ac2 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(3).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (ac3 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(6).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        if (ac4 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (ac5 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(4).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (ac6 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(7).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
        if (ac7 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[0];
        }
        if (ac8 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(5).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[1];
        }
        if (ac9 == 1)
        {
            PanelDataUser.transform.GetChild(7).transform.GetChild(1).transform.GetChild(8).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[2];
        }
    }

    /// <summary>
    /// Sets HelpGame to "true" and PicStart to 1, then loads the game scene. Awake sets HelpGame
    /// back to "false" the next time this scene opens.
    /// </summary>
    public void HelpGame()
    {
        PlayerPrefs.SetString("HelpGame", "true");
        PlayerPrefs.SetInt("PicStart", 1);
        StartSceneGame();
    }

    /// <summary>
    /// Opens PanelNumber with the player's avatar on child 7. With MciGame "False" only child 1,
    /// the phone entry step, is shown. Otherwise only children 6 and 8 are shown, with 9 hidden.
    /// </summary>
    public void JoinTPuzzle()
    {
        PanelNumber.transform.GetChild(7).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        if (PlayerPrefs.GetString("MciGame") == "False")
        {
            PanelNumber.transform.GetChild(4).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(1).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(2).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(5).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(6).gameObject.SetActive(false);
            PanelNumber.SetActive(true);
        }
        else
        {
            PanelNumber.transform.GetChild(4).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(1).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(2).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(5).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(6).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(8).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(9).gameObject.SetActive(false);
            PanelNumber.SetActive(true);
        }
    }

    /// <summary>
    /// Moves from child 4 to the phone entry, child 1, without closing the panel.
    /// </summary>
    public void JoinMci()
    {
        PanelNumber.transform.GetChild(4).gameObject.SetActive(false);
        PanelNumber.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Moves from child 5, the step CheckMciShow opens, to the phone entry, child 1.
    /// </summary>
    public void goToMci()
    {
        PanelNumber.transform.GetChild(5).gameObject.SetActive(false);
        PanelNumber.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Only an 11-character entry is accepted. A shorter or longer one just outlines the field. If
    /// there is no connection, the number is not stored or sent and error 4 is shown. Otherwise the
    /// number is saved to PhoneNum before SendPhoneFentaza, which is called with no argument.
    /// </summary>
    public void OkNumber(Text value)
    {
        if (value.text.Length == 11)
        {
            GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
            PanelNumber.transform.GetChild(1).transform.GetChild(2).GetComponent<Outline>().enabled = false;
            PanelNumber.transform.GetChild(1).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(false);
            // The reachability enum is compared by name. When offline, child 1 is already hidden,
            // and ShowError(4) sets numberback to 1 so that Backnumber can bring the phone step
            // back.
            if (Application.internetReachability.ToString() == "NotReachable")
            {
                ShowError(4, "");
                return;
            }
            // Children 0 and 1 of the status child 3 are shown and 2 and 3 hidden before the
            // request, so the waiting state is on screen while the server call runs.
            PanelNumber.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).gameObject.SetActive(true);
            PlayerPrefs.SetString("PhoneNum", value.text);
            Server.GetComponent<Sc_Server>().SendPhoneFentaza();
        }
        else
        {
            PanelNumber.transform.GetChild(1).transform.GetChild(2).GetComponent<Outline>().enabled = true;
        }
    }

    /// <summary>
    /// Accepts only exactly four characters; any other length outlines the field and sends nothing.
    /// The text then goes through int.Parse, so non-digits throw, and a leading zero is lost, for
    /// example "0123" is sent as 123.
    /// </summary>
    public void OkCode(Text value)
    {
        if (value.text.Length == 4)
        {
            GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
            PanelNumber.transform.GetChild(2).transform.GetChild(4).GetComponent<Outline>().enabled = false;
            PanelNumber.transform.GetChild(2).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(false);
            if (Application.internetReachability.ToString() == "NotReachable")
            {
                // The offline error for this step sets numberback to 2, so Backnumber returns to
                // the code entry child 2 instead of the phone step.
                ShowError(5, "");
                return;
            }
            PanelNumber.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(true);
            PanelNumber.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(3).gameObject.SetActive(true);
            Server.GetComponent<Sc_Server>().SendCodeFentaza(int.Parse(value.text));
        }
        else
        {
            PanelNumber.transform.GetChild(2).transform.GetChild(4).GetComponent<Outline>().enabled = true;
        }
    }

    /// <summary>
    /// Each case sets which parts of the status child 3 are shown. Cases 2 and 4 tie Backnumber to
    /// the phone step, and cases 3 and 5 to the code step. Case 1 leaves numberback as it was, so
    /// Back then follows whichever step set it last.
    /// </summary>
    public void ShowError(int n, string error)
    {
        switch (n)
        {
            // Case 1 shows only child 3 of the status panel and hides the texts, with no message
            // written.
            case 1:
                PanelNumber.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(false);
                break;
            // Case 2 puts the given error text into child 2 and shows it with child 3, then
            // removes the phone field's outline.
            case 2:
                numberback = 1;
                PanelNumber.transform.GetChild(3).transform.GetChild(2).GetComponent<Text>().text = Fa.faConvertLine(error);
                PanelNumber.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(1).transform.GetChild(2).GetComponent<Outline>().enabled = false;
                break;
            // Case 3 is case 2 for the code step: the error text goes to child 2, and the code
            // field's outline is removed.
            case 3:
                numberback = 2;
                PanelNumber.transform.GetChild(3).transform.GetChild(2).GetComponent<Text>().text = Fa.faConvertLine(error);
                PanelNumber.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(2).transform.GetChild(4).GetComponent<Outline>().enabled = false;
                break;
            // Cases 4 and 5 show a fixed Persian offline message in child 4 instead of a passed-in
            // error, and differ only in which step numberback points back to.
            case 4:
                numberback = 1;
                PanelNumber.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(4).GetComponent<Text>().text = Fa.faConvertLine("ابتدا اتصال خود به اینترنت را بررسی کنید");
                PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(2).transform.GetChild(4).GetComponent<Outline>().enabled = false;
                break;
            case 5:
                numberback = 2;
                PanelNumber.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(1).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(2).gameObject.SetActive(false);
                PanelNumber.transform.GetChild(3).transform.GetChild(4).GetComponent<Text>().text = Fa.faConvertLine("ابتدا اتصال خود به اینترنت را بررسی کنید");
                PanelNumber.transform.GetChild(3).transform.GetChild(4).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(3).gameObject.SetActive(true);
                PanelNumber.transform.GetChild(2).transform.GetChild(4).GetComponent<Outline>().enabled = false;
                break;
        }
    }

    /// <summary>
    /// Closes the status child 3 and shows the step chosen by numberback, child 1 for 1 and child 2
    /// for 2. Any other value leaves the panel unchanged.
    /// </summary>
    public void Backnumber()
    {
        if (numberback == 1)
        {
            GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
            PanelNumber.transform.GetChild(3).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (numberback == 2)
        {
            GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
            PanelNumber.transform.GetChild(3).gameObject.SetActive(false);
            PanelNumber.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Swaps the status child for the code entry step and fills txnumber with the phone number that
    /// OkNumber saved under PhoneNum.
    /// </summary>
    public void ShowCode()
    {
        PanelNumber.transform.GetChild(3).gameObject.SetActive(false);
        PanelNumber.transform.GetChild(2).gameObject.SetActive(true);
        txnumber.text = PlayerPrefs.GetString("PhoneNum");
    }

    /// <summary>
    /// Returns from the code step to the phone step without clearing PhoneNum.
    /// </summary>
    public void BackToPhone()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelNumber.transform.GetChild(2).gameObject.SetActive(false);
        PanelNumber.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets MciGame and FentazaGame to "True", then refreshes everything that Awake skipped when
    /// MciGame was "False": puzzle locks, avatars, coins, rank, news and achievements. It also
    /// shows again the four coin children that CheckMciShow hid.
    /// </summary>
    public void OkInsert_Start()
    {
        PlayerPrefs.SetString("MciGame", "True");
        PlayerPrefs.SetString("FentazaGame", "True");
        CheckMci();
        scrollm.GetComponent<ScrollManager>().CheckLockPuzzle();
        scrollm.GetComponent<ScrollManager>().CheckbottunMoveImage();
        PanelNumber.transform.GetChild(7).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
        // Looks up the "Server" object again by name instead of using the cached Server field.
        // Both refer to the object found in Awake as long as only one object has that name.
        GameObject.Find("Server").GetComponent<Sc_Server>().GetCountNews();
        ChangeImageUSer();
        ShowCoin();
        ShowRateScore();
        CountNews();
        CheckAchivment();
        Coin.SetActive(true);
        btn_direct.SetActive(true);
        PanelNumber.SetActive(false);
        PanelCharacter.transform.GetChild(8).gameObject.SetActive(true);
        PanelRecord.transform.GetChild(9).gameObject.SetActive(true);
        PanelAchivment.transform.GetChild(5).gameObject.SetActive(true);
        PanelScore.transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
    }

    /// <summary>
    /// Only when MciGame is "True": it hides tpuzzleJoin and sets its label to a fixed Persian
    /// text. For any other value both are left as they are.
    /// </summary>
    private void CheckMci()
    {
        if (PlayerPrefs.GetString("MciGame") == "True")
        {
            tpuzzleJoin.SetActive(false);
            tpuzzleJoin.transform.GetChild(2).GetComponent<Text>().text = Fa.faConvert("لغو عضویت");
        }
    }

    /// <summary>
    /// Closes PanelNumber and shows again the coin button and the four coin children that
    /// CheckMciShow hid, without changing MciGame.
    /// </summary>
    public void ExitPanelNumber()
    {
        Coin.SetActive(true);
        PanelCharacter.transform.GetChild(8).gameObject.SetActive(true);
        PanelRecord.transform.GetChild(9).gameObject.SetActive(true);
        PanelAchivment.transform.GetChild(5).gameObject.SetActive(true);
        PanelScore.transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PanelNumber.SetActive(false);
    }

    /// <summary>
    /// Closes the mode panel and opens the number panel through JoinTPuzzle, whose layout depends
    /// on MciGame.
    /// </summary>
    public void JoinMatchModel()
    {
        PanelMode.SetActive(false);
        JoinTPuzzle();
    }
}
