using UnityEngine;

/// <summary>
/// On each pickup and delivery port: the Player-tagged truck entering it is seen by GameLogicScript, which
/// clears PortDetected once it has counted it.
/// </summary>
public class PortDetection : MonoBehaviour
{
	public static bool PortDetected;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PortDetected = true;
			GameManager.Instance.collideWithPort = true;
		}
	}
}
