/*
 * Moves a UI element sideways by device tilt. Update reads the accelerometer x each frame and
 * scales it by 0.01. FixedUpdate applies that value as a translation while the anchored x stays
 * inside ±89.
 */
#region  using
using UnityEngine;
#endregion

public class Sc_BackGround : MonoBehaviour
{
    float dirx;
    float diry;
    bool bl;
    RectTransform rect;
    void Start()
    {     
        rect = GetComponent<RectTransform>();
    }


    void Update()
    {
        //check acceleration.
        dirx = Input.acceleration.x*0.01f;
        diry = Input.acceleration.y*0.01f;
    }

    private void FixedUpdate()
    {      
            if (rect.anchoredPosition.x < 89 && rect.anchoredPosition.x > -89)
                transform.Translate(dirx, 0, 0);
            else
            { 
            // Once past a limit, only tilt back toward the centre moves it: at x = 95, it moves
            // only when dirx < 0.
            if (rect.anchoredPosition.x > 89 && dirx<0)
            {            
                transform.Translate(dirx, 0, 0);
            }
            else if (rect.anchoredPosition.x < -89 && dirx>0)
            {           
                  transform.Translate(dirx, 0, 0);
            }
            }
    }

}
