/*
 * Keeps the first Audio-tagged object across scene loads and destroys later duplicates.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    void Start()
    {
        if (GameObject.FindGameObjectsWithTag("Audio").Length == 1)
            DontDestroyOnLoad(gameObject);
        else
            Destroy(gameObject);
    }
    void Update()
    {

    }
}
