using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ADS : MonoBehaviour {


    // Use this for initialization
    void Start () {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }
	
	// Update is called once per frame
	void Update () {

    }
}
