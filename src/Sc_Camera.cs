/*
 * Tilts the object by the device's accelerometer. Update scales the readings by 10 and by the
 * frame time, and FixedUpdate applies the latest values as a rotation. setPos cycles a counter
 * through 1, 2 and 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

public class Sc_Camera : MonoBehaviour {

    private float dirx;
    private float diry;
    private float dirz;
    private bool bl;
    int pos = 1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        dirx = Input.acceleration.x * 10 * Time.deltaTime;
        diry = Input.acceleration.y * 10 * Time.deltaTime;
        diry = Input.acceleration.z * 10 * Time.deltaTime;
	}

    RectTransform rect;
    public Text tx;

    void FixedUpdate()
    {
        transform.Rotate(diry, dirx, 0);       
    }

    public void setPos()
    {
        pos++;
        if (pos == 4)
        {
            pos = 1;
        }
    }
}
