/*
 * Moves this object left while the round is live and not paused, faster as GameScript's count
 * grows. Past x = -1.5 it fades its colour toward col, and past x = -7 it destroys itself, which
 * sets lose through OnDestroy. Escape opens the pause panel. GameScript's imageNew snaps it back
 * to x = 0 with defCol.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    public Color col;
    public Color defCol;
    public GameObject mCube;
    public GameObject PanelPause;
    Color lastCol;
    public float speed;
    [HideInInspector]
    public bool pauseBool = false;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        if (mCube.GetComponent<GameScript>().lose == false && pauseBool == false)
        {
            if (transform.position.x < -7)
            {
                Destroy(gameObject);
            }
            if (transform.position.x < -1.5f)
            {
                GetComponent<Renderer>().material.color = Color.Lerp(GetComponent<Renderer>().material.color, col, Time.deltaTime);
            }
            // Speed multipliers by count: below 5 is 1, 5 to 9 is 1.3, 10 to 14 is 1.7, 15 to 19
            // is 2, and 20 and up is 2.2; e.g. speed 2 at count 12 moves 3.4 units per second.
            if (mCube.GetComponent<GameScript>().count < 5)
            {
                transform.position -= new Vector3(speed * Time.deltaTime, 0, 0);
            }
            if (mCube.GetComponent<GameScript>().count >= 5 && mCube.GetComponent<GameScript>().count < 10)
            {
                transform.position -= new Vector3(speed * 1.3f * Time.deltaTime, 0, 0);
            }
            if (mCube.GetComponent<GameScript>().count >= 10 && mCube.GetComponent<GameScript>().count < 15)
            {
                transform.position -= new Vector3(speed * 1.7f * Time.deltaTime, 0, 0);
            }
            if (mCube.GetComponent<GameScript>().count >= 15 && mCube.GetComponent<GameScript>().count < 20)
            {
                transform.position -= new Vector3(speed * 2f * Time.deltaTime, 0, 0);
            }
            if (mCube.GetComponent<GameScript>().count >= 20)
            {
                transform.position -= new Vector3(speed * 2.2f * Time.deltaTime, 0, 0);
            }
        }
        if(Input.GetKeyDown(KeyCode.Escape) && pauseBool == false)
        {
            PanelPause.SetActive(true);
            pauseBool = true;
            transform.position -= new Vector3(0, 0, 0);
        }

        // The reset runs even while paused or lost, and imageNew is cleared right after, so one
        // correct pick resets only once.
        if (mCube.GetComponent<GameScript>().imageNew == true)
        {
            transform.position = new Vector3(0, transform.position.y, 5);
            GetComponent<Renderer>().material.color = defCol;
        }

        mCube.GetComponent<GameScript>().imageNew = false;
    }
    void OnDestroy()
    {
        // The check skips the write when mCube has already been destroyed.
        if(mCube)
            mCube.GetComponent<GameScript>().lose = true;
    }
}
