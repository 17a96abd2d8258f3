/*
 * Runs each matching round. It deals four distinct sprites from one randomly chosen group of
 * fifteen and copies one of them at random to the main image, then waits for RightOne to set next
 * or lose. A correct pick raises the score and deals again, then sets imageNew so Timer resets. A
 * wrong pick, or Timer being destroyed, leads to playerLose, which saves the best score and shows
 * the game-over panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameScript : MonoBehaviour {

    public Camera mainCamera;
    public GameObject PanelGameOver;
    public SpriteRenderer mainImage;
    int color_int;
    /// <summary>
    /// image holds the four card renderers and needs at least four entries; mainImage shows the
    /// sprite to match.
    /// </summary>
    public SpriteRenderer[] image;
    /// <summary>
    /// spriteImage is read as six consecutive groups of fifteen, so it needs at least 90 sprites;
    /// group k spans indices 15k to 15k+14.
    /// </summary>
    public Sprite[] spriteImage;
    int rand;
    [HideInInspector]
    public int count;
    public Text score;
    [HideInInspector]
    public bool next;
    [HideInInspector]
    public bool lose;
    [HideInInspector]
    public bool imageNew;
    public string gameId;
    public bool enableTestMode;
    private int intRandomAds;
    public int adsCount;
    /// <summary>
    /// statusLose keeps playerLose from running more than once after lose is set.
    /// </summary>
    bool statusLose;


    // Use this for initialization

    void Start() {

        count = 0;
        next = false;
        lose = false;
        imageNew = false;
        // Group index 0 to 5; all four cards come from this one group, e.g. 2 gives sprites 30 to
        // 44.
        color_int = Random.Range(0, 6);

        // Each array holds one group of fifteen from spriteImage, filled by the loop below.
        Sprite[] spriteArray0 = new Sprite[15];
        Sprite[] spriteArray1 = new Sprite[15];
        Sprite[] spriteArray2 = new Sprite[15];
        Sprite[] spriteArray3 = new Sprite[15];
        Sprite[] spriteArray4 = new Sprite[15];
        Sprite[] spriteArray5 = new Sprite[15];

        for (int j = 0; j <= 14; j++)
        {
            spriteArray0[j] = spriteImage[j];
            spriteArray1[j] = spriteImage[j + 15];
            spriteArray2[j] = spriteImage[j + 30];
            spriteArray3[j] = spriteImage[j + 45];
            spriteArray4[j] = spriteImage[j + 60];
            spriteArray5[j] = spriteImage[j + 75];
        }

        Sprite[] colorArray = new Sprite[6];
        // Only colorArray[color_int] is ever read, so each draw in effect picks a random sprite
        // from the chosen group.
        colorArray[0] = spriteArray0[Random.Range(0, 15)];
        colorArray[1] = spriteArray1[Random.Range(0, 15)];
        colorArray[2] = spriteArray2[Random.Range(0, 15)];
        colorArray[3] = spriteArray3[Random.Range(0, 15)];
        colorArray[4] = spriteArray4[Random.Range(0, 15)];
        colorArray[5] = spriteArray5[Random.Range(0, 15)];

        Sprite spr1 = colorArray[color_int];
        Sprite spr2 = colorArray[color_int];
        Sprite spr3 = colorArray[color_int];
        Sprite spr4 = colorArray[color_int];
        // rand, 0 to 3, selects which card the main image copies; because the four sprites differ,
        // exactly one card matches.
        rand = Random.Range(0, 4);
        image[0].sprite = spr1;
        // Redraws until the second card differs from the first; the next two loops do the same
        // against all earlier cards, giving four distinct sprites out of fifteen.
        while (spr1 == spr2)
        {
            colorArray[0] = spriteArray0[Random.Range(0, 15)];
            colorArray[1] = spriteArray1[Random.Range(0, 15)];
            colorArray[2] = spriteArray2[Random.Range(0, 15)];
            colorArray[3] = spriteArray3[Random.Range(0, 15)];
            colorArray[4] = spriteArray4[Random.Range(0, 15)];
            colorArray[5] = spriteArray5[Random.Range(0, 15)];
            spr2 = colorArray[color_int];
        }
        image[1].sprite = spr2;
        while (spr1 == spr3 || spr2 == spr3)
        {
            colorArray[0] = spriteArray0[Random.Range(0, 15)];
            colorArray[1] = spriteArray1[Random.Range(0, 15)];
            colorArray[2] = spriteArray2[Random.Range(0, 15)];
            colorArray[3] = spriteArray3[Random.Range(0, 15)];
            colorArray[4] = spriteArray4[Random.Range(0, 15)];
            colorArray[5] = spriteArray5[Random.Range(0, 15)];
            spr3 = colorArray[color_int];
        }
        image[2].sprite = spr3;
        while (spr1 == spr4 || spr2 == spr4 || spr3 == spr4)
        {
            colorArray[0] = spriteArray0[Random.Range(0, 15)];
            colorArray[1] = spriteArray1[Random.Range(0, 15)];
            colorArray[2] = spriteArray2[Random.Range(0, 15)];
            colorArray[3] = spriteArray3[Random.Range(0, 15)];
            colorArray[4] = spriteArray4[Random.Range(0, 15)];
            colorArray[5] = spriteArray5[Random.Range(0, 15)];
            spr4 = colorArray[color_int];
        }
        image[3].sprite = spr4;

        mainImage.sprite = image[rand].sprite;
    }
	
	// Update is called once per frame
	void Update () {
        // lose is handled first and blocks nextImage, so if both flags are set in one frame the
        // game ends.
        if(lose && statusLose != true)
            playerLose();
        if (next == true && lose == false)
            nextImage();
	}

    /// <summary>
    /// Called from Update after a correct pick: plays the click if music is on, raises and shows
    /// the score, then redeals the same way Start does.
    /// </summary>
    void nextImage()
    {
        
            if (PlayerPrefs.GetString("Music") != "no")
            {
                GameObject.Find("Click Audio").GetComponent<AudioSource>().Play();
            }

            count += 1;
        score.text = count.ToString();
        // Stores a new index 0 to 14 in RandImage's shared static and shows that sprite, from the
        // first group only, on this object's own renderer.
        RandImage.rightImage = Random.Range(0, 15);
        GetComponent<SpriteRenderer>().sprite = spriteImage[RandImage.rightImage];
        // Clearing next here makes each correct tap advance one round only.
        next = false;
        color_int = Random.Range(0, 6);

        Sprite[] spriteArray0 = new Sprite[15];
        Sprite[] spriteArray1 = new Sprite[15];
        Sprite[] spriteArray2 = new Sprite[15];
        Sprite[] spriteArray3 = new Sprite[15];
        Sprite[] spriteArray4 = new Sprite[15];
        Sprite[] spriteArray5 = new Sprite[15];

        for (int j = 0; j <= 14; j++)
        {
            spriteArray0[j] = spriteImage[j];
            spriteArray1[j] = spriteImage[j + 15];
            spriteArray2[j] = spriteImage[j + 30];
            spriteArray3[j] = spriteImage[j + 45];
            spriteArray4[j] = spriteImage[j + 60];
            spriteArray5[j] = spriteImage[j + 75];
        }

        Sprite[] colorArray = new Sprite[6];
        colorArray[0] = spriteArray0[Random.Range(0, 15)];
        colorArray[1] = spriteArray1[Random.Range(0, 15)];
        colorArray[2] = spriteArray2[Random.Range(0, 15)];
        colorArray[3] = spriteArray3[Random.Range(0, 15)];
        colorArray[4] = spriteArray4[Random.Range(0, 15)];
        colorArray[5] = spriteArray5[Random.Range(0, 15)];

        Sprite spr1 = colorArray[color_int];
        Sprite spr2 = colorArray[color_int];
        Sprite spr3 = colorArray[color_int];
        Sprite spr4 = colorArray[color_int];
        image[0].sprite = spr1;
        while (spr1 == spr2)
        {
            colorArray[0] = spriteArray0[Random.Range(0, 15)];
            colorArray[1] = spriteArray1[Random.Range(0, 15)];
            colorArray[2] = spriteArray2[Random.Range(0, 15)];
            colorArray[3] = spriteArray3[Random.Range(0, 15)];
            colorArray[4] = spriteArray4[Random.Range(0, 15)];
            colorArray[5] = spriteArray5[Random.Range(0, 15)];
            spr2 = colorArray[color_int];
        }
        image[1].sprite = spr2;
        while (spr1 == spr3 || spr2 == spr3)
        {
            colorArray[0] = spriteArray0[Random.Range(0, 15)];
            colorArray[1] = spriteArray1[Random.Range(0, 15)];
            colorArray[2] = spriteArray2[Random.Range(0, 15)];
            colorArray[3] = spriteArray3[Random.Range(0, 15)];
            colorArray[4] = spriteArray4[Random.Range(0, 15)];
            colorArray[5] = spriteArray5[Random.Range(0, 15)];
            spr3 = colorArray[color_int];
        }
        image[2].sprite = spr3;
        while (spr1 == spr4 || spr2 == spr4 || spr3 == spr4)
        {
            colorArray[0] = spriteArray0[Random.Range(0, 15)];
            colorArray[1] = spriteArray1[Random.Range(0, 15)];
            colorArray[2] = spriteArray2[Random.Range(0, 15)];
            colorArray[3] = spriteArray3[Random.Range(0, 15)];
            colorArray[4] = spriteArray4[Random.Range(0, 15)];
            colorArray[5] = spriteArray5[Random.Range(0, 15)];
            spr4 = colorArray[color_int];
        }
        image[3].sprite = spr4;
        rand = Random.Range(0, 4);
        mainImage.sprite = image[rand].sprite;
        // Timer reads this flag to move back to its start position and clears it afterwards.
        imageNew = true;

    }

    void playerLose()
    {
        statusLose=true;
        int intRandomAds;
        // Integer Random.Range excludes the upper bound, so this yields 1, 2 or 3 and an ad shows
        // on about one loss in three.
        intRandomAds = Random.Range(1, 4);

        if (intRandomAds == 2)
        {
            Advertisement.Show();
        }

        // The stored best changes only when this run beats it; a missing key reads as 0.
        if (PlayerPrefs.GetInt("Score") < count)
        {
            PlayerPrefs.SetInt("Score", count);
        }
        PanelGameOver.SetActive(true);
        // The game-over panel's own sound follows the music setting.
        if (PlayerPrefs.GetString("Music") == "no")
            PanelGameOver.GetComponent<AudioSource>().mute = true;
        
    }
}
