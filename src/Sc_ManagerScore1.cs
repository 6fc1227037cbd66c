/*
 * Keeps a horizontal strip of buttons snapped so the one nearest a center marker sits under it,
 * turns that button into a 1-based level, and sends level changes to the score view on a
 * Sc_ManagerHome held by another object. Start hides lock overlays using PlayerPrefs counts. Each
 * Update finds the nearest button, eases the panel toward it unless a drag is under way, and
 * starts an Animation coroutine that grows the centered button's children and shrinks the rest.
 * StartDrag and EndDrag toggle the draging flag that pauses snapping, and StartDrag also ends the
 * opening glide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sc_ManagerScore1 : MonoBehaviour
{

    /// <summary>
    /// 1-based index of the centered button; Update rewrites it whenever no drag is active, and the
    /// change is picked up through lv on the following frame.
    /// </summary>
    public int level;

    public RectTransform panel;
    public GameObject[] bttn;
    public RectTransform center;
    /// <summary>
    /// Distance in world x from each button to center, refilled every frame; Start sizes it to
    /// match bttn.
    /// </summary>
    private float[] distance;
    private bool draging = false;
    private int bttnDistance;
    private bool startGame = true;
    private int value = 1;

    private int minButtonNum;
    private int bttnLength;
    /// <summary>
    /// Level seen on the previous frame; a difference from level is what triggers ChangeScore.
    /// </summary>
    private int lv = 1;

    public GameObject manager;

    /// <summary>
    /// Shared by every running Animation pass: each flag is set when some non-centered button's
    /// child reaches its shrink floor, and all three together end a chain.
    /// </summary>
    private bool a2 = false, a3 = false, a4 = false;

    private float ScaleAdd = 0.02f;
    // Start is called before the first frame update
    void Start()
    {
        CheckLockPuzzle();
        lv = level;
        bttnLength = bttn.Length;
        distance = new float[bttnLength];
        // Needs at least two buttons, or bttn[1] throws.
        bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);//khoang cách mỗi button
    }
    /// <summary>
    /// Hides the first grandchild of child 2 on buttons from index 2 upward, so the first two
    /// buttons are never touched; the count is NumPuzzle − 1 when MciGame is "False" and NumPuzzle
    /// otherwise, so NumPuzzle = 3 clears buttons 2–3 or 2–4. bttn must hold at least count + 2
    /// entries, and a count of zero or less clears nothing.
    /// </summary>
    void CheckLockPuzzle()
    {
        if (PlayerPrefs.GetString("MciGame") == "False")
        {
            for (int i = 0; i < PlayerPrefs.GetInt("NumPuzzle") - 1; i++)
            {
                bttn[i + 2].GetComponent<RectTransform>().transform.GetChild(2).GetComponent<RectTransform>().transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < PlayerPrefs.GetInt("NumPuzzle"); i++)
            {
                bttn[i + 2].GetComponent<RectTransform>().transform.GetChild(2).GetComponent<RectTransform>().transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {
        // level differs from last frame, usually because the snap below moved it, so the score
        // view is refreshed.
        if (lv != level)
        {
            ChangeScore();
        }
        lv = level;
        for (int i = 0; i < bttn.Length; i++)//khoang cách giữa center và button                                                                                                                                    
        {//ghi chú: vị trí button nằm ở dưới center
            // World x is compared so the result does not depend on the panel's current offset.
            distance[i] = Mathf.Abs(center.transform.position.x - bttn[i].transform.position.x);//didtance[i]: mảng distance có số phần tử
        }                                                                       //bằng số lượng button
                                                                                //tính khoảng cách từ từng button đến center
        float minDistance = Mathf.Min(distance);
        for (int i = 0; i < bttn.Length; i++)//kiểm tra button gốc có trùng với button có khoảng cách đến center là nhỏ nhất hay không
        {
            // Exact equality matches because minDistance came from this same array; on a tie the
            // later index wins.
            if (minDistance == distance[i])
            {
                minButtonNum = i;
            }
        }
        if (!draging)//nếu chưa kéo chuột
        {
            level = minButtonNum + 1;//minButtonNum là button gần với center nhất
            // Negating the button's anchored x gives the panel offset that brings that button back
            // to the panel's origin line.
            LerpToBttn(-bttn[minButtonNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
        if (startGame)
        {
            // While startGame holds, a slower glide toward button value − 1 (the first button,
            // since value stays 1 here) runs alongside the snap, and the two lerps blend until
            // StartDrag clears it.
            startGameLerpToBttn(-bttn[value - 1].GetComponent<RectTransform>().anchoredPosition.x);
        }
        CheckLock();
    }
    void ChangeScore()
    {
        // Dispatches on the manager's active mode string; any other value only prints. lv still
        // holds the previous level here, because Update assigns it after this call.
        if (manager.GetComponent<Sc_ManagerHome>().active == "local")
        {
            manager.GetComponent<Sc_ManagerHome>().ShowScore_Local(level.ToString());

        }
        else if (manager.GetComponent<Sc_ManagerHome>().active == "week")
        {
            manager.GetComponent<Sc_ManagerHome>().ShowScore_Week(level.ToString());

        }
        else if (manager.GetComponent<Sc_ManagerHome>().active == "month")
        {
            manager.GetComponent<Sc_ManagerHome>().ShowScore_Month(level.ToString());

        }
        else if (manager.GetComponent<Sc_ManagerHome>().active == "global")
        {
            manager.GetComponent<Sc_ManagerHome>().ShowScore_Global(level.ToString());

        }
        print("ChangeLevel:" + lv);
    }
    void LerpToBttn(float position)//kéo đến text vị trí text tiếp theo
    {
        // Covers 4 × deltaTime of the remaining gap each frame, an exponential ease: at 60 fps,
        // going from x = 0 toward −300, the first step lands near −20 and later steps shrink as
        // the gap closes.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 4f);
        Vector2 newPos = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPos;
    }
    void startGameLerpToBttn(float position)//kéo đến text
    {
        // Same ease at a quarter of the snap rate: from 0 toward −300 at 60 fps, the first step
        // lands near −5.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 1f);
        Vector2 newPos = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPos;
    }
    IEnumerator Animation()//hiện thị edit image 
    {
        // The wait is a fraction of a frame, so each pass effectively runs on the next frame.
        yield return new WaitForSeconds(.1f * Time.deltaTime);
        for (int i = 0; i < bttn.Length; i++)
        {
            if (minButtonNum != i)
            {
                //nghỉa là người chơi vi đến button min là hiện edit.image lên bình thường
                //và các text khác tỉ lệ biến nhỏ lại;
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x > 0.749f)
                {
                    // Children 0 and 1 of non-centered buttons shrink by 0.02 per pass down to
                    // 0.749, and child 2 down to 0.869; from 1.0, child 0 reaches 0.74 after 13
                    // passes, then is clamped to 0.749 on the next pass, which sets a2.
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.y - ScaleAdd);
                }
                else
                {
                    a2 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(0.749f, 0.749f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x > 0.749f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.y - ScaleAdd);
                }
                else
                {
                    a3 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(0.749f, 0.749f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x > 0.869f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.y - ScaleAdd);
                }
                else
                {
                    a4 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(0.869f, 0.869f);
                }

            }
            else
            {
                // Each of the centered button's three children grows by 0.02 per pass and is
                // clamped at 1.
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x < 1f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.y + ScaleAdd);
                }
                else
                {

                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(1f, 1f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x < 1f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.y + ScaleAdd);
                }
                else
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(1f, 1f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x < 1f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.y + ScaleAdd);
                }
                else
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(1f, 1f);
                }

            }
        }
        // A chain ends only once some pass has set all three flags; with a single button no child
        // is ever non-centered, so the chain keeps rescheduling itself.
        if (a2 && a3 && a4)
        {
            a2 = false;
            a3 = false;
            a4 = false;
        }
        else
        {
            StartCoroutine(Animation());
        }
    }

    void CheckLock()
    {
        // Called from Update, so a new Animation chain starts every frame alongside any chain
        // still running.
        StartCoroutine(Animation());
    }
    public void StartDrag()//hàm này nếu người chơi chạm vào panle thì biến draging = true
    {
        // After a drag, the opening glide toward value stops for good, since nothing in this class
        // sets startGame back.
        startGame = false;
        draging = true;
    }
    public void EndDrag()
    {
        // Snapping in Update resumes on the next frame.
        draging = false;
    }
}
