/*
 * Runs a horizontal picture selector: buttons on a panel snap so the one nearest a center marker
 * sits under it, and that button is enlarged and, when unlocked, reveals two extra children after
 * a one-second delay. Awake and the start and end handlers pick a target button in value and hold
 * snapping off through draging and dragplus until the centered button matches it, while startGame
 * drives a slower glide toward the target. Each Update finds the nearest button, eases the panel,
 * starts an Animation chain and toggles the left and right arrow children. PlayerPrefs counts
 * decide which buttons lose their lock overlay and whether the arrows show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScrollManager : MonoBehaviour
{
    public int level;

    public RectTransform panel;
    public GameObject[] bttn;
    public RectTransform center;
    /// <summary>
    /// Public, but Start replaces it with an array sized to bttn.
    /// </summary>
    public float[] distance;
    private bool draging = false;
    private int bttnDistance;
    private bool startGame = true;
    private int value = 1;
    /// <summary>
    /// 1-based index of the button centered on the previous frame; Update compares it with value to
    /// end a jump started by code.
    /// </summary>
    private int lv = 1;

    private int minButtonNum;
    private int bttnLength;
    /// <summary>
    /// Marks that draging was set by code and not by a real drag, so Update may clear it once the
    /// target button is centered.
    /// </summary>
    private bool dragplus;

    public GameObject bottunMoveImage;
    private bool a1 = false, a2 = false, a3 = false, a4 = false;

    private float ScaleAdd = 0.02f;

    /// <summary>
    /// Index of the button whose play children were last handled; the starting −1 makes the first
    /// ShowPlay call always run.
    /// </summary>
    private int Checkn=-1;

    private void Awake()
    {// các biến khai báo ở awake thì được gọi trước tất cả.
        CheckbottunMoveImage();
        lv = 1;
        // Jumps to a stored picture only when coming from Home with PicStart nonzero and no higher
        // than NumPuzzle + 2, the highest reachable button number; for example, NumPuzzle = 3
        // accepts PicStart 1 to 5, and 5 glides to bttn[4]. Setting draging stops the snap from
        // pulling the panel back while the startGame glide runs.
        if (PlayerPrefs.GetString("Game") == "Home" && PlayerPrefs.GetInt("NumPuzzle") + 2 >= PlayerPrefs.GetInt("PicStart") && PlayerPrefs.GetInt("PicStart") != 0)
        {
            value = PlayerPrefs.GetInt("PicStart");
            draging = true;
            dragplus = true;
        }
    }

    public void CheckbottunMoveImage()
    {
        // The arrows show only with 8 or more puzzles; Update toggles their children under the
        // same test.
        if (PlayerPrefs.GetInt("NumPuzzle") >= 8)
        {
            bottunMoveImage.SetActive(true);
        }
        else
        {
            bottunMoveImage.SetActive(false);
        }
    }
    void Start()
    {
        CheckLockPuzzle();
        bttnLength = bttn.Length;
        distance = new float[bttnLength];
        // Needs at least two buttons, or bttn[1] throws.
        bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);//khoang cách mỗi button
    }
    /// <summary>
    /// Same unlocking rule as the score selector, but on child 3: starting at index 2, NumPuzzle −
    /// 1 buttons lose their lock overlay when MciGame is "False", and NumPuzzle buttons otherwise.
    /// An inactive overlay is what lets ShowPlay reveal a button's play children.
    /// </summary>
    public void CheckLockPuzzle()
    {
        if (PlayerPrefs.GetString("MciGame") == "False")
        {

            for (int i = 0; i < PlayerPrefs.GetInt("NumPuzzle") - 1; i++)
            {
                bttn[i + 2].GetComponent<RectTransform>().transform.GetChild(3).GetComponent<RectTransform>().transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < PlayerPrefs.GetInt("NumPuzzle"); i++)
            {
                bttn[i + 2].GetComponent<RectTransform>().transform.GetChild(3).GetComponent<RectTransform>().transform.GetChild(0).gameObject.SetActive(false);
            }
        }

    }
    void Update()
    {
        // A jump started by code ends when last frame's centered button equals value; snapping
        // resumes from this frame on.
        if (lv == value && dragplus)
        {
            dragplus = false;
            draging = false;
        }
        // Taken from minButtonNum before it is recomputed below, so lv lags one frame behind.
        lv = minButtonNum + 1;
        for (int i = 0; i < bttn.Length; i++)//khoang cách giữa center và button                                                                                                                                    
        {//ghi chú: vị trí button nằm ở dưới center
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
            LerpToBttn(-bttn[minButtonNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
        if (startGame)
        {
            // Glides toward button value − 1 at a quarter of the snap rate; while a jump holds
            // draging, this is the only motion.
            startGameLerpToBttn(-bttn[value - 1].GetComponent<RectTransform>().anchoredPosition.x);
        }
        CheckLock();

        ChangeAlphaChildPanel(minButtonNum);

        if (PlayerPrefs.GetInt("NumPuzzle") >= 8)//mũi tên phải trái khÔng hiện ra khi ở button đầu tiên
        {
            // The left arrow (child 0) hides at the first button, and the right arrow (child 1)
            // hides when the centered index is 24.
            if (minButtonNum == 0)
            {
                bottunMoveImage.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                bottunMoveImage.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (minButtonNum == 24)
            {
                bottunMoveImage.transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                bottunMoveImage.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }
    public void BtnStartImage()
    {
        // Jumps to the first button: draging and dragplus hold snapping off until that button is
        // centered, and startGame turns the glide back on even after a drag.
        value = 1;
        draging = true;
        dragplus = true;
        startGame = true;


    }
    public void BtnEndImage()
    {
        // Targets button number NumPuzzle + 2, the last one whose overlay can be cleared, capped
        // at 25: NumPuzzle = 10 gives 12, so the glide aims at bttn[11], and 24 or more aims at
        // bttn[24].
        if (PlayerPrefs.GetInt("NumPuzzle") < 24)
        {
            value = PlayerPrefs.GetInt("NumPuzzle") + 2;
        }
        else
        {
            value = 25;
        }

        draging = true;
        dragplus = true;
        startGame = true;
    }
    void LerpToBttn(float position)//kéo đến text vị trí text tiếp theo
    {
        // Covers 4 × deltaTime of the remaining gap each frame; at 60 fps, going from x = 0 toward
        // −300, the first step lands near −20.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 4f);
        Vector2 newPos = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPos;
    }
    void startGameLerpToBttn(float position)//kéo đến text
    {
        // Same ease at a quarter of the rate: from 0 toward −300 at 60 fps, the first step lands
        // near −5.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 1f);
        Vector2 newPos = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPos;
    }
    void ChangeAlphaChildPanel(int min)
    {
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
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x > 0.523f)
                {
                    // Children 0 and 1 of non-centered buttons shrink by 0.02 per pass down to
                    // 0.523, and child 3 down to 0.81; reaching a floor sets the matching flag.
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.y - ScaleAdd);
                }
                else
                {
                    a2 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(0.523f, 0.523f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x > 0.523f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.y - ScaleAdd);
                }
                else
                {
                    a3 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(0.523f, 0.523f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale.x > 0.81f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale.y - ScaleAdd);
                }
                else
                {
                    a4 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale = new Vector2(0.81f, 0.81f);
                }

            }
            else
            {
                // Runs on every pass for the centered button, but ShowPlay acts only when the
                // centered index differs from Checkn.
                ShowPlay(i);
                // The centered button's children 0 and 1 grow to 0.8, and child 3 grows to 1.05.
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x < 0.8f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.y + ScaleAdd);
                }
                else
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(0.8f, 0.8f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x < 0.8f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.y + ScaleAdd);
                }
                else
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(0.8f, 0.8f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale.x < 1.05f)
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale.y + ScaleAdd);
                }
                else
                {
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(3).localScale = new Vector2(1.05f, 1.05f);
                }

            }
        }
        // The flags are shared across all running chains, so a chain stops once any passes
        // together have set all three.
        if (a2 && a3 && a4)
        {
            a1 = false;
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
        // Called from Update, so a new Animation chain starts every frame.
        StartCoroutine(Animation());
    }
    public void StartDrag()//hàm này nếu người chơi chạm vào panle thì biến draging = true
    {
        startGame = false;
        draging = true;
    }
    public void EndDrag()
    {
        draging = false;
    }

    void ShowPlay(int n)
    {
        // On a new centered index, children 2 and 4 of every button are hidden and flattened. A
        // reveal is then scheduled only for buttons 0 and 1, or for a button whose lock overlay is
        // inactive, so a locked button keeps them hidden. Checkn is updated either way, so a
        // locked button is not checked again until the center moves.
        if (Checkn != n)
        {
            for (int i = 0; i < bttn.Length; i++)
            {
                bttn[i].transform.GetChild(2).gameObject.SetActive(false);
                bttn[i].transform.GetChild(2).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0, 0.8f);
                bttn[i].transform.GetChild(4).gameObject.SetActive(false);
                bttn[i].transform.GetChild(4).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0, 0.8f);
            }
            Checkn = n;
            if (n == 0 || n == 1)
            {
                // Cancels every coroutine on this component, including a pending reveal for an
                // earlier button and the Animation chains, which Update restarts on the next
                // frame.
                StopAllCoroutines();
                StartCoroutine(IE_DelayShowPlay(n));
            }
            else if (!bttn[n].transform.GetChild(3).GetChild(0).gameObject.active)
            {
                StopAllCoroutines();
                StartCoroutine(IE_DelayShowPlay(n));
            }
          
           

        }
    }

    IEnumerator IE_DelayShowPlay(int n)
    {
        // Waits one second; a later ShowPlay that schedules a reveal for another button cancels
        // this wait. Both children then start at zero height for the growth below.
        yield return new WaitForSeconds(1f);
        bttn[n].transform.GetChild(2).gameObject.SetActive(true);
        bttn[n].transform.GetChild(2).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0f);
        bttn[n].transform.GetChild(4).gameObject.SetActive(true);
        bttn[n].transform.GetChild(4).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0f);
        StartCoroutine (IE_ShowPlay(n));
    }

    IEnumerator IE_ShowPlay(int n)
    {
        yield return new WaitForSeconds(0.01f);
        // Each step adds 0.1 to the height of both children, roughly every 0.01 s but no faster
        // than one step per frame; starting from 0, it takes about eight steps to reach 0.8, where
        // both are clamped to exactly 0.8 and the chain stops.
        bttn[n].transform.GetChild(2).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0.8f, bttn[n].transform.GetChild(2).gameObject.GetComponent<RectTransform>().localScale.y + 0.1f);
        bttn[n].transform.GetChild(4).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0.8f, bttn[n].transform.GetChild(4).gameObject.GetComponent<RectTransform>().localScale.y + 0.1f);

        if (bttn[n].transform.GetChild(2).gameObject.GetComponent<RectTransform>().localScale.y >= 0.8f)
        {
            bttn[n].transform.GetChild(2).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            bttn[n].transform.GetChild(4).gameObject.GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
        }
        else
        {
            StartCoroutine(IE_ShowPlay(n));
        }
    }
}
