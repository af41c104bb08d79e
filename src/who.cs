using UnityEngine;

/// <summary>
/// On traffic and obstacles: the Player-tagged truck hitting one is an accident, which GameLogicScript
/// consumes and counts. Both values start afresh with each level.
/// </summary>
public class who : MonoBehaviour
{
	public static bool accident;
	public static int accidentCount;

	void Start ()
	{
		accident = false;
		accidentCount = 0;
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			accident = true;
			accidentCount++;
		}
	}
}
