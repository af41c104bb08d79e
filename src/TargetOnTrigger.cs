using UnityEngine;

public class TargetOnTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider c)
	{
		// Triggers for any collider whose object name contains "Player".
		if(c.GetComponent<Collider>().gameObject.name.Contains("Player"))
		{
			Debug.Log ("Car Collides");
		}
	}
}
