/*
 * Makes a card tappable: a tap on a card whose sprite equals the main image's sets next on its
 * GameScript, and any other tap sets lose.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RightOne : MonoBehaviour
{
    public SpriteRenderer MainImage;
    void OnMouseDown()
    {

        // Press and release both set the tint to opaque white.
        GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);

    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
    }

    void OnMouseUpAsButton()
    {
        if (GetComponent<SpriteRenderer>().sprite == 
            MainImage.sprite )
        {
            MainImage.GetComponent<GameScript>().next = true;

        }
        else
        {
            MainImage.GetComponent<GameScript>().lose = true;
        }
    }

}
