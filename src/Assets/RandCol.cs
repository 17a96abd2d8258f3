/*
 * Gives this object's material a random opaque colour with each channel between 0.1 and 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RandCol : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().material.color = new Vector4(Random.Range(0.1f, 1f), Random.Range(0.1f, 1f)
            , Random.Range(0.1f, 1f), 1);
       
    }
}
