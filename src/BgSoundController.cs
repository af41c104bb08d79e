/*
 * Keeps one background-sound object alive across scene loads; any later copy destroys itself in
 * Awake so the first stays.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {

    static BgSoundController instance = null;

    public static BgSoundController Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        // Only the surviving instance reaches here, because the duplicate branch returns early.
        DontDestroyOnLoad(gameObject);
    }
}
