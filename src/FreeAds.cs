using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class FreeAds : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        // Runs once each time this scene opens, so every visit to the scene shows an interstitial
        // from ConsoliAds.
        ConsoliAds.Instance.ShowInterstitial(0);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
