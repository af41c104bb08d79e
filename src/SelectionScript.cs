/*
 * Runs the track selection screen. Start hides the story boards and shows lock overlays for tracks
 * not yet reached by the trackcounter preference. SelectTrack opens a detail panel for an unlocked
 * track and remembers it, and PlayBtn_Method shows its story board and loads scene 2 five seconds
 * later. Once loading starts, Loadinglevel blocks further selection and the back button.
 */
using UnityEngine;
using System.Collections;
using Soomla;
using Soomla.Store;
using UnityEngine.UI;
using DG.Tweening;

public class SelectionScript : MonoBehaviour
{
		private GameObject progressDialog;
		private bool Loadinglevel;
		public GameObject[] lockArray;
		private GameObject LoadingBack;
		public GameObject[] storyBoard;
		public Sprite[] levelDetailSprites;
		public GameObject levelDetail_BG;
		public GameObject currentLevelObj;
		private GameObject UpperBarLoading;
		private int getTrackNum;

		// Use this for initialization
		void Start ()
		{
				Debug.Log ("Start_____________Start____________Start____________Start______________________");
				levelDetail_BG.SetActive (false);
				ConsoliAds.Instance.ShowBanner(0);
				HideStoryBoard();
				Loadinglevel = false;
				LoadingBack = GameObject.Find ("BackLoading");
				LoadingBack.SetActive (false);
				// Entries 1 to 5 only: with trackcounter 3, lockArray[3] to [5] are shown and [1],
				// [2] hidden; lockArray[0] is never touched.
				for (int i = 1; i < 6; i++) {
						Debug.Log ("Enter in Condition____Lockkkkkkkkkkkkkkkk_______");
			
						if (i >= PlayerPrefs.GetInt ("trackcounter", 1)) {
				
								lockArray [i].SetActive (true);
								
								Debug.Log ("Enter in Log, Vale of I" + i);
						} else {
				
								Debug.Log ("All Level are unLocked" + i);
								lockArray [i].SetActive (false);
						}
				}


				// The interstitial is skipped on the first visit and when ads were removed; the
				// first-visit flag is cleared right after.
				if (!PlayerPrefsX.GetBool ("cartransporter_unlock_remove_ads") && !GameManager.Instance.IsFirstTime) {

						ConsoliAds.Instance.ShowInterstitial (1);			
						Debug.Log (" ****************** Selection Screen ShowAd(1) *********************");
				}
				GameManager.Instance.IsFirstTime = false;
			
				ConsoliAds.Instance.LogScreen ("TrackSelect");
				
		}
	
		// Update is called once per frame
		void Update ()
		{
				Time.timeScale = 1;
				// Escape returns to scene 0 even while a level is loading.
				if (Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)) {
						Application.LoadLevel (0);
				}
		}
		
		public void SelectTrack (int trackNum)
		{
				Debug.Log ("Selected Track =" + trackNum);
				// trackNum is 1-based, so track 1 uses levelDetailSprites[0].
				if (trackNum <= PlayerPrefs.GetInt ("trackcounter", 1) && !Loadinglevel) {
						GameObject.Find ("SM_ButtonSound").GetComponent<AudioSource> ().Play ();
						Debug.Log (trackNum + "");
						getTrackNum=trackNum;
						levelDetail_BG.SetActive(true);
						currentLevelObj.GetComponent<Image>().sprite=levelDetailSprites[trackNum-1];
				}
		}

		public void PlayBtn_Method ()
		{

				// Uses the track from the last SelectTrack; storyBoard[getTrackNum - 1] must
				// exist.
				Loadinglevel = true;
				LoadingBack.SetActive (true);
				storyBoard [getTrackNum - 1].SetActive (true);
				GameObject.Find ("SM_ButtonSound").GetComponent<AudioSource> ().Play ();
				Debug.Log ("Etner in Log level1");
				GameManager.Instance.currentLevel = getTrackNum;
				StartCoroutine (LoadingWait (1));
				StartCoroutine (NewScene (getTrackNum));
			
				ConsoliAds.Instance.HideBanner ();
		}
	


		void HideStoryBoard ()
		{
				foreach (GameObject board in storyBoard) {		
						board.SetActive (false);
				}
		}
		


		public void SelectLevelBack_Method ()
		{
		
				GameObject.Find ("SM_ButtonSound").GetComponent<AudioSource> ().Play ();
				
				if (!Loadinglevel) {
						levelDetail_BG.SetActive (false);
				}
		}
		
		public void BackButton ()
		{
				if (!Loadinglevel) {
						GameObject.Find ("SM_ButtonSound").GetComponent<AudioSource> ().Play ();
						Application.LoadLevel (0);
				}
		}
		
		//coroutine
		public IEnumerator LoadingWait (int i)
		{
				// Restarts itself every 0.05 s with i raised by 3: from 1 it runs 78 times, about
				// 3.9 s, stopping when i reaches 235, and only logs.
				Debug.Log("Enter in co routine 1");
				yield return new WaitForSeconds (0.05f);
				i += 3;
				if (i < 235) {
						Debug.Log ("Enter in co routine 2");
						StartCoroutine (LoadingWait (i));
				}
		}
		public IEnumerator NewScene (int trackNum)
		{
				// The five-second wait keeps the story board up before scene 2 loads.
				yield return new WaitForSeconds (5f);
				Debug.Log ("Enter");
				GameManager.Instance.currentLevel = trackNum;
				Application.LoadLevel (2);
				ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RaceButtonUp",0);
		}

		void OnApplicationPause (bool pauseStatus)
		{
				Debug.Log ("Game is exit from Selection  scene****************************************************************");
				ConsoliAds.Instance.LogEvent("ExitGame","SelectionScene","Game is Exit",0);
		}
		

}
