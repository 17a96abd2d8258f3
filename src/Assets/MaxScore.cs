using UnityEngine;
using UnityEngine.UI;

public class MaxScore : MonoBehaviour {

    public bool update_bool;
	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
    }
	
	// Update is called once per frame
	void Update () {
		// The Reset button sets this flag, so the text refreshes once after the saved best
		// changes.
		if(update_bool == true)
        {
            GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
            update_bool = false;
        }
	}
}
