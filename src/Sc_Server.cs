/*
 * Keeps one persistent MonoBehaviour that exchanges scores, profile data, news and access settings
 * with a web service over HTTP GET, and mirrors the results in PlayerPrefs. Public methods check
 * the cached reachability flag, and most also check the "FentazaGame" preference. They then start
 * a coroutine that builds a query string on pathserver, waits for the WWW request, and either
 * parses the reply with the TapsellSimpleJSON parser or compares it to fixed reply words. Replies
 * are written back into PlayerPrefs or passed to Sc_ManagerHome and Sc_ManagerDirect objects,
 * which are found by name in the scene. CheckAccess runs alongside uploads and can switch
 * "FentazaGame" on or off, which gates the calls that follow.
 */
using com.adjust.sdk;
using System.Collections;
using System.Collections.Generic;
using TapsellSimpleJSON;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first instance becomes Sc_Server.instance and survives scene loads. The shared state is the
/// internet flag plus PlayerPrefs: each coroutine reads its preferences when it starts and writes
/// them after its reply arrives, so coroutines running in parallel can interleave those writes.
/// </summary>
public class Sc_Server : MonoBehaviour {
    /// <summary>
    /// Holds the reachability result, refreshed in Awake and on every frame by Update. It reflects
    /// only what the device reports, not whether the server answers, so a request made while it is
    /// true can still come back empty.
    /// </summary>
    private bool internet;
    public static Sc_Server instance;
    /// <summary>
    /// A later duplicate instance destroys its own GameObject, so only the first one stays
    /// registered in instance. Reachability is also sampled here, so methods called before the
    /// first Update already see a valid flag.
    /// </summary>
    private void Awake()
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

        // Comparing the enum name with "NotReachable" matches NetworkReachability.NotReachable.
        // Carrier and local-area connections both count as online.
        if (Application.internetReachability.ToString() == "NotReachable")
        {
            internet = false;
        }
        else
        {
            internet = true;
        }
    }
    /// <summary>
    /// Polls reachability every frame, so internet follows connection changes with at most one
    /// frame of delay.
    /// </summary>
    void Update()
    {
        if(Application.internetReachability.ToString() == "NotReachable")
        {
            internet = false;
        }
        else
        {
            internet = true;
        }

    }
    string pathserver = "https://game.example/tpuzzle/tipuzzle.php?action=";
    /// <summary>
    /// Resends pending picture results for pictures 1 through 25. Each picture whose "Update"+i
    /// preference is "yes" gets its own Ie_Update coroutine. Unlike UpdeateToServer, this checks
    /// neither the internet flag nor a stored Name. Example: if Update3 and Update17 are both
    /// "yes", two uploads run in parallel.
    /// </summary>
    public void CheckUpdeateToServer()
    {
        if (PlayerPrefs.GetString("FentazaGame") == "True" )
        {
            for (int i = 1; i < 26; i++)
            {
                if (PlayerPrefs.GetString("Update" + i) == "yes")
                {
                    StartCoroutine(Ie_Update(i));
                }
            }
        }
    }
    /// <summary>
    /// Uploads one picture's result only when the gated mode is on, the device is online, a Name
    /// has been stored, and the picture is flagged "yes".
    /// </summary>
    public void UpdeateToServer(int pic)
    {
        if (PlayerPrefs.GetString("FentazaGame") == "True" && internet && PlayerPrefs.HasKey("Name"))
        {
            // CheckAccess only starts a coroutine that pauses at its request. The upload below is
            // therefore decided on the current preferences, not on the access reply.
            CheckAccess();
            if (PlayerPrefs.GetString("Update" + pic) == "yes")
            {
                StartCoroutine(Ie_Update(pic));
            }
        }
    }
    /// <summary>
    /// Sends the all-time, weekly and monthly time and move values for one picture to the setpic
    /// action. All six keys are read before the request is made; a key that was never set reads as
    /// 0.
    /// </summary>
    private IEnumerator Ie_Update(int pic)
    {
        print("startUpdate" + Time.time);
        string scorepic = PlayerPrefs.GetInt("Score1Pic" + pic).ToString();
        string movepic = PlayerPrefs.GetInt("Move1Pic" + pic).ToString();
        string scorepicweek = PlayerPrefs.GetInt("ScoreWeek" + pic).ToString();
        string movepicweek = PlayerPrefs.GetInt("MoveWeek" + pic).ToString();
        string scorepicmonth = PlayerPrefs.GetInt("ScoreMonth" + pic).ToString();
        string movepicmonth = PlayerPrefs.GetInt("MoveMonth" + pic).ToString();
        WWW www = new WWW(pathserver + "setpic" + "&mode=" + WWW.EscapeURL(SystemInfo.deviceModel) + "&phone=" + PlayerPrefs.GetString("PhoneNum") + "&pic=" + pic + "&time=" + scorepic + "&move=" + movepic + "&timew=" + scorepicweek + "&movew=" + movepicweek + "&timem=" + scorepicmonth + "&movem=" + movepicmonth);
        yield return www;
        print(www.text + Time.time);

        // A confirmed update or insert, with or without a leading space, zeroes the weekly and
        // monthly counters and marks the picture "no", so CheckUpdeateToServer skips it
        // afterwards. The Score1Pic and Move1Pic values are not touched.
        if (www.text == "updatepic" || www.text == "insertpic" || www.text == " updatepic" || www.text == " insertpic")
        {
            print("updatepic");
            PlayerPrefs.SetInt("ScoreWeek" + pic, 0);
            PlayerPrefs.SetInt("MoveWeek" + pic, 0);
            PlayerPrefs.SetInt("ScoreMonth" + pic, 0);
            PlayerPrefs.SetInt("MoveMonth" + pic, 0);
            PlayerPrefs.SetString("Update" + pic, "no");
        }
        // This reply word sets "FentazaGame" to "False", which blocks every later call gated on
        // that preference until Ie_CheckAccess receives statusmode "1".
        if (www.text == "LaGhv" || www.text == " LaGhv")
        {
            PlayerPrefs.SetString("FentazaGame", "False");
        }
    }
    /// <summary>
    /// Uses the same gate as UpdeateToServer, but starts the profile upload without checking any
    /// pending flag.
    /// </summary>
    public void UpdeateUserToServer()
    {
        if (PlayerPrefs.GetString("FentazaGame") == "True" && internet && PlayerPrefs.HasKey("Name"))
        {
            CheckAccess();
            StartCoroutine(Ie_Updateuser());
        }
    }
    /// <summary>
    /// Uploads the profile in one request: name, total and weekly score, character and puzzle
    /// counts, the two coin counters, the unlock JSON from FCH, the achievement JSON from FAC, and
    /// the timer and game counters.
    /// </summary>
    private IEnumerator Ie_Updateuser()
    {
        print("startUpdate" + Time.time);
        string ac = "{\"ac1\":\"" + CheckAchivment1() + "\",\"ac2\":\"" + CheckAchivment2() + "\",\"ac3\":\"" + CheckAchivment3() + "\"}";
        WWW www = new WWW(pathserver + "updatep" + "&mode=" + WWW.EscapeURL(SystemInfo.deviceModel) + "&phone=" + PlayerPrefs.GetString("PhoneNum") + "&name=" + WWW.EscapeURL(PlayerPrefs.GetString("Name")) + "&score=" + PlayerPrefs.GetInt("Score") + "&scorew=" + PlayerPrefs.GetInt("ScoreWeek") + "&num_ch=" + PlayerPrefs.GetInt("Character") + "&num_pic=" + PlayerPrefs.GetInt("NumPuzzle")  + "&addcoin=" + PlayerPrefs.GetInt("AddCoin") + "&allcoin=" + PlayerPrefs.GetInt("AllCoin") + "&ch=" + FCH() + "&ac=" + FAC() + "&count_time=" + PlayerPrefs.GetInt("timer") + "&count_game=" + PlayerPrefs.GetInt("counter"));
        yield return www;
        print("startUpdate" + www.text);

        // On confirmation, the weekly score, AddCoin, AllCoin, timer and counter return to zero,
        // so the next upload carries only what has accrued since this one. The "updateuser" flag
        // is also set to "no".
        if (www.text == " updateuser" || www.text == "updateuser")
        {
            PlayerPrefs.SetInt("ScoreWeek", 0);
            PlayerPrefs.SetString("updateuser", "no");
            PlayerPrefs.SetInt("AddCoin", 0);
            PlayerPrefs.SetInt("AllCoin", 0);
            PlayerPrefs.SetInt("timer", 0);
            PlayerPrefs.SetInt("counter", 0);

        }
        if (www.text == "LaGhv" || www.text == " LaGhv")
        {
            PlayerPrefs.SetString("FentazaGame", "False");
        }

    }
    /// <summary>
    /// Serialises LockCh1 through LockCh6 as a JSON object of string values, for example
    /// {"ch1":"1","ch2":"0",...}; a missing key reads as 0. Ie_SendPhoneFentaza and
    /// Ie_SendCodeFentaza read this same shape back into the six keys.
    /// </summary>
    private string FCH()
    {
        return "{\"ch1\":\"" + PlayerPrefs.GetInt("LockCh1") + "\",\"ch2\":\"" + PlayerPrefs.GetInt("LockCh2") + "\",\"ch3\":\"" + PlayerPrefs.GetInt("LockCh3") + "\",\"ch4\":\"" + PlayerPrefs.GetInt("LockCh4") + "\",\"ch5\":\"" + PlayerPrefs.GetInt("LockCh5") + "\",\"ch6\":\"" + PlayerPrefs.GetInt("LockCh6") + "\"}";
    }
    /// <summary>
    /// Builds a nine-flag JSON object of "0"/"1" strings one key at a time, resetting ac10 to 0
    /// before each test. ac1 to ac3 test whether AchivCount3, AchivCount4 and AchivCount2 have
    /// reached 5. ac4 to ac6 test whether AchivWin1 to AchivWin3 equal 1. ac7 to ac9 test whether
    /// AchivCount1 has reached 50, 100 and 200. Example: AchivCount1 = 120 gives ac7 "1", ac8 "1"
    /// and ac9 "0".
    /// </summary>
    private string FAC()
    {
        string ac = "{\"ac1\":\"" ;
        int ac10 = 0;
        if (PlayerPrefs.GetInt("AchivCount3") >= 5)
        {
            ac10 = 1;
        }
        string ac1 = ac + ac10 + "\",\"ac2\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivCount4") >= 5)
        {
            ac10 = 1;
        }
        string ac2 = ac1 + ac10 + "\",\"ac3\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivCount2") >= 5)
        {
            ac10 = 1;
        }

        string ac3 = ac2 + ac10 + "\",\"ac4\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivWin1") == 1)
        {
            ac10 = 1;
        }


        string ac4 = ac3 + ac10 + "\",\"ac5\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivWin2") == 1)
        {
            ac10 = 1;
        }


        string ac5 = ac4 + ac10 + "\",\"ac6\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivWin3") == 1)
        {
            ac10 = 1;
        }

        string ac6 = ac5 + ac10 + "\",\"ac7\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivCount1") >= 50)
        {
            ac10 = 1;
        }

        string ac7 = ac6 + ac10 + "\",\"ac8\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivCount1") >= 100)
        {
            ac10 = 1;
        }


        string ac8 = ac7 + ac10 + "\",\"ac9\":\"";
        ac10 = 0;
        if (PlayerPrefs.GetInt("AchivCount1") >= 200)
        {
            ac10 = 1;
        }

        string ac9 = ac8 + ac10 + "\"}";
        return ac9;
    }



    private int CheckAc()
    {
        return 0;

    }
    /// <summary>
    /// Returns the highest tier reached, testing from the top: 2 when AchivCount2 &gt;= 5, else 1
    /// when AchivCount4 &gt;= 5, else 0 when AchivCount3 &gt;= 5, else -1. Example: AchivCount2 =
    /// 3, AchivCount4 = 6 and AchivCount3 = 9 give 1.
    /// </summary>
    private int CheckAchivment1()
    {
        int qr = -1;
        if (PlayerPrefs.GetInt("AchivCount2") >= 5)
        {
            qr = 2;
        }
        else if (PlayerPrefs.GetInt("AchivCount4") >= 5)
        {
            qr = 1;
        }
        else if (PlayerPrefs.GetInt("AchivCount3") >= 5)
        {
            qr = 0;
        }
        return qr;
    }
    /// <summary>
    /// Applies the same tiering to the win flags. AchivWin3 outranks AchivWin2, which outranks
    /// AchivWin1; with none equal to 1 the result is -1.
    /// </summary>
    private int CheckAchivment2()
    {
        int qr = -1;
        if (PlayerPrefs.GetInt("AchivWin3") == 1)
        {
            qr = 2;
        }
        else if (PlayerPrefs.GetInt("AchivWin2") == 1)
        {
            qr = 1;
        }
        else if (PlayerPrefs.GetInt("AchivWin1") == 1)
        {
            qr = 0;
        }
        return qr;
    }
    /// <summary>
    /// Returns the tier of AchivCount1 against the thresholds 200, 100 and 50, tested from the top.
    /// Example: 150 gives 1, and 49 gives -1.
    /// </summary>
    private int CheckAchivment3()
    {
        int qr = -1;
        if (PlayerPrefs.GetInt("AchivCount1") >= 200)
        {
            qr = 2;
        }
        else if (PlayerPrefs.GetInt("AchivCount1") >= 100)
        {
            qr = 1;
        }
        else if (PlayerPrefs.GetInt("AchivCount1") >= 50)
        {
            qr = 0;
        }
        return qr;
    }
    /// <summary>
    /// Loads the score board for one picture. In gated mode it first starts CheckAccess and an
    /// upload; UpdeateToServer starts its own CheckAccess, so two access requests go out. The fetch
    /// itself runs whenever the device is online, whatever the mode. Offline, the home manager's
    /// connect object shows "No Connection" and its Sc_Connection gets Dot_Stop.
    /// </summary>
    public void GetScoreAsServer(int pic, string week)
    {
        if (internet)
        {
            if (PlayerPrefs.GetString("FentazaGame") == "True")
            {
                CheckAccess();
                UpdeateToServer(pic);
            }
            StartCoroutine(Ie_GetScore(pic, week));
        }
        else
        {
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().connect.GetComponent<Text>().text = "No Connection";
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().connect.GetComponent<Sc_Connection>().Dot_Stop();
        }
    }

    /// <summary>
    /// week is joined to "getpicrecord" with no separator, so it changes the action name rather
    /// than adding a parameter.
    /// </summary>
    private IEnumerator Ie_GetScore(int pic, string week)
    {
        print(pic + "startGetScore" + Time.time);
        WWW www = new WWW(pathserver + "getpicrecord" + week + "&phone=" + PlayerPrefs.GetString("PhoneNum") + "&pic=" + pic);
        yield return www;
        print(www.text + Time.time);
        List<string> scoreList = new List<string>();



        // An empty or single-space reply counts as failure and takes the "No Connection" branch
        // below.
        if (www.text != "" && www.text != " ")
        {
            var data = JSON.Parse(www.text);
            JSONArray arr_rank = data["rank"].AsArray;
            JSONArray arr_top = data["score"].AsArray;

            print(arr_top.Count);
            // Both branches add five strings per top entry, in the order name, score, move,
            // num_ch, id. With fewer than 10 entries the list is padded to ten rows with "No Name"
            // rows. Example: 3 entries give 15 strings plus 7 padding rows, 50 strings in all.
            if (arr_top.Count > 9){
                foreach (JSONNode x in arr_top)
                {
                    scoreList.Add(x["name"].ToString());
                    scoreList.Add(x["score"].ToString());
                    scoreList.Add(x["move"].ToString());
                    scoreList.Add(x["num_ch"].ToString());
                    scoreList.Add(x["id"].ToString());
                    print(x["name"] + "- " + x["score"].AsInt + "- "+ x["move"].AsInt + "- " + x["num_ch"].AsInt + "- " + x["id"].AsInt);
                }
            }
            else
            {
                foreach (JSONNode x in arr_top)
                {
                    scoreList.Add(x["name"].ToString());
                    scoreList.Add(x["score"].ToString());
                    scoreList.Add(x["move"].ToString());
                    scoreList.Add(x["num_ch"].ToString());
                    scoreList.Add(x["id"].ToString());
                    print(x["name"] + "- " + x["score"].AsInt + "- " + x["move"].AsInt + "- " + x["num_ch"].AsInt + "- " + x["id"].AsInt);
                }
                for (int l = 0; l < 10 - arr_top.Count; l++)
                {
                    scoreList.Add("No Name");
                    scoreList.Add("0");
                    scoreList.Add("0");
                    scoreList.Add("0");
                    scoreList.Add("0");
                }

            }
            // ToString keeps the JSON quotes around string values, so they are removed before
            // parsing. Indexes 1 and 2 hold the first entry's score and move, or "0" from padding
            // when the board is empty; they are stored as ScoreGPic and MoveGPic for this picture.
            PlayerPrefs.SetInt("ScoreGPic" + pic, int.Parse(scoreList[1].Replace("\"", "")));
            PlayerPrefs.SetInt("MoveGPic" + pic, int.Parse(scoreList[2].Replace("\"", "")));
            
            print(arr_rank.Count);
            // The player's own rank rows follow the top rows in the same five-field layout, with
            // rate in the first slot. When there are none, one "-" row is added, so ShowScore
            // always gets at least one row after the top rows.
            if (arr_rank.Count != 0)
            {
                foreach (JSONNode x in arr_rank)
                {
                    scoreList.Add(x["rate"].ToString());
                    scoreList.Add(x["score"].ToString());
                    scoreList.Add(x["move"].ToString());
                    scoreList.Add(x["num_ch"].ToString());
                    scoreList.Add(x["id"].ToString());
                    print("ooooooo");
                    print("rand:" + x["rate"]);
                    print(x["score"]);
                    print(x["move"]);
                    print(x["num_ch"]);
                }
            }
            else
            {
                scoreList.Add("-");
                scoreList.Add("0");
                scoreList.Add("0");
                scoreList.Add("0");
                scoreList.Add("0");
            }
            
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowScore(scoreList);
          
        }
        else
        {
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().connect.GetComponent<Text>().text = "No Connection";
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().connect.GetComponent<Sc_Connection>().Dot_Stop();
        }
    }

    /// <summary>
    /// Refreshes only the stored best score and move for a picture, after starting CheckAccess and
    /// an upload. It needs both the gated mode and the internet flag.
    /// </summary>
    public void GetScoreAsServerBestUSer(int pic)
    {
        if (PlayerPrefs.GetString("FentazaGame") == "True" && internet)
        {
            CheckAccess();
            UpdeateToServer(pic);
            StartCoroutine(Ie_GetScoreBestUSer(pic));
        }
    }

    private IEnumerator Ie_GetScoreBestUSer(int pic)
    {
        print(pic + "startGetScore" + Time.time);
        WWW www = new WWW(pathserver + "GetBestUser" + "&pic=" + pic);
        yield return www;
        print(www.text + Time.time);
        if (www.text != "" && www.text != " " )
        {
            var data = JSON.Parse(www.text);
            JSONArray arr = data["score"].AsArray;
            // Each entry overwrites the same two keys, so the last array element wins. An empty
            // array leaves both keys unchanged.
            foreach (JSONNode x in arr)
            {
                PlayerPrefs.SetInt("ScoreGPic" + pic, int.Parse(x["score"].ToString().Replace("\"", "")));
                PlayerPrefs.SetInt("MoveGPic" + pic, int.Parse(x["move"].ToString().Replace("\"", "")));
             }
        }
    }

    /// <summary>
    /// Starts the profile fetch for the given id only when online; offline it does nothing and
    /// shows no message.
    /// </summary>
    public void GetDataUSer(int id)
    {
        if (internet)
        {
            StartCoroutine(Ie_GetDataUSer(id));
        }
    }

    private IEnumerator Ie_GetDataUSer(int id )
    {
        print(id + "startGetScore" + Time.time);
        WWW www = new WWW(pathserver + "getdatauser" + "&id=" +  id);
        yield return www;
        print(www.text + Time.time);
        // ShowDataUserInScore receives a flat list of 14 strings per rank entry: countcoin, name,
        // num_ch, score and rate, followed by ac1 through ac9.
        List<string> user = new List<string>();

        if (www.text != "" && www.text != " ")
        {
            var data = JSON.Parse(www.text);
            JSONArray arr = data["rank"].AsArray;

            foreach (JSONNode x in arr)
            {
                user.Add(x["countcoin"].ToString());
                user.Add(x["name"].ToString());
                user.Add(x["num_ch"].ToString());
                user.Add(x["score"].ToString());
                user.Add(x["rate"].ToString());

                // The ac field holds JSON text in the FAC format, so it is parsed a second time. A
                // slot whose key is absent becomes "-1", and all nine slots become "-1" when the
                // parse gives null.
                JSONNode ac = JSON.Parse(x["ac"]);
                if (ac != null)
                {
                    if (ac["ac1"] != null)
                    {
                        user.Add(ac["ac1"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                    print(ac["ac1"].ToString());
                    if (ac["ac2"] != null)
                    {
                        user.Add(ac["ac2"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                    if (ac["ac3"] != null)
                    {
                        user.Add(ac["ac3"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                    if (ac["ac4"] != null)
                    {
                        user.Add(ac["ac4"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                    if (ac["ac5"] != null)
                    {
                        user.Add(ac["ac5"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                    if (ac["ac6"] != null)
                    {
                        user.Add(ac["ac6"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                    if (ac["ac7"] != null)
                    {
                        user.Add(ac["ac7"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }


                    if (ac["ac8"] != null)
                    {
                        user.Add(ac["ac8"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                    if (ac["ac9"] != null)
                    {
                        user.Add(ac["ac9"].ToString());
                    }
                    else
                    {
                        user.Add("-1");
                    }
                }
                else
                {
                    user.Add("-1");
                    user.Add("-1");
                    user.Add("-1");
                    user.Add("-1");
                    user.Add("-1");
                    user.Add("-1");
                    user.Add("-1");
                    user.Add("-1");
                    user.Add("-1");
                }
                print(x["name"] + "- " + x["score"].AsInt + "- " + x["rate"] + "- " + x["num_ch"].AsInt + "- " + x["ac"]);
            }
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowDataUserInScore(user);
        }
    }

    /// <summary>
    /// Starts the access check only in gated mode while online. It returns at once, and the reply
    /// is applied later.
    /// </summary>
    public void CheckAccess()
    {
        if (PlayerPrefs.GetString("FentazaGame") == "True")
        {
            print("CheckAccess");
            if (internet)
            {
                print("MMMMM");
                StartCoroutine(Ie_CheckAccess());
            }
        }
    }
    /// <summary>
    /// Sends the phone number, the stored Version and the device model to the access action.
    /// </summary>
    private IEnumerator Ie_CheckAccess()
    {
        WWW www = new WWW(pathserver + "access" + "&phone=" + PlayerPrefs.GetString("PhoneNum") + "&version=" + PlayerPrefs.GetInt("Version") + "&mode=" + WWW.EscapeURL(SystemInfo.deviceModel));
        yield return www;
        print(www.text);

        if (www.text != null && www.text != "" && www.text != " ")
        {
            var data = JSON.Parse(www.text);

            // Quotes are stripped before comparing. status "1" stores AccessGame "0". Any other
            // value stores AccessGame "1" together with the exit state, two texts and the version
            // URL that DownloadNewVersion opens.
            string army = data["status"];
            army = army.Replace("\"", "");
            if (army == "1")
            {

                PlayerPrefs.SetString("AccessGame", "0");
            }
            else
            {
                PlayerPrefs.SetString("AccessGame", "1");
                PlayerPrefs.SetString("StateExit", data["ex"]);
                PlayerPrefs.SetString("versiontext1", data["text1"]);
                PlayerPrefs.SetString("versiontext2", data["text2"]);
                PlayerPrefs.SetString("versionurl", data["url"].ToString().Replace("\"", ""));
                print(PlayerPrefs.GetString("versionurl"));

            }
            // statusmode "1" switches the gated mode on and stores AccessMode "0". "2" switches it
            // off and stores two texts with AccessMode "1". Any other value leaves FentazaGame and
            // AccessMode as they are.
            string check = data["statusmode"];
            check = check.Replace("\"", "");
            if (check == "1")
            {
                PlayerPrefs.SetString("FentazaGame", "True");
                PlayerPrefs.SetString("AccessMode", "0");
            }
            else if (check == "2")
            {
                PlayerPrefs.SetString("FentazaGame", "False");
                PlayerPrefs.SetString("modetext1", data["textmode1"]);
                PlayerPrefs.SetString("modetext2", data["textmode2"]);
                PlayerPrefs.SetString("AccessMode", "1");

            }
        }
    }



    /// <summary>
    /// Loads the news list only when online. Offline, the direct manager's connect object shows "No
    /// Connection" and gets Dot_Stop.
    /// </summary>
    public void GetNews()
    {
        if (internet)
        {
            StartCoroutine(Ie_GetNews());
        }
        else
        {
            GameObject.Find("ManagerDirect").GetComponent<Sc_ManagerDirect>().connect.GetComponent<Text>().text = "No Connection";
            GameObject.Find("ManagerDirect").GetComponent<Sc_ManagerDirect>().connect.GetComponent<Sc_Connection>().Dot_Stop();
        }
    }

    private IEnumerator Ie_GetNews()
    {
        print("startGetNews" + Time.time);
        WWW www = new WWW(pathserver + "getnews" + "&phone=" + PlayerPrefs.GetString("PhoneNum"));

        yield return www;
        print(www.text+ Time.time);
        // newsList gets three strings per news item (id, title, date), with a placeholder for each
        // absent field. readList gets the ids from the user array with quotes removed, or "0" when
        // an id is absent. Example: two news items and one read id give six and one entries.
        List<string> newsList = new List<string>();
        List<string> readList = new List<string>();

        if (www.text != "" && www.text != " ")
        {
            print("start");
            var data = JSON.Parse(www.text);
            foreach (JSONNode x in data["news"].AsArray)
            {
                print("id:" +x["id"]);
                print("title:" + x["title"]);
           
                if (x["id"] != null)
                {
                    newsList.Add(x["id"].ToString());
                }
                else
                {
                    newsList.Add("No ID");
                }
                if (x["title"] != null)
                {
                    newsList.Add(x["title"].ToString());
                }
                else
                {
                    newsList.Add("No title!");
                }

                if (x["date"] != null)
                {
                    newsList.Add(x["date"].ToString());
                }
                else
                {
                    newsList.Add("No date!");
                }

                print(x["id"] + " - " + x["title"].AsInt + " - " + x["date"].AsInt );
            }
            foreach (JSONNode x in data["user"].AsArray)
            {
                print("id:" + x["id"]);
                if (x["id"] != null)
                {
                    readList.Add(x["id"].ToString().Replace("\"" , ""));
                }
                else
                {
                    readList.Add("0");

                }
                
                
                    print(x["id"]);
                
              
            }     
            GameObject.Find("ManagerDirect").GetComponent<Sc_ManagerDirect>().ShowNews(newsList,readList);
        }
    }

    /// <summary>
    /// Reports the chosen news id for this phone, only when online.
    /// </summary>
    public void SendNewsUSer(int id)
    {
        if (internet)
        {
            StartCoroutine(Ie_SendNews(id));
        }
    }

    private IEnumerator Ie_SendNews(int id)
    {
        print(id);
        print(PlayerPrefs.GetInt("PhoneNum"));
        print("startgetnewsuser" + Time.time);
        WWW www = new WWW(pathserver + "getnewsuser" + "&phone=" + PlayerPrefs.GetString("PhoneNum") + "&id=" + id);

        yield return www;
        print(www.text + Time.time);
        if (www.text != "" && www.text != " ")
        {

            // The reply, with its quotes removed, is passed to DownloadImg. An empty or
            // single-space reply is ignored.
            GameObject.Find("ManagerDirect").GetComponent<Sc_ManagerDirect>().DownloadImg(www.text.Replace("\"", ""));


        }
    }

    /// <summary>
    /// Fetches the unread-news count only in gated mode while online.
    /// </summary>
    public void GetCountNews()
    {
        if (PlayerPrefs.GetString("FentazaGame") == "True" && internet)
        {
            StartCoroutine(Ie_GetCountNews());
        }
    }

    private IEnumerator Ie_GetCountNews()
    {
        print("startGetCountNews" + Time.time);
        WWW www = new WWW(pathserver + "getcountnews" + "&phone=" + PlayerPrefs.GetString("PhoneNum"));

        yield return www;

        // An empty or single-space reply stores 0. Any other reply goes to int.Parse, which throws
        // on non-numeric text, so in that case nothing is stored.
        if (www.text != "" && www.text != " ")
        {
            PlayerPrefs.SetInt("CountNewsUser", int.Parse(www.text));
        }
        else
        {
            PlayerPrefs.SetInt("CountNewsUser", 0);
        }
    }
    /// <summary>
    /// Opens the URL that Ie_CheckAccess saved under "versionurl", only when online.
    /// </summary>
    public void DownloadNewVersion()
    {
        if (internet)
        {
            Application.OpenURL(PlayerPrefs.GetString("versionurl"));
        }
    }

    /// <summary>
    /// Sends the phone number to the sendphonemci action. The reply state decides between restoring
    /// a profile, calling ShowCode, or showing an error.
    /// </summary>
    public void SendPhoneFentaza()
    {
        if (internet)
        {
            StartCoroutine(Ie_SendPhoneFentaza());
        }
    }

    /// <summary>
    /// Reports one Adjust event with a fixed token. Ie_SendCodeFentaza calls it when the reply
    /// state is "1" or "2".
    /// </summary>
    private void SendEvendAdjust()
    {
        AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN");
        Adjust.trackEvent(adjustEvent);
    }
    private IEnumerator Ie_SendPhoneFentaza()
    {
        print("SendPhoneFentaza" + Time.time);
        WWW www = new WWW(pathserver + "sendphonemci" + "&mode=" + WWW.EscapeURL(SystemInfo.deviceModel) + "&phone=" + PlayerPrefs.GetString("PhoneNum"));
        yield return www;

        print(www.text + Time.time);

        if (www.text != null && www.text != "" && www.text != " ")
        {
            var codemci = JSON.Parse(www.text);
            string state = codemci["state"];
            print("State: " + state);
            // State "1" with a non-empty data array restores the profile from the server into
            // Name, Score, Character, NumPuzzle and CountCoin. With an empty array nothing is
            // written and OkInsert_Start is not called.
            if (state == "1") //Update
            {
                JSONArray arr = codemci["data"].AsArray;
                print(arr);
                print(arr.Count);
                if (arr.Count != 0)
                {
                    foreach (JSONNode x in arr)
                    {
                        print(x["name"].ToString().Replace("\"", ""));
                        print(x["score"].AsInt);
                        print(x["num_ch"].AsInt);
                        print(x["coin"].AsInt);
                        PlayerPrefs.SetString("Name", x["name"].ToString().Replace("\"", ""));
                        PlayerPrefs.SetInt("Score", x["score"].AsInt);
                        PlayerPrefs.SetInt("Character", x["num_ch"].AsInt);
                        PlayerPrefs.SetInt("NumPuzzle", x["num_pic"].AsInt);
                        PlayerPrefs.SetInt("CountCoin", x["coin"].AsInt);

                        // ac is JSON text in the FAC format. Each flag equal to 1 writes back the
                        // counter value that FAC tests, for example ac1 sets AchivCount3 to 5.
                        // ac7, ac8 and ac9 write AchivCount1 as 50, 100 and 200 in that order, so
                        // the highest flagged tier is the value kept. A flag of 0 writes nothing.
                        JSONNode ac = JSON.Parse(x["ac"]);
                        
                        if (ac != null)
                        {
                            

                            if (ac["ac1"] != null)
                            {
                            if (int.Parse(ac["ac1"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivCount3", 5);
                            }
                            }
                            if (ac["ac2"] != null)
                            {
                            if (int.Parse(ac["ac2"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivCount4", 5);
                            }
                            }
                            if (ac["ac3"] != null)
                            {
                            if (int.Parse(ac["ac3"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivCount2", 5);
                            }
                            }
                            if (ac["ac4"] != null)
                            {
                            if (int.Parse(ac["ac4"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivWin1", 1);
                            }
                            }
                            if (ac["ac5"] != null)
                            {
                            if (int.Parse(ac["ac5"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivWin2", 1);
                            }
                            }
                            if (ac["ac6"] != null)
                            {
                            if (int.Parse(ac["ac6"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivWin3", 1);
                            }
                            }
                            if (ac["ac7"] != null)
                            {
                                if (int.Parse(ac["ac7"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivCount1", 50);
                                }
                                }
                            if (ac["ac8"] != null)
                            {
                            if (int.Parse(ac["ac8"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivCount1", 100);
                            }
                        }
                            if (ac["ac9"] != null)
                            {
                            if (int.Parse(ac["ac9"].ToString().Replace("\"", ""))==1)
                            {
                                PlayerPrefs.SetInt("AchivCount1", 200);
                            }
                  
                        }
                        }

                        // ch is JSON text in the FCH format. Each present chN value is parsed and
                        // stored as LockChN.
                        JSONNode ch = JSON.Parse(x["ch"]);

                        
                        
                        if (ch != null)
                        {
                            print("ch" + ch["ch1"].ToString().Replace("\"", ""));
                            if (ch["ch1"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh1", int.Parse(ch["ch1"].ToString().Replace("\"", "")));
                            }
                            if (ch["ch2"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh2", int.Parse(ch["ch2"].ToString().Replace("\"", "")));

                            }
                            if (ch["ch3"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh3", int.Parse(ch["ch3"].ToString().Replace("\"", "")));

                            }
                            if (ch["ch4"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh4", int.Parse(ch["ch4"].ToString().Replace("\"", "")));

                            }
                            if (ch["ch5"] != null)
                            {
                            PlayerPrefs.SetInt("LockCh5", int.Parse(ch["ch5"].ToString().Replace("\"", "")));
                            }
                            if (ch["ch6"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh6", int.Parse(ch["ch6"].ToString().Replace("\"", "")));
                            }
                        }
                        print("data");
                        print(x["name"] + "- " + x["score"].AsInt + "- " +  x["coin"].AsInt + "- " + x["num_ch"].AsInt  + "- " + x["ch"].AsInt + "- " + x["ac"].AsInt);

                    }
                    // After the loop, AllCoin and ScoreWeek are zeroed and Insert is set to "no",
                    // then the home manager's OkInsert_Start runs.
                    PlayerPrefs.SetInt("AllCoin", 0);
                    
                    print("insertuser");
                    PlayerPrefs.SetInt("ScoreWeek", 0);
                    PlayerPrefs.SetString("Insert", "no");

                    GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().OkInsert_Start();
                }

            }
            else if (state == "2")
            {
                // State "2" only calls ShowCode. States "3" to "5" pass the error text to
                // ShowError with code 2. Any other state does nothing.
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowCode();
            }
            else if (state == "3" || state == "4" || state == "5") //Error
            {
                string err = codemci["error"];
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowError(2, err);
            }


        }
    }

    /// <summary>
    /// Sends the entered code only when online.
    /// </summary>
    public void SendCodeFentaza(int code)
    {
        if (internet)
        {
            StartCoroutine(Ie_SendCodeFentaza(code));
        }
    }
    private IEnumerator Ie_SendCodeFentaza(int code)
    {
        print("SendCodeFentaza" + Time.time);
        // Sends the code, the device model, the phone number, and the timer and game counters to
        // the sendcodemci action.
        WWW www = new WWW(pathserver + "sendcodemci" + "&mode=" + WWW.EscapeURL(SystemInfo.deviceModel) + "&phone=" + PlayerPrefs.GetString("PhoneNum") + "&code=" + code+ "&count_time=" + PlayerPrefs.GetInt("timer") + "&count_game=" + PlayerPrefs.GetInt("counter"));
        yield return www;

        print(www.text + Time.time);

        if (www.text != "" && www.text != " ")
        {
            print("start");
            var codemci = JSON.Parse(www.text);
            string state = codemci["state"];
            print("State: " + state);
                // State "1" reports the Adjust event, then restores the profile from a non-empty
                // data array using the same key mapping as Ie_SendPhoneFentaza.
                if (state == "1") //Update
                {
                SendEvendAdjust();
                    JSONArray arr = codemci["data"].AsArray;
                    print(arr);
                    print(arr.Count);
                    if (arr.Count != 0)
                    {
                        foreach (JSONNode x in arr)
                        {
                            print(x["name"].ToString().Replace("\"", ""));
                            print(x["score"].AsInt);
                            print(x["num_ch"].AsInt);
                            print(x["coin"].AsInt);
                            PlayerPrefs.SetString("Name", x["name"].ToString().Replace("\"", ""));
                            PlayerPrefs.SetInt("Score", x["score"].AsInt);
                            PlayerPrefs.SetInt("Character", x["num_ch"].AsInt);
                            PlayerPrefs.SetInt("NumPuzzle", x["num_pic"].AsInt);
                            PlayerPrefs.SetInt("CountCoin", x["coin"].AsInt);

                        JSONNode ac = JSON.Parse(x["ac"]);
                        if (ac != null)
                        {


                            if (ac["ac1"] != null)
                            {
                                if (int.Parse(ac["ac1"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivCount3", 5);
                                }
                            }
                            if (ac["ac2"] != null)
                            {
                                if (int.Parse(ac["ac2"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivCount4", 5);
                                }
                            }
                            if (ac["ac3"] != null)
                            {
                                if (int.Parse(ac["ac3"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivCount2", 5);
                                }
                            }
                            if (ac["ac4"] != null)
                            {
                                if (int.Parse(ac["ac4"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivWin1", 1);
                                }
                            }
                            if (ac["ac5"] != null)
                            {
                                if (int.Parse(ac["ac5"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivWin2", 1);
                                }
                            }
                            if (ac["ac6"] != null)
                            {
                                if (int.Parse(ac["ac6"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivWin3", 1);
                                }
                            }
                            if (ac["ac7"] != null)
                            {
                                if (int.Parse(ac["ac7"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivCount1", 50);
                                }
                            }
                            if (ac["ac8"] != null)
                            {
                                if (int.Parse(ac["ac8"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivCount1", 100);
                                }
                            }
                            if (ac["ac9"] != null)
                            {
                                if (int.Parse(ac["ac9"].ToString().Replace("\"", "")) == 1)
                                {
                                    PlayerPrefs.SetInt("AchivCount1", 200);
                                }
                            }
                        }

                        JSONNode ch = JSON.Parse(x["ch"]);



                        if (ch != null)
                        {
                            print("ch" + ch["ch1"].ToString().Replace("\"", ""));
                            if (ch["ch1"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh1", int.Parse(ch["ch1"].ToString().Replace("\"", "")));
                            }
                            if (ch["ch2"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh2", int.Parse(ch["ch2"].ToString().Replace("\"", "")));

                            }
                            if (ch["ch3"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh3", int.Parse(ch["ch3"].ToString().Replace("\"", "")));

                            }
                            if (ch["ch4"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh4", int.Parse(ch["ch4"].ToString().Replace("\"", "")));

                            }
                            if (ch["ch5"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh5", int.Parse(ch["ch5"].ToString().Replace("\"", "")));
                            }
                            if (ch["ch6"] != null)
                            {
                                PlayerPrefs.SetInt("LockCh6", int.Parse(ch["ch6"].ToString().Replace("\"", "")));
                            }
                        }
                        print("data");
                        print(x["name"] + "- " + x["score"].AsInt + "- " + x["coin"].AsInt + "- " + x["num_ch"].AsInt + "- " + x["ch"].AsInt + "- " + x["ac"].AsInt);

                        }
                        // Unlike the phone path, this path also zeroes AddCoin, along with AllCoin
                        // and ScoreWeek, before OkInsert_Start.
                        PlayerPrefs.SetInt("AddCoin", 0);
                        PlayerPrefs.SetInt("AllCoin", 0);
                        
                        print("insertuser");
                        PlayerPrefs.SetInt("ScoreWeek", 0);
                        PlayerPrefs.SetString("Insert", "no");
                        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().OkInsert_Start();
                    }

                }
                else if (state == "2") //New User
                {
                // State "2" reports the Adjust event, stores the returned name with its quotes
                // removed, and calls OkInsert_Start without touching any other key.
                SendEvendAdjust();
                PlayerPrefs.SetString("Name", codemci["name"].ToString().Replace("\"", ""));
                print(PlayerPrefs.GetString("Name"));
                GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().OkInsert_Start();
                }
            else if (state == "3") //Error
                {
                    // State "3" passes the error text to ShowError with code 3. Any other state
                    // does nothing.
                    string err = codemci["error"];
                    GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().ShowError(3, err);
                }


        }
    }

}
