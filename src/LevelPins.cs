/*
 * Finds four pin objects by name at start, then, the first frame level 1 is current, zooms the
 * bank pin through GameManager.
 */
using UnityEngine;

public class LevelPins : MonoBehaviour
{
    private GameObject bankPin;
    private GameObject mallPin;
    private GameObject parkPin;
    private GameObject policeStationPin;

    private bool isFirtTime;

    // Use this for initialization
    void Start()
    {
        bankPin = GameObject.Find("BankPin");
        mallPin = GameObject.Find("MallPin");
        parkPin = GameObject.Find("ParkPin");
        policeStationPin = GameObject.Find("PoliceStationPin");

        isFirtTime = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.currentLevel == 1 && isFirtTime)
        {
            GameManager.Instance.ZoomInOutModifier(bankPin, 0.5f, 40, 1f, 40);
            // Clearing the flag stops the zoom from restarting every frame while the level stays
            // 1.
            isFirtTime = false;
        }
    }
}
