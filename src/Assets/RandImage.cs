/*
 * In Awake, the instance marked main picks a shared index from 0 to 14 into the static rightImage,
 * before any Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandImage : MonoBehaviour {

    public bool main;
    public bool right;
    public SpriteRenderer mainCard;
    public Sprite[] spriteImage;
    public static int rightImage;

    // Use this for initialization
    void Awake () {
        if (main == true)
        {
            rightImage = Random.Range(0, 15);
        }
    }

    void Start () {

    }
}
