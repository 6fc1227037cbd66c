/*
 * Talks to the game's web endpoint for group matches and score tables, building each request from
 * PlayerPrefs values and writing the results back to PlayerPrefs and to the score and home
 * screens. Each public method checks the internet flag, which Update refreshes every frame, and
 * the group actions also require the FentazaGame preference to be "True". If the checks pass, the
 * method starts a coroutine that appends an action and a query string to pathserver, waits for the
 * WWW request and branches on the returned text or JSON. Group progress lives in PlayerPrefs keys
 * such as StateGroup, UpGroup, GroupPic1 upward and the per-slot ScoreGroup, MoveGroup and
 * UpdateGroup keys, which Ie_JoinGroup resets when a group is joined. Ranking replies are
 * flattened into one string list in a fixed field order and passed to Sc_ManagerScore for display.
 */
using System.Collections;
using System.Collections.Generic;
using TapsellSimpleJSON;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lives on a persistent game object and is reached by other scripts either through the static
/// instance or with GameObject.Find("GroupServer").
/// </summary>
public class Sc_GroupServer : MonoBehaviour
{
    #region Muitles_Declare

    /// <summary>
    /// Base address that ends in "action=", so each coroutine appends only the action name and its
    /// extra parameters.
    /// </summary>
    private string pathserver = "https://game.example/tpuzzle/tipuzzle.php?action=";

    /// <summary>
    /// Set by Update on every frame. It starts as false, so a call made before the first Update
    /// runs takes the offline branch.
    /// </summary>
    private bool internet;
    #endregion


    //------------------------------------
    // call when start game if connection or not
    //------------------------------------
    public static Sc_GroupServer instance;
    /// <summary>
    /// Keeps the first component to wake in instance and destroys the game object of any later,
    /// different one. The object is then marked to survive scene loads, so in-flight coroutines and
    /// the internet flag carry over between scenes.
    /// </summary>
    void Awake()
    {

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        // The reachability enum is compared through its name, so any value other than NotReachable
        // (carrier or local network) counts as online.
        if (Application.internetReachability.ToString() == "NotReachable")
        {
            internet = false;
        }
        else
        {
            internet = true;
        }
    }

    //------------------------------------
    // check state
    //------------------------------------
    public void CheckState()
    {
        // The status request is sent only while group play is enabled and the device is online.
        // Otherwise nothing happens, and Manager_Score is not told to refresh.
        if (PlayerPrefs.GetString("FentazaGame") == "True")
        {
            if (internet)
            {
                StartCoroutine(Ie_CheckState());
            }
        }
    }


    //-------------------------------------
    // range match group
    //-------------------------------------
    IEnumerator Ie_CheckState()
    {
        // The server identifies the player only by the stored PhoneNum value.
        WWW w = new WWW(pathserver + "checkstate&phone=" + PlayerPrefs.GetString("PhoneNum"));
        yield return w;
        print(w.text + Time.time);
        // Replies are matched both with and without a leading space, so " EndTime" and "EndTime"
        // have the same effect. Any other reply, including an empty one, sets StateGroup to
        // StartMatch.
        if (w.text == "EndTime" || w.text == " EndTime")
        {
            print("End   Time");
            PlayerPrefs.SetString("StateGroup", "EndTime");
        }
        else
        {
            print("GAME");
            PlayerPrefs.SetString("StateGroup", "StartMatch");

        }
        // Runs after either branch, so Manager_Score refreshes against the StateGroup value
        // written just above.
        GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().EndTime();

    }


    //---------------------------------------
    // update data user group server
    //---------------------------------------
    public void UpdateRecord(int pic)
    {
        // Four conditions must all hold before a record is sent: group play is enabled, the match
        // has not reached EndTime, the device is online, and the slot for pic is flagged "yes".
        if (PlayerPrefs.GetString("FentazaGame") == "True")
        {
            if (PlayerPrefs.GetString("StateGroup") != "EndTime")
            {
                if (internet)
                {
                    // The UpdateGroup flag works as a pending marker. Ie_JoinGroup clears it to
                    // "no", and it returns to "no" once the server answers "updatedg", so each
                    // result is uploaded until it is acknowledged.
                    if (PlayerPrefs.GetString("UpdateGroup" + pic) == "yes")
                    {
                        GameObject.Find("Server").GetComponent<Sc_Server>().CheckAccess();
                        StartCoroutine(Ie_UpdateRecord(pic));
                        print("UpdateGroup: " + pic);
                    }
                }
            }

        }

    }


    //---------------------------------------
    // update data user group server
    //---------------------------------------
    IEnumerator Ie_UpdateRecord(int pic)
    {
        // The pic query value comes from the UpGroup preference, while time and move come from the
        // ScoreGroup and MoveGroup slots keyed by the pic argument. The device model is
        // URL-escaped because it can contain spaces.
        WWW w = new WWW(pathserver + "updatedatagroup&mode=" + WWW.EscapeURL(SystemInfo.deviceModel) + "&phone=" + PlayerPrefs.GetString("PhoneNum") + "&pic=" + PlayerPrefs.GetInt("UpGroup") + "&time=" + PlayerPrefs.GetInt("ScoreGroup" + pic) + "&move=" + PlayerPrefs.GetInt("MoveGroup" + pic));
        yield return w;
        print(w.text + Time.time);
        // A "LaGhv" reply sets FentazaGame to "False". That disables CheckState, UpdateRecord,
        // GetUSer and JoinGroup until the preference is set to "True" again.
        if (w.text == "LaGhv" || w.text == " LaGhv")
        {
            PlayerPrefs.SetString("FentazaGame", "False");
        }
        else
        {
            if (w.text == "EndTime" || w.text == " EndTime")
            {
                PlayerPrefs.SetString("StateGroup", "EndTime");
            }
            else
            {
                if (w.text != "" && w.text != " ")
                {
                    // Only "updatedg" clears the pending flag. Empty replies and unrecognised text
                    // leave it at "yes", so the same slot is sent again on the next UpdateRecord
                    // call.
                    if (w.text == "updatedg" || w.text == " updatedg")
                    {
                        PlayerPrefs.SetString("UpdateGroup" + pic, "no");
                    }
                    else
                    {
                        if (w.text == "EndTime" || w.text == " EndTime")
                        {
                            PlayerPrefs.SetString("StateGroup", "EndTime");
                            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().EndTime();

                        }
                    }
                }
            }

        }


    }


    //---------------------------------------
    // get data user group server
    //---------------------------------------
    public void GetUSer(int pic)
    {
        // The connectivity check comes before the FentazaGame check here. Offline, the record
        // panel shows "No Connection" even when group play is disabled.
        if (internet)
        {
            if (PlayerPrefs.GetString("FentazaGame") == "True")
            {
                GameObject.Find("Server").GetComponent<Sc_Server>().CheckAccess();
                StartCoroutine(Ie_GetUser(pic));

            }
        }
        else
        {
            // Writes to the connectrecord label used by the group ranking panel, not the connect
            // label used by the score tables.
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connectrecord.GetComponent<Text>().text = "No Connection";
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connectrecord.GetComponent<Sc_Connection>().Dot_Stop();
        }
    }



    //---------------------------------------
    // get data user group server
    //---------------------------------------
    IEnumerator Ie_GetUser(int pic)
    {
        // Unlike Ie_UpdateRecord, this request sends the pic argument directly.
        WWW w = new WWW(pathserver + "getdatagroup&phone=" + PlayerPrefs.GetString("PhoneNum") + "&pic=" + pic);
        yield return w;
        print(w.text + Time.time);
        if (w.text != "" && w.text != " ")
        {
            // Expects an object with a score array, a your_id value and a time_to_end value. The
            // last two are read through implicit string conversion and parsed with int.Parse, so a
            // missing or non-numeric value throws and ShowRecord is not reached.
            JSONNode main = JSON.Parse(w.text);
            JSONArray RankArray = main["score"].AsArray;
            JSONNode UserTime = main["your_id"];
            JSONNode TimeToEnd = main["time_to_end"];
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().ShowTimer(int.Parse(TimeToEnd));
            List<string> RankList = new List<string>();
            // Each ranking entry adds exactly eight strings in this order: id, name, avatar, time,
            // move, totalTime, totalMove, total. For example, three entries give a 24-string list,
            // which ShowRecord reads in steps of eight.
            foreach (JSONNode item in RankArray)
            {
                RankList.Add(item["id"].ToString());
                RankList.Add(item["name"].ToString());
                RankList.Add(item["avatar"].ToString());
                // When time or move text is empty, "0" is added so that each entry keeps its eight
                // positions.
                if (item["time"].ToString() == "")
                {
                    RankList.Add("0");
                }
                else
                {
                    RankList.Add(item["time"].ToString());
                }
                if (item["move"].ToString() == "")
                {
                    RankList.Add("0");

                }
                else
                {
                    RankList.Add(item["move"].ToString());
                }
                RankList.Add(item["totalTime"].ToString());
                RankList.Add(item["totalMove"].ToString());
                RankList.Add(item["total"].ToString());


            }

            // your_id is passed as a number so that ShowRecord can pick out the current player's
            // row.
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().ShowRecord(RankList, int.Parse(UserTime));
        }
    }




    //---------------------------------------
    // add to group server
    //---------------------------------------
    public void JoinGroup()
    {
        // Offline with group play enabled, the player sees the no-WiFi message. With group play
        // disabled, the call does nothing.
        if (PlayerPrefs.GetString("FentazaGame") == "True")
        {
            if (internet)
            {


                GameObject.Find("Server").GetComponent<Sc_Server>().CheckAccess();
                StartCoroutine(Ie_JoinGroup());

            }
            else
            {
                GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().ShowMessageNoWifi();

            }
        }
    }



    //---------------------------------------
    // add to group server
    //---------------------------------------
    IEnumerator Ie_JoinGroup()
    {
        // A successful reply is a JSON object with the group id and a pics array of picture ids.
        WWW w = new WWW(pathserver + "joingroup&phone=" + PlayerPrefs.GetString("PhoneNum"));
        yield return w;
        print(w.text + Time.time);

        if (w.text != "" && w.text != " ")
        {
            print(w.text);
            JSONNode JoinArray = JSON.Parse(w.text);
            JSONNode GroupId = JoinArray["id"];
            JSONArray pics = JoinArray["pics"].AsArray;
            // int.Parse on the id node throws if the id is missing or not numeric, and that stops
            // the coroutine before any other state is reset.
            PlayerPrefs.SetInt("Groupid", int.Parse(GroupId));
            // Picture ids are stored from GroupPic1 upward, skipping entries whose id text is
            // empty. For example, ids 12, empty, 30 become GroupPic1=12 and GroupPic2=30. The
            // Replace strips the double quotes that ToString places around string values before
            // parsing.
            int n = 1;
            foreach (JSONNode item in pics)
            {
                if (item["id"].ToString() != "")
                {

                    PlayerPrefs.SetInt("GroupPic" + n, int.Parse(item["id"].ToString().Replace("\"", "")));
                    n++;
                }
            }
            // Clears slots 1 to 5 so that old results from a previous group are neither shown nor
            // uploaded.
            for (int i = 1; i < 6; i++)
            {
                PlayerPrefs.SetInt("ScoreGroup" + i, 0);
                PlayerPrefs.SetInt("MoveGroup" + i, 0);
                PlayerPrefs.SetString("UpdateGroup" + i, "no");
            }
            PlayerPrefs.SetString("StateGroup", "StartMatch");
            // Sets the play button to the first sprite in lockmatch and refreshes the picture
            // display for the new group.
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().BtnPlay.GetComponent<Image>().sprite = GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().lockmatch[0];
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().ShowPic();
            // UpGroup starts at 1, and the group ranking for picture 1 is requested straight away.
            PlayerPrefs.SetInt("UpGroup", 1);
            GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().GetUSer(1);
            // Joining costs 50 coins. The deduction runs only after a non-empty reply has been
            // processed.
            MinesCoin(50);

        }

    }





    //-----------------------------
    // coin 
    //-----------------------------
    void MinesCoin(int n)
    {
        // Plays the coin sound and lowers AddCoin by the full amount at once, while CountCoin is
        // lowered step by step by the coroutine.
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Coin();
        PlayerPrefs.SetInt("AddCoin", PlayerPrefs.GetInt("AddCoin") - n);
        // The target balance is worked out once, before any step runs. For example, with CountCoin
        // 200 and n 50, the target is 150.
        StartCoroutine(Ie_MinesCoin(PlayerPrefs.GetInt("CountCoin") - n));
    }
    /// <summary>
    /// Lowers CountCoin by 5 every 0.01 seconds and refreshes the home coin display after each
    /// step, so the counter visibly ticks down. Tracing 200 toward 150: the steps give 195, 190 and
    /// so on, and the coroutine stops after the tenth step, when 150 is no longer above the target.
    /// </summary>
    IEnumerator Ie_MinesCoin(int m)
    {
        yield return new WaitForSeconds(0.01f);
        PlayerPrefs.SetInt("CountCoin", PlayerPrefs.GetInt("CountCoin") - 5);
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowCoin();
        // Each further step starts a new coroutine instead of looping, and it continues only while
        // the balance is still above the target.
        if (PlayerPrefs.GetInt("CountCoin") > m)
        {
            StartCoroutine(Ie_MinesCoin(m));
        }
    }

    //------------------------------
    // get data for score host
    //------------------------------
    public void GetScoreAsServer()
    {
        // No FentazaGame check is made here, so the overall score table can be fetched whether or
        // not group play is enabled.
        if (internet)
        {
            GameObject.Find("Server").GetComponent<Sc_Server>().CheckAccess();
            StartCoroutine(Ie_GetScore());

        }
        else
        {
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Text>().text = "No Connection";
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Sc_Connection>().Dot_Stop();

        }

    }
    IEnumerator Ie_GetScore()
    {
        // The reply carries rank (the current player's row), score (the table rows), state, and,
        // for group states, a pic array.
        WWW w = new WWW(pathserver + "getscore&phone=" + PlayerPrefs.GetString("PhoneNum"));
        yield return w;
        List<string> RankList = new List<string>();
        print("Ie_GetScore: " + w.text);
        if (w.text != "" && w.text != " ")
        {
            JSONNode main = JSON.Parse(w.text);
            JSONArray UserRank = main["rank"].AsArray;
            JSONArray RankArray = main["score"].AsArray;
            string state = main["state"];
            // For "EndTime" or "Game", StateGroup is updated and the GroupPic slots are rewritten
            // from the reply's pic array. Any other state leaves both untouched.
            if (state == "EndTime" || state == " EndTime")
            {
                PlayerPrefs.SetString("StateGroup", "EndTime");
                JSONArray pics = main["pic"].AsArray;
                int n = 1;

                foreach (JSONNode item in pics)
                {
                    if (item["id"].ToString() != "")
                    {
                        PlayerPrefs.SetInt("GroupPic" + n, int.Parse(item["id"].ToString().Replace("\"", "")));
                        n++;
                    }
                }

            }
            else
            {
                if (state == "Game" || state == " Game")
                {
                    PlayerPrefs.SetString("StateGroup", "StartMatch");
                    JSONArray pics = main["pic"].AsArray;
                    int n = 1;

                    foreach (JSONNode item in pics)
                    {
                        if (item["id"].ToString() != "")
                        {
                            PlayerPrefs.SetInt("GroupPic" + n, int.Parse(item["id"].ToString().Replace("\"", "")));
                            n++;
                        }
                    }

                }
            }



            // Each table row adds 13 strings: name, score, num_ch, ac1 to ac9, and countcoin. An
            // ac key that is missing adds "-1" in its place, so every row keeps 13 positions.
            foreach (JSONNode item in RankArray)
            {
                RankList.Add(item["name"].ToString());
                RankList.Add(item["score"].ToString());
                RankList.Add(item["num_ch"].ToString());
                // The ac field holds JSON text inside a string, so it is parsed a second time. A
                // null result adds nine "-1" values, one for each ac key.
                JSONNode ac = JSON.Parse(item["ac"]);
                if (ac != null)
                {
                    if (ac["ac1"] != null)
                    {
                        RankList.Add(ac["ac1"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac2"] != null)
                    {
                        RankList.Add(ac["ac2"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac3"] != null)
                    {
                        RankList.Add(ac["ac3"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac4"] != null)
                    {
                        RankList.Add(ac["ac4"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac5"] != null)
                    {
                        RankList.Add(ac["ac5"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac6"] != null)
                    {
                        RankList.Add(ac["ac6"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac7"] != null)
                    {
                        RankList.Add(ac["ac7"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac8"] != null)
                    {
                        RankList.Add(ac["ac8"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac9"] != null)
                    {
                        RankList.Add(ac["ac9"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }

                }
                else
                {
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                }

                RankList.Add(item["countcoin"].ToString());
            }
            // Pads the table to 10 rows with 13-string placeholder rows named "No Name". For
            // example, 7 server rows get 3 padding rows, giving 130 strings. More than 10 rows are
            // passed on without trimming.
            if (RankArray.Count < 10)
            {
                for (int i = 0; i < 10 - RankArray.Count; i++)
                {
                    RankList.Add("No Name");
                    RankList.Add("0");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("0");
                }

            }
            // The player's own figures are appended after the table: rate, score and countcoin for
            // each rank entry.
            if (UserRank.Count != 0)
            {
                foreach (JSONNode item in UserRank)
                {
                    RankList.Add(item["rate"].ToString());
                    // Also stores score, rank, coin balance and shown coin count in PlayerPrefs
                    // and refreshes the home coin display. That makes this reply the source of the
                    // local CountCoin value.
                    PlayerPrefs.SetInt("Score", int.Parse(item["score"].ToString().Replace("\"", "")));
                    PlayerPrefs.SetInt("RankScore", int.Parse(item["rate"]));
                    PlayerPrefs.SetInt("CountCoin", int.Parse(item["coin"].ToString().Replace("\"", "")));
                    PlayerPrefs.SetInt("ShowCountCoin",int.Parse(item["countcoin"].ToString().Replace("\"", "")));
                    RankList.Add(item["score"].ToString());
                    RankList.Add(item["countcoin"].ToString());
                    GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowCoin();
                }
            }
            else
            {
                // With no rank entry, the tail is "-", "0", "-1", "0", and RankScore is reset to
                // 0.
                RankList.Add("-");
                RankList.Add("0");
                PlayerPrefs.SetInt("RankScore", 0);
                RankList.Add("-1");
                RankList.Add("0");
            }

            // EndTime is called before ShowScore, so Manager_Score updates its match state before
            // the table is drawn.
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().EndTime();
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().ShowScore(RankList);
        }
        else
        {
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Text>().text = "No Connection";
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Sc_Connection>().Dot_Stop();
        }
    }

    //----------------------------------------------
    // get data for score last week
    //----------------------------------------------
    public void GetScoreWeekAsServer()
    {
        // Offline handling is the same as GetScoreAsServer, using the connect label.
        if (internet)
        {
            GameObject.Find("Server").GetComponent<Sc_Server>().CheckAccess();
            StartCoroutine(Ie_GetScoreWeek());

        }
        else
        {
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Text>().text = "No Connection";
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Sc_Connection>().Dot_Stop();
        }
    }
    IEnumerator Ie_GetScoreWeek()
    {
        WWW w = new WWW(pathserver + "getscoreweek&phone=" + PlayerPrefs.GetString("PhoneNum"));
        yield return w;
        print(w.text + Time.time);
        List<string> RankList = new List<string>();

        if (w.text != "" && w.text != " ")
        {
            JSONNode main = JSON.Parse(w.text);
            JSONArray UserRank = main["rank"].AsArray;
            JSONArray RankArray = main["score"].AsArray;
            string state = main["state"];
            print(state + " STATE");
            // A StateGroup of "No" is left untouched. Only the exact strings "EndTime" and "Game"
            // are matched here, with no leading-space variants, and the GroupPic slots are not
            // changed.
            if (PlayerPrefs.GetString("StateGroup") != "No")
            {
                if (state == "EndTime")
                {
                    PlayerPrefs.SetString("StateGroup", "EndTime");
                }
                else
                {
                    if (state == "Game")
                    {
                        PlayerPrefs.SetString("StateGroup", "StartMatch");
                    }
                }
            }



            // The table rows use the same 13-string layout as Ie_GetScore.
            foreach (JSONNode item in RankArray)
            {
                RankList.Add(item["name"].ToString());
                RankList.Add(item["score"].ToString());
                RankList.Add(item["num_ch"].ToString());
                JSONNode ac = JSON.Parse(item["ac"]);
                if (ac != null)
                {
                    if (ac["ac1"] != null)
                    {
                        RankList.Add(ac["ac1"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac2"] != null)
                    {
                        RankList.Add(ac["ac2"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac3"] != null)
                    {
                        RankList.Add(ac["ac3"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac4"] != null)
                    {
                        RankList.Add(ac["ac4"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac5"] != null)
                    {
                        RankList.Add(ac["ac5"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac6"] != null)
                    {
                        RankList.Add(ac["ac6"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac7"] != null)
                    {
                        RankList.Add(ac["ac7"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac8"] != null)
                    {
                        RankList.Add(ac["ac8"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }
                    if (ac["ac9"] != null)
                    {
                        RankList.Add(ac["ac9"].ToString());
                    }
                    else
                    {
                        RankList.Add("-1");
                    }

                }
                else
                {
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                }

                RankList.Add(item["countcoin"].ToString());
            }
            if (RankArray.Count < 10)
            {
                for (int i = 0; i < 10 - RankArray.Count; i++)
                {
                    RankList.Add("No Name");
                    RankList.Add("0");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("-1");
                    RankList.Add("0");
                }

            }
            // The player's tail here is only rate and score, and no coin or score values are
            // written to PlayerPrefs.
            if (UserRank.Count != 0)
            {
                foreach (JSONNode item in UserRank)
                {
                    RankList.Add(item["rate"].ToString());
                    RankList.Add(item["score"].ToString());

                }
            }
            else
            {
                // Without a rank entry, the tail is "-", "0", "-1".
                RankList.Add("-");
                RankList.Add("0");
                RankList.Add("-1");
            }
            // Uses the same EndTime-then-ShowScore order as Ie_GetScore, so both tables go through
            // the same display path.
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().EndTime();
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().ShowScore(RankList);
        }
        else
        {
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Text>().text = "No Connection";
            GameObject.Find("Manager_Score").GetComponent<Sc_ManagerScore>().connect.GetComponent<Sc_Connection>().Dot_Stop();
        }

    }





}
