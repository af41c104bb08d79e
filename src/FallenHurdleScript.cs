using UnityEngine;

public class FallenHurdleScript : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("Enter in Is Trigger in unity ");
           // Turning the collider into a trigger lets the player pass through, and it is never
           // switched back.
           gameObject.GetComponent<BoxCollider>().isTrigger=true;
        }
    }
}
