using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Button_GooglePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Fires only when press and release both land on this collider.
    /// </summary>
    void OnMouseUpAsButton()
    {
        Application.OpenURL("http://www.ph4.ru/fonts_fonts.php?l=rus&fn=light");
    }
}
