using UnityEngine;
using UnityEngine.UI;

public class Global_int : MonoBehaviour {

    /// <summary>
    /// Public, so a value set in the Inspector overrides this zero default.
    /// </summary>
    public int adsCount = 0;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
