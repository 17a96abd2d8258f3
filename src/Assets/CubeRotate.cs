using UnityEngine;

public class CubeRotate : MonoBehaviour {

    public float speedRotate;

	// Update is called once per frame
	void Update () {
        // Scaling by frame time makes speedRotate degrees per second at any frame rate.
        transform.Rotate(Vector3.up, Time.deltaTime * speedRotate);
    }
}
