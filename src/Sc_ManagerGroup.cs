/*
 * Drives a horizontal carousel of group buttons that snaps to whichever button is nearest the
 * screen center. Each Update measures every button's x distance to center, and when no drag is
 * active it sets level to that button's 1-based index and eases the panel so that button lines up.
 * A change of level since the previous frame asks Sc_ManagerScore for that group's scores, or for
 * the total at level 6. A saved "UpGroup" pref opens the carousel on that group. Until the first
 * drag starts, the panel also eases slowly toward that saved button. StartDrag and EndDrag turn
 * snapping off and on, and the Animation coroutine grows the nearest button's three children while
 * shrinking the rest.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Sc_ManagerGroup : MonoBehaviour {
    bool startGame = true;//in the first time a person enter to the game 
    public  int level;//when we creat a group we set the number to 1
    public RectTransform panel;//this is main panel that store group buttons
    public GameObject[] bttn;//group buttons
    public RectTransform center;//this is center of the screen and we calculate the distance between group buttons for show best one
    float[] distance;//we fill it with distancse between each group buttons and center
    bool draging = false;//isntead of MouseDown or MouseOver
    int minButtonNum;//this calculate distance arr between groups and it save value in this variable
    int bttnLength;//count of bttn
    int lv;//we save value of level for what
    public GameObject manager;//it's manager Scor
    bool dragplus;
    bool a2;
    bool a3;
    bool a4;
    /// <summary>
    /// 1-based index of the button the carousel eases to at start; stays 1 unless "UpGroup" is set.
    /// </summary>
    int value = 1;
    /// <summary>
    /// Scale change per Animation step, applied to both x and y.
    /// </summary>
    float ScaleAdd = 0.02f;
    
    void Awake()
    {
        // With a saved group, draging starts true so Update does not overwrite level from the
        // panel position; snapping stays off until EndDrag runs.
        if (PlayerPrefs.GetInt("UpGroup") != 0)
        {
            value = PlayerPrefs.GetInt("UpGroup");
            level = value;
            draging = true;
            dragplus = true;
            
        }
        
    }
    void Start()
    {
        // Copying level here keeps the value set in Awake from counting as a change on the first
        // Update.
        lv = level;
        bttnLength = bttn.Length;
        distance = new float[bttnLength];
    }

    // Update is called once per frame
    void Update()
    {
        // ShowTotal is called on every frame while level stays 6, not only when it changes.
        if (level == 6)
        {
            manager.GetComponent<Sc_ManagerScore>().ShowTotal();
        }
        if (lv != level)
        {
            ChangeScore();
        }
        // lv is updated before the snapping code below can change level, so a snapped change is
        // picked up on the next frame.
        lv = level;
        for (int i = 0; i < bttn.Length; i++)
        {
            distance[i] = Mathf.Abs(center.transform.position.x - bttn[i].transform.position.x);
        }
        float min = Mathf.Min(distance);
        for (int i = 0; i < bttn.Length; i++)
        {
            // No break, so on a tie the last button with the smallest distance wins.
            if (min == distance[i])
            {
                minButtonNum = i;
            }
        }
        if (!draging)
        {

            level = minButtonNum + 1;
            // The panel target is the negated anchored x of the button, e.g. a button at 400 moves
            // the panel toward -400 so it sits at the panel's origin.
            LerpToBttn(-bttn[minButtonNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
        if (startGame)
        {
            startGameLerpToBttn(-bttn[value-1].GetComponent<RectTransform>().anchoredPosition.x);
        }
        CheckLock();
    } 
    void ChangeScore()
    {
        if (level < 6)
        {
            manager.GetComponent<Sc_ManagerScore>().GetUSer(level);
        }
        else
        {
            manager.GetComponent<Sc_ManagerScore>().ShowTotal();
        }
    }
    void LerpToBttn(float position)
    {
        // t is deltaTime*4, about 0.067 at 60 fps, so each frame closes about 6.7% of the
        // remaining gap and the panel eases in without a fixed end time.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 4f);
        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPosition;
    }
    void startGameLerpToBttn(float position)
    {
        // Same easing as LerpToBttn at a quarter of the speed.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 1f);
        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPosition;
    }

    IEnumerator Animation()
    {
        // The wait is 0.1 times the frame time, e.g. about 0.0017 s at 60 fps, so each step runs
        // about once per frame.
        yield return new WaitForSeconds(0.1f * Time.deltaTime);
        for (int i = 0; i < bttn.Length; i++)
        {
            if (minButtonNum != i)
            {
                // Buttons other than the nearest shrink children 0 and 1 to a floor of 0.749 and
                // child 2 to 0.869, while the nearest grows all three to 1.
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x > 0.749f)
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.y - ScaleAdd);
                else
                {
                    // a2, a3 and a4 are fields shared by every running Animation and are set only
                    // when some non-nearest button reaches a floor.
                    a2 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(0.749f, 0.749f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x > 0.749f)
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.y - ScaleAdd);
                else
                {
                    a3 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(0.749f, 0.749f);
                }
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x > 0.869f)
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x - ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.y - ScaleAdd);
                else
                {
                    a4 = true;
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(0.869f, 0.869f);
                }

            }
            else
            {
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x < 1)
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale.y + ScaleAdd);
                else
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(0).localScale = new Vector2(1, 1);
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x < 1)
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale.y + ScaleAdd);
                else
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(1).localScale = new Vector2(1, 1);
                if (bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x < 1)
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.x + ScaleAdd, bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale.y + ScaleAdd);
                else
                    bttn[i].GetComponent<RectTransform>().transform.GetChild(2).localScale = new Vector2(1, 1);
            }
        }
        // A run ends only once all three flags are set, clearing them; otherwise it starts another
        // run. CheckLock also starts a new run on every Update, so several runs can step the
        // scales within the same frame.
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
        StartCoroutine(Animation());
    }
    public void StartDrag()
    {
        // Clearing startGame ends the slow ease toward the saved button for good.
        startGame = false;
        draging = true;
    }
    public void EndDrag()
    {
        // Turning draging off lets Update resume snapping and setting level.
        draging = false;
    }
}
