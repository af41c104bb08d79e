/*
 * Runs the main menu: Start shows the banner and, unless ads were bought off, an interstitial,
 * hides the help, exit and rate dialogs, and opens the rate dialog on every third visit.
 * isMainMenuEnable acts as a modal lock: opening a dialog or starting a load clears it, closing a
 * dialog sets it, and most button handlers do nothing while it is false. Buttons load scene 1 or
 * 2, open links, or start a purchase whose completion reaches remove_ads through
 * StoreInventory.onItemPurchased.
 */
using UnityEngine;
using System;
using Soomla;
using Soomla.Store;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenuScript : MonoBehaviour
{
		private GameObject helpScreen;
		private GameObject ExitDialog;
		/// <summary>
		/// False while a dialog is open or a scene load has begun; guarded buttons ignore taps
		/// then.
		/// </summary>
		private bool	isMainMenuEnable;
		private GameObject RateUs;
		private GameObject ModeSelect;
		private GameObject mainMenuObj;
		public Animator[] mainAnimAray;
	int animationIndex;

		// Use this for initialization
		void Start()
		{
				ConsoliAds.Instance.ShowBanner (0);
				GameManager.Instance.gameFreeMode = false;
				
				// Find returns only active objects, so Restore_Btn must be active here; it is then
				// hidden for the whole visit.
				GameObject.Find ("Restore_Btn").SetActive (false);

				mainMenuObj=GameObject.Find("MainObject");
				
				helpScreen=GameObject.Find("HelpScreen");
				helpScreen.SetActive(false);
				
				ExitDialog=GameObject.Find("ExitBackDialog");
				RateUs=GameObject.Find("RateUsBackDialog");

				isMainMenuEnable = true;
				ExitDialog.SetActive (false);
				RateUs.SetActive (false);

				// The visit counter is raised before the test, so visits 3, 6, 9 and so on open
				// the rate dialog; the first visit stores 1 and skips it.
				int ratingDialog = PlayerPrefs.GetInt ("rating_dialog", 0);
				PlayerPrefs.SetInt ("rating_dialog", ratingDialog + 1);

				if (PlayerPrefs.GetInt ("rating_dialog", 0) % 3 == 0) {
						RateUs.SetActive (true);
						isMainMenuEnable = false;
				}

				if (!PlayerPrefsX.GetBool ("cartransporter_unlock_remove_ads")) {
						ConsoliAds.Instance.HideBanner ();			
						ConsoliAds.Instance.ShowBanner (0);  
			
						ConsoliAds.Instance.ShowInterstitial (0);			
						Debug.Log (" ****************** Main Menu ShowAd(0) *********************");
				}
			
				// A finished purchase of the remove-ads good runs remove_ads.
				StoreInventory.onItemPurchased += remove_ads;

				ConsoliAds.Instance.LogScreen ("MainMenu Screen");
		}


		void Update ()
		{
				// Resets time scale on every frame, undoing any scale set elsewhere while this
				// menu runs.
				Time.timeScale = 1;
				// The Android back key arrives as Escape; holding it reopens the exit dialog on
				// each frame.
				if (Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)) {
						Debug.Log ("Exeit button active");
						ExitDialog.SetActive (true);
						isMainMenuEnable = false;
				}
		}

		public void hideRateUs ()
		{
				ONClick_Sound ();

				RateUs.SetActive (false);
				isMainMenuEnable = true;
		}

		
		public void RaceBtnUp ()
		{


		if (isMainMenuEnable) 
		{
			ONClick_Sound ();
			// Cleared before the load so a second tap cannot start another.
			isMainMenuEnable=false;
						ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RaceButtonUp",0);
				
						Debug.Log ("Enter in Game Mode");
						Application.LoadLevel (1);
				}
		}

		// Mode Selection           Free=1    Career=2
		public void SelectModeUp (int mode)
		{
				// selectedMode is stored even for values other than 1 and 2, which then load
				// nothing; unlike most buttons this one ignores isMainMenuEnable.
				GameManager.Instance.selectedMode=mode;
				if(mode==1)
				{
					GameManager.Instance.gameFreeMode=true;
			
						Debug.Log("Enter in Zero Mode...................");	
				Application.LoadLevel(2);
				ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "FreeModeSelect",0);
				}
			
				else if(mode==2)
				{
						ONClick_Sound ();
						Debug.Log ("Enter in One Mode...................");
						GameManager.Instance.gameFreeMode = false;
						Application.LoadLevel (1);
						ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "CareerModeSelect",0);
				}
		}

		public void HelpBtnUp ()
		{

		if (isMainMenuEnable) 
		{
			ONClick_Sound ();
			isMainMenuEnable=false;
				helpScreen.SetActive(true);
						
						ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "HelpButtonUp",0);
				}
		}

		public void HideHelpScreen ()
		{
				ONClick_Sound ();
				isMainMenuEnable = true;
				helpScreen.SetActive (false);
		}

		public void HideModeScreen ()
		{
				isMainMenuEnable = true;
		}

		public void YesButtonUp ()
		{
				ONClick_Sound ();
				Application.Quit ();
		}
		
		public void NoButtonUp ()
		{
				ONClick_Sound ();
				ExitDialog.SetActive (false);

				isMainMenuEnable = true;
		}
		
		public void HideUpdateScreen ()
		{
				ONClick_Sound ();
				// The update panel is moved to x = -8 rather than deactivated, and GameObject.Find
				// needs it active.
				animateDialog (GameObject.Find ("NewUpdate"), new Vector3 (-8, 0f, 0f));
				isMainMenuEnable = true;
		}

		public void SendEmail ()
		{
				ONClick_Sound ();
				isMainMenuEnable = true;
				RateUs.SetActive (false);
				string email = ConsoliAds.Instance.supportEmail;
				string subject = MyEscapeURL ("Feeback");
				string body = MyEscapeURL ("");
				Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
		}
		
		private string MyEscapeURL (string url)
		{
				return WWW.EscapeURL (url).Replace ("+", "%20");
		}
		
		public void MoreFun ()
		{
		if (isMainMenuEnable) 
		{
				ONClick_Sound ();
				
				Application.OpenURL (ConsoliAds.Instance.MoreFunURL ());
                  ConsoliAds.Instance.LogEvent("ButtonClick","MainMenuScene","More fun",0);
		}
		}

		public void RateUsBtn (int val)
		{
				// With the menu open this rates directly; while the rate dialog holds the lock,
				// only a call with val 1 goes through, so the dialog's button must pass 1.
				if (isMainMenuEnable) {
						ONClick_Sound ();
						isMainMenuEnable = true;
						RateUs.SetActive (false);
						
						// The time is saved as text in the current culture's format.
						PlayerPrefs.SetString ("RatingDate", System.DateTime.Now.ToString());
						Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
						ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RateUs",0);
				}



				else if (val == 1) {
						isMainMenuEnable = true;
						RateUs.SetActive (false);
						ONClick_Sound ();
						
						PlayerPrefs.SetString ("RatingDate", System.DateTime.Now.ToString());
						Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
						ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RateUs",0);
				}



		}
		
		public void RemoveAdsUp ()
		{
		if (isMainMenuEnable) {
				// Buys the first good in SoomlaCore.goods; the ad flag is set later by remove_ads,
				// not here.
				Soomla.Store.StoreInventory.BuyItem (Soomla.SoomlaCore.goods [0].ItemId);
				ONClick_Sound ();
				ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RemoveAdsBtn",0);
		}
		}
		
		public void remove_ads ()
		{	
				// Sets, once, the flag read by this scene's and the selection scene's ad checks,
				// and hides the banner.
				if (!PlayerPrefsX.GetBool ("cartransporter_unlock_remove_ads")) {
						PlayerPrefsX.SetBool ("cartransporter_unlock_remove_ads", true);
						ConsoliAds.Instance.HideBanner ();
				}
		}

		private void animateDialog (GameObject gameObj, Vector3 points)
		{
				// Places the object at once, without any tween.
				gameObj.transform.localPosition = points;
		}

		public void RestoreBtnUp ()
		{
				ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "Restore_Btn",0);
				ONClick_Sound ();
		}
		
		void OnApplicationPause (bool pauseStatus)
		{
				// pauseStatus is not checked, so this logs on resume as well as on pause.
				Debug.Log ("Game is exit from MainMenu  scene****************************************************************");
				ConsoliAds.Instance.LogEvent ("ExitGame", "MainMenuScene", "Game is Exit",0);
		}

		void ONClick_Sound ()
		{
				// Looks up MM_ButtonClick on each click; it must be active and carry an
				// AudioSource.
				GameObject.Find ("MM_ButtonClick").GetComponent<AudioSource> ().Play ();
		}
}
