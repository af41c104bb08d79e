using UnityEngine;

public class RotateW : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns about the z axis at 100 degrees per second, the same speed at any frame rate.
        this.gameObject.transform.Rotate(Vector3.forward * (Time.deltaTime * 100));
    }
}
