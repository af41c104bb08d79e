using UnityEngine;

/// <summary>
/// On the tow hook: touching a tow car (tagged "TowCar") connects it; GameLogicScript then attaches the car
/// and clears the flag.
/// </summary>
public class collisionDetection : MonoBehaviour
{
	public static bool isConnected;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "TowCar")
		{
			isConnected = true;
		}
	}
}
