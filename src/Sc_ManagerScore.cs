using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Fa = System.Collections.Fa;

/// <summary>
/// Online group match panel, child 0 of PanelScore: the match ranking, the match state on its
/// buttons, joining for 50 coins, the five group pictures with their records, and the time left.
/// Rows are reached by child index: a ranking row holds name, score, avatar, the nine badges and
/// coins; a record row holds the own-row mark, name, avatar, time, moves and total.
/// </summary>
public class Sc_ManagerScore : MonoBehaviour
{
    public GameObject connect;
    public GameObject connectrecord;
    public GameObject panelname;
    public GameObject panelnamerecord;
    public GameObject[] Btn;
    public GameObject BtnPlay;
    public Sprite[] lockmatch;
    public Sprite[] pic;//the 25 pictures, for the group carousel
    public GameObject MessageNoWifi;
    public GameObject PanelNeed;
    public Text txneedscore;
    public Text txtimer;
    public Sc_ManagerGroup managerGroup;
    List<string> records = new List<string>();
    int yourid;

    /// <summary>
    /// Asks the group server for the match state and for the ranking.
    /// </summary>
    public void CheckState()
    {
        GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().CheckState();
        GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().GetScoreAsServer();
    }

    /// <summary>
    /// The ranking tabs: "week" asks for last week's ranking, anything else for the all-time one.
    /// </summary>
    public void ShowRank(string period)
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        connect.GetComponent<Text>().text = "Connection...";
        panelname.SetActive(false);
        connect.SetActive(true);
        connect.GetComponent<Sc_Connection>().Dot_Stop();
        connect.GetComponent<Sc_Connection>().Dot_Start();
        if (period == "week")
        {
            GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().GetScoreWeekAsServer();
        }
        else
        {
            GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().GetScoreAsServer();
        }
    }

    /// <summary>
    /// Ten rows of 13 entries (name, score, avatar, nine badge flags, coins), then the player's own
    /// rank and score. A "No Name" row stays empty.
    /// </summary>
    public void ShowScore(List<string> score)
    {
        connect.GetComponent<Sc_Connection>().Dot_Stop();
        connect.SetActive(false);
        int index = 0;
        for (int i = 0; i < 10; i++)
        {
            if (score[index].Replace("\"", "") == "No Name")
            {
                panelname.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = "";
                panelname.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = "";
                panelname.transform.GetChild(i).GetChild(4).GetComponent<Text>().text = "";
            }
            else
            {
                panelname.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = score[index].Replace("\"", "");
                panelname.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = score[index + 1].Replace("\"", "");
                panelname.transform.GetChild(i).GetChild(4).GetComponent<Text>().text = score[index + 12].Replace("\"", "");
            }
            if (int.Parse(score[index + 2].Replace("\"", "")) >= 0)
            {
                panelname.transform.GetChild(i).GetChild(2).GetComponent<Image>().enabled = true;
                panelname.transform.GetChild(i).GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[int.Parse(score[index + 2].Replace("\"", ""))];
            }
            else
            {
                panelname.transform.GetChild(i).GetChild(2).GetComponent<Image>().enabled = false;
            }
            for (int j = 0; j < 9; j++)
            {
                // Badge j is unlocked with sprite j % 3 and locked with 3 + j % 3, as in the profile grid.
                panelname.transform.GetChild(i).GetChild(3).GetChild(j).GetComponent<Image>().enabled = score[index].Replace("\"", "") != "No Name";
                if (score[index + 3 + j].Replace("\"", "") == "1")
                {
                    panelname.transform.GetChild(i).GetChild(3).GetChild(j).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[j % 3];
                }
                else
                {
                    panelname.transform.GetChild(i).GetChild(3).GetChild(j).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Achivment[3 + j % 3];
                }
            }
            index += 13;
        }
        panelname.transform.GetChild(10).GetChild(0).GetComponent<Text>().text = score[index].Replace("\"", "");
        panelname.transform.GetChild(10).GetChild(1).GetComponent<Text>().text = score[index + 1].Replace("\"", "");
        panelname.SetActive(true);
    }

    /// <summary>
    /// Shows the StateGroup preference ("No", "StartMatch", "EndTime") on the buttons: joining is
    /// open while no match runs, playing only while one runs.
    /// </summary>
    public void EndTime()
    {
        Btn[0].GetComponent<Image>().sprite = lockmatch[0];
        Btn[1].GetComponent<Image>().sprite = lockmatch[0];
        BtnPlay.GetComponent<Image>().sprite = lockmatch[1];
        if (PlayerPrefs.GetString("StateGroup") == "StartMatch")
        {
            Btn[0].GetComponent<Image>().sprite = lockmatch[1];
            BtnPlay.GetComponent<Image>().sprite = lockmatch[0];
        }
        else if (PlayerPrefs.GetString("StateGroup") == "No")
        {
            Btn[1].GetComponent<Image>().sprite = lockmatch[1];
        }
    }

    /// <summary>
    /// The join button: opens Home's buy panel for 50 coins (child 6 "1" joins on confirm), or
    /// shows the not-enough-coins note.
    /// </summary>
    public void ClkJoin()
    {
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        if (PlayerPrefs.GetString("StateGroup") == "StartMatch")
        {
            return;
        }
        if (PlayerPrefs.GetInt("CountCoin") >= 50)
        {
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(3).GetComponent<Text>().text = Fa.faConvertLine("حاضری ۰۵ تا سکه بدی؟");
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.transform.GetChild(6).GetComponent<Text>().text = "1";
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().textup = GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().txsubject.text;
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().Coin.SetActive(false);
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelJoinGroup.transform.GetChild(6).gameObject.SetActive(false);
            GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().PanelBuy.SetActive(true);
        }
        else
        {
            txneedscore.text = "۵۰";
            PanelNeed.SetActive(true);
            StartCoroutine("LiveNeed");
        }
    }

    IEnumerator LiveNeed()
    {
        yield return new WaitForSeconds(2);
        PanelNeed.SetActive(false);
    }

    /// <summary>
    /// BuyCoin's group branch: the group server charges the 50 coins when the join succeeds.
    /// </summary>
    public void JoinGroup()
    {
        GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().JoinGroup();
    }

    /// <summary>
    /// Plays the group picture the carousel shows, while a match runs.
    /// </summary>
    public void ClkPlay()
    {
        if (PlayerPrefs.GetString("StateGroup") != "StartMatch" || managerGroup.level > 5)
        {
            return;
        }
        GameObject.Find("PicGame").GetComponent<PicLoad>().So_Btn();
        PlayerPrefs.SetString("Game", "Group");
        PlayerPrefs.SetInt("UpGroup", managerGroup.level);
        PlayerPrefs.SetInt("PicStart", PlayerPrefs.GetInt("GroupPic" + managerGroup.level));
        PlayerPrefs.SetInt("CountRefresh", 2);
        PlayerPrefs.SetInt("CountShow", 5);
        Application.LoadLevel("Scene_Game");
    }

    public void ShowMessageNoWifi()
    {
        MessageNoWifi.SetActive(true);
    }

    public void HideMessage()
    {
        MessageNoWifi.SetActive(false);
    }

    /// <summary>
    /// Puts the match's five pictures (GroupPic1 to GroupPic5) on the group carousel's buttons.
    /// </summary>
    public void ShowPic()
    {
        for (int i = 0; i < 5; i++)
        {
            managerGroup.bttn[i].transform.GetChild(0).GetComponent<Image>().sprite = pic[PlayerPrefs.GetInt("GroupPic" + (i + 1)) - 1];
        }
    }

    /// <summary>
    /// The records of group picture level (1 to 5).
    /// </summary>
    public void GetUSer(int level)
    {
        connectrecord.GetComponent<Text>().text = "Connection...";
        connectrecord.SetActive(true);
        connectrecord.GetComponent<Sc_Connection>().Dot_Stop();
        connectrecord.GetComponent<Sc_Connection>().Dot_Start();
        panelnamerecord.SetActive(false);
        GameObject.Find("GroupServer").GetComponent<Sc_GroupServer>().GetUSer(level);
    }

    /// <summary>
    /// Eight entries a player: id, name, avatar, time, move, totalTime, totalMove, total. The row
    /// whose id is yourId is marked; its picture's time and moves are shown.
    /// </summary>
    public void ShowRecord(List<string> record, int yourId)
    {
        records = record;
        yourid = yourId;
        connectrecord.GetComponent<Sc_Connection>().Dot_Stop();
        connectrecord.SetActive(false);
        for (int i = 0; i < panelnamerecord.transform.childCount; i++)
        {
            panelnamerecord.transform.GetChild(i).gameObject.SetActive(i * 8 < records.Count);
            if (i * 8 < records.Count)
            {
                panelnamerecord.transform.GetChild(i).GetChild(0).gameObject.SetActive(records[i * 8].Replace("\"", "") == yourid.ToString());
                panelnamerecord.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = records[i * 8 + 1].Replace("\"", "");
                panelnamerecord.transform.GetChild(i).GetChild(2).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[int.Parse(records[i * 8 + 2].Replace("\"", ""))];
                panelnamerecord.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = ConvertTime(int.Parse(records[i * 8 + 3].Replace("\"", "")));
                panelnamerecord.transform.GetChild(i).GetChild(4).GetComponent<Text>().text = records[i * 8 + 4].Replace("\"", "");
                panelnamerecord.transform.GetChild(i).GetChild(5).GetComponent<Text>().text = "";
            }
        }
        panelnamerecord.SetActive(true);
    }

    /// <summary>
    /// The carousel's sixth place: the rows of the last records list show the totals instead.
    /// </summary>
    public void ShowTotal()
    {
        for (int i = 0; i * 8 < records.Count && i < panelnamerecord.transform.childCount; i++)
        {
            panelnamerecord.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = ConvertTime(int.Parse(records[i * 8 + 5].Replace("\"", "")));
            panelnamerecord.transform.GetChild(i).GetChild(4).GetComponent<Text>().text = records[i * 8 + 6].Replace("\"", "");
            panelnamerecord.transform.GetChild(i).GetChild(5).GetComponent<Text>().text = records[i * 8 + 7].Replace("\"", "");
        }
    }

    /// <summary>
    /// The time left in the match, counting down each second; at zero the match is over. Only the
    /// timer restarts: the not-enough-coins note still closes.
    /// </summary>
    public void ShowTimer(int seconds)
    {
        StopCoroutine("Ie_Timer");
        StartCoroutine("Ie_Timer", seconds);
    }

    IEnumerator Ie_Timer(int seconds)
    {
        txtimer.text = ConvertTime(seconds);
        if (seconds <= 0)
        {
            PlayerPrefs.SetString("StateGroup", "EndTime");
            EndTime();
            yield break;
        }
        yield return new WaitForSeconds(1);
        StartCoroutine("Ie_Timer", seconds - 1);
    }

    /// <summary>
    /// Seconds as mm:ss, as the other scripts show times.
    /// </summary>
    string ConvertTime(int n)
    {
        return (n / 60).ToString("00") + ":" + (n % 60).ToString("00");
    }
}
