using UnityEngine;

public class Sc_Fabric : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Starts the crash-reporting service once when this object starts.
        Fabric.Runtime.Fabric.Initialize();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
