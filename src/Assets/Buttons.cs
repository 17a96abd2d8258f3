/*
 * Handles the menu and in-game buttons by their GameObject name. Press and release swap the
 * sprite. A completed tap plays the click sound when music is on, then loads a scene, opens a
 * page, resets the saved best score, toggles music or closes the pause panel. The "Music" and
 * "Score" PlayerPrefs keys are shared with GameScript and MaxScore, and the Timer field reaches
 * the pause flag that Timer reads each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Buttons : MonoBehaviour {

    public Sprite button;
    public Sprite button_press;
    public GameObject music_on;
    public GameObject music_off;
    public GameObject Timer;
    RaycastHit hit;
    public GameObject Score;

	// Use this for initialization
	void Start () {
        // Only the music button syncs its on and off icons with the saved setting when the scene
        // starts.
        if (gameObject.name == "Music")
        {
            if (PlayerPrefs.GetString("Music") == "no")
            {
                music_on.SetActive(false);
                music_off.SetActive(true);
            }
            else
            {
                music_on.SetActive(true);
                music_off.SetActive(false);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnMouseDown()
    {

        // These mouse callbacks need a collider on this object; the pressed sprite stays until
        // release.
        GetComponent<SpriteRenderer>().sprite = button_press;

    }

    void OnMouseUp()
    {
        
        GetComponent<SpriteRenderer>().sprite = button;
        
    }

    void OnMouseUpAsButton()
    {
        // Any stored value other than "no", including an unset key, counts as music on.
        if (PlayerPrefs.GetString("Music") != "no")
        {
            GameObject.Find("Click Audio").GetComponent<AudioSource>().Play();
        }
            switch (gameObject.name)
            {
            case "Play":
                SceneManager.LoadScene("Game");
                break;
            case "Reset":
                PlayerPrefs.SetInt("Score", 0);
                // MaxScore rereads PlayerPrefs only when this flag is set, so without it the old
                // best would stay on screen.
                Score.GetComponent<MaxScore>().update_bool = true;
                break;
            case "HowTo":
                SceneManager.LoadScene("HowTo");
                break;
            case "Close":
                SceneManager.LoadScene("Menu");
                break;

            case "Music":
                if (PlayerPrefs.GetString("Music") != "no")
                {
                    PlayerPrefs.SetString("Music", "no");
                    music_on.SetActive(false);
                    music_off.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetString("Music", "yes");
                    music_on.SetActive(true);
                    music_off.SetActive(false);

                }
                break;
            case "Ads":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.studio");
                break;
            case "Replay":
                SceneManager.LoadScene("Game");
                break;
            case "Home":
                SceneManager.LoadScene("Menu");
                break;

            case "VK":
                Application.OpenURL("https://vk.com/example_studio");
                break;
            case "BackPause":
                // Clearing pauseBool lets Timer move again on its next Update.
                Timer.GetComponent<Timer>().PanelPause.SetActive(false);
                Timer.GetComponent<Timer>().pauseBool = false;
                break;
            case "HomePause":
                Timer.GetComponent<Timer>().pauseBool = false;
                Timer.GetComponent<Timer>().PanelPause.SetActive(false);
                SceneManager.LoadScene("Menu");
                break;
            }
    }
}
