/*
 * Runs a message list and its detail popup. GetNews shows a connecting indicator and asks the
 * Server object's Sc_Server for news. ShowNews takes the fetched items and the ids already read,
 * fills existing child slots of PanleBtn, then hides the indicator and sizes the scroll parent.
 * Clk_News stores the clicked slot in clkN before sending its id, and IE_DownloadImg later reads
 * clkN to fill the header and mark that slot read, so a click must come before its image download.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class Sc_ManagerDirect : MonoBehaviour {
    public GameObject PanleBtn, Ads;
    public Sprite[] spr;
    int clkN;
    public GameObject gmParent;
    public float hnews, hgap;

    public GameObject connect;
    public void GetNews()
    {
        connect.SetActive(true);
        // Stopping before starting restarts the dot animation from its beginning when GetNews is
        // called again while the indicator is already running.
        connect.GetComponent<Sc_Connection>().Dot_Stop();
        connect.GetComponent<Sc_Connection>().Dot_Start();
        GameObject.Find("Server").GetComponent<Sc_Server>().GetNews();
        
    }
    public void ShowNews(List<string> newsList, List<string> readList)
    {
        connect.GetComponent<Sc_Connection>().Dot_Stop();
        connect.SetActive(false);
        int count = 0;
        bool check_read = false;//this value is true when the user read the message before
        // newsList is flat, three strings per item: id, subject, third text; item i/3 fills child
        // i/3 of PanleBtn, so PanleBtn needs at least that many children.
        for (int i = 0; i < newsList.Count; i += 3)
        {
            // An item counts as read if its id appears anywhere in readList; both sides are
            // parsed as int, so a non-numeric entry throws.
            for (int j = 0; j < readList.Count; j++)
            {
                if (int.Parse(readList[j]) == int.Parse(newsList[i].Replace("\"", "")))
                {
                    check_read = true;
                }
            }
            if (check_read)
            {
                check_read = false;
                // spr[1] marks read and spr[0] unread; IE_DownloadImg tests for spr[0] to decide
                // whether to lower the unread count, so these indexes must stay in step.
                PanleBtn.transform.GetChild(count).GetComponent<Image>().sprite = spr[1];// the text was read
            }
            else
            {
                PanleBtn.transform.GetChild(count).GetComponent<Image>().sprite = spr[0];// the text wasn't read
            }
            // Child 0 keeps the bare id text, which Clk_News parses back with int.Parse, so it
            // must stay numeric.
            PanleBtn.transform.GetChild(count).transform.GetChild(0).GetComponent<Text>().text = newsList[i].Replace("\"", "");
            PanleBtn.transform.GetChild(count).transform.GetChild(1).GetComponent<Text>().text = Fa.faConvert(newsList[i + 1].Replace("\"", ""));
            PanleBtn.transform.GetChild(count).transform.GetChild(4).GetComponent<Text>().text = newsList[i + 2].Replace("\"", "");
            // Every slot shows the same character image, picked from PicGame's Character array by
            // the saved "Character" pref.
            PanleBtn.transform.GetChild(count).transform.GetChild(3).GetComponent<Image>().sprite = GameObject.Find("PicGame").GetComponent<PicLoad>().Character[PlayerPrefs.GetInt("Character")];
            PanleBtn.transform.GetChild(count).gameObject.SetActive(true);
            count++;
        }
        // Height grows by hnews plus hgap per item, e.g. 5 items with hnews 100 and hgap 10 give
        // 550; the width delta is 0.
        gmParent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, (count *hnews) + (count * hgap));
        PanleBtn.transform.SetParent(gmParent.transform);
    }
    public void Clk_News(int n)
    {
        clkN = n;
        // n is the slot index, matching the item order ShowNews used, so slot n's child 0 gives
        // that item's id.
        GameObject.Find("Server").GetComponent<Sc_Server>().SendNewsUSer(int.Parse(PanleBtn.transform.GetChild(n).transform.GetChild(0).GetComponent<Text>().text));
    }
    public void DownloadImg(string url)
    {
        StartCoroutine(IE_DownloadImg(url));
    }
    IEnumerator IE_DownloadImg(string url)
    {
        {
            WWW www = new WWW(url);
            Debug.Log("load progress from local path");
            yield return www;
            Debug.Log("load succes from loacal path");
            // LoadImageIntoTexture resizes this 1x1 texture to the downloaded image's size.
            Texture2D tex = new Texture2D(1, 1);//the photo's dimonsions
            
            www.LoadImageIntoTexture(tex);
            // This local spr hides the sprite array field only inside the inner braces; the spr[0]
            // test below uses the field again.
            Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.one / 2);
            Ads.transform.GetChild(0).GetComponent<Image>().sprite = spr;
            www.Dispose();

        }
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().txsubject.text = PanleBtn.transform.GetChild(clkN).transform.GetChild(1).GetComponent<Text>().text;
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().txsubject.fontSize = 30;
        // Only an unread slot lowers CountNewsUser, and switching it to the read sprite keeps a
        // second open from lowering it again.
        if (PanleBtn.transform.GetChild(clkN).GetComponent<Image>().sprite == spr[0])
        {
            PlayerPrefs.SetInt("CountNewsUser",PlayerPrefs.GetInt("CountNewsUser") - 1);
            PanleBtn.transform.GetChild(clkN).GetComponent<Image>().sprite = spr[1];
        }
        Ads.SetActive(true);
    }
    public void CloseAds()
    {
        // Restores the fixed header title that IE_DownloadImg replaced with the item subject.
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().txsubject.text = Fa.faConvert("مرکز پیام");
        GameObject.Find("Manager Home").GetComponent<Sc_ManagerHome>().txsubject.fontSize = 30;
        Ads.SetActive(false);
    }
}
