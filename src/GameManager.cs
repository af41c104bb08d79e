using UnityEngine;
using System.Collections;

/// <summary>
/// Game state shared by the scenes: one instance, made on first use of Instance and kept across scene loads.
/// </summary>
public class GameManager : MonoBehaviour
{
	static GameManager instance;

	public int currentLevel = 1;
	public float timerTime;
	public bool pauseStatus;
	public bool gameoverStatus;
	public bool startTimer;
	public bool FuelEmpty;
	public bool pauseG;
	public bool winG;
	public bool overG;
	public bool activeLevels;
	public int sulphateCounter;
	public bool Rewardvideo;
	public bool myGameOver;
	public int damagePlayer;
	public bool collideWithPort;
	public bool isForwardEnable;
	public int truckColor;
	public bool steeringStatus;
	public bool nextlevel;
	public bool helpEnable;
	public int selectedMode;
	public bool gameFreeMode;
	public bool IsFirstTime = true;
	public bool setProgress;
	public int beforevan;
	public int beforelife;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject ("GameManager").AddComponent<GameManager> ();
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
	}

	void Awake ()
	{
		// Ad 5 is the time-out offer's video: once it is watched, GameLogicScript adds the time.
		ConsoliAds.Instance.onInterstitialClosed += adIndex => { if (adIndex == 5) Rewardvideo = true; };
	}

	/// <summary>
	/// Pulses the target's scale, again and again: to zoomIn times its scale over inFrames frames, then to
	/// zoomOut times its scale over outFrames frames.
	/// </summary>
	public void ZoomInOutModifier (GameObject target, float zoomIn, int inFrames, float zoomOut, int outFrames)
	{
		StartCoroutine (ZoomInOut (target, zoomIn, inFrames, zoomOut, outFrames));
	}

	IEnumerator ZoomInOut (GameObject target, float zoomIn, int inFrames, float zoomOut, int outFrames)
	{
		Vector3 scale = target.transform.localScale;
		float[] factors = { zoomIn, zoomOut };
		int[] frames = { inFrames, outFrames };
		for (int leg = 0; target != null; leg = 1 - leg)
		{
			Vector3 from = target.transform.localScale;
			for (int i = 1; i <= frames [leg] && target != null; i++)
			{
				target.transform.localScale = from + (scale * factors [leg] - from) * ((float)i / frames [leg]);
				yield return null;
			}
		}
	}
}
