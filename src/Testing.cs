/*
 * Sets GameManager's beforevan to -1 and beforelife to 2 at start, then watches
 * GameManager.setProgress each frame.
 */
using UnityEngine;
using DG.Tweening;

public class Testing : MonoBehaviour
{
	public GameObject tyrerotate1;
	public GameObject tyrerotate2;
	public GameObject tyrerotate3;
	public GameObject tyrerotate4;
	public GameObject tyrerotate5;
	public GameObject tyrerotate6;

	GameObject UpperBar ;


		// Use this for initialization
		void Start ()
		{
				GameManager.Instance.beforevan = -1;
				GameManager.Instance.beforelife = 2;
		}
		
		// Update is called once per frame
		void Update ()
		{
				// Clearing the flag first means each raising of it triggers setLevelProgress once.
				if (GameManager.Instance.setProgress) {
						GameManager.Instance.setProgress = false;
						setLevelProgress ();
				}
		}
		

	
		public void setLevelProgress ()
		{
		}
}
