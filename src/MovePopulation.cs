/*
 * Walks this object back and forth with DOTween: each leg moves to destPoint over time seconds,
 * then turns it 180 degrees, moves destPoint to the leg's start and starts the next leg.
 */
using UnityEngine;
using DG.Tweening;

public class MovePopulation : MonoBehaviour {

	public GameObject destPoint;
	Vector3 iniPos;

	float currentAngle;
	public float time;
	// Use this for initialization
	void Start () {
		animatePopulation ();
		currentAngle = gameObject.transform.eulerAngles.y;
	}
	
	void animatePopulation()
	{
		iniPos = gameObject.transform.position;
		gameObject.transform.DOMove (destPoint.transform.position, time).OnComplete (reverseAnim);
	}


	void reverseAnim()
	{
		currentAngle = currentAngle + 180;
		gameObject.transform.rotation  = Quaternion.Euler(0,currentAngle,0);
		destPoint.transform.position = iniPos;
		animatePopulation ();
	}
}
