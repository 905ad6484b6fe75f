/*
 * Shows the end-of-level and pause panels and handles their buttons. Each outcome method flags
 * TimeController.isGamePaused, opens its panel over allBG and hides the driving pads. Every
 * outcome except pause also goes through ShowAdd, which shows an interstitial and sets
 * Time.timeScale to 0.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {
	public GameObject levelDialog;
	public GameObject success, failed, timesup, gameover, paused,allBG;
	public GameObject  gearpad,breakpad, racepad;
	public TextMesh timesuccess, timefail;
	public GameObject btn_Paused;
	private AudioClip levelcomplete, levelfail;
	void Start () {
		MoPubAds.hideBanner();
		// Time.timeScale is global and survives scene loads, so it is reset here after ShowAdd
		// left it at 0.
		Time.timeScale = 1;
		btn_Paused=GameObject.Find("excavatorcontrollers/pause");
		levelcomplete = (AudioClip)Resources.Load("complete");
		levelfail = (AudioClip)Resources.Load("fail");
		Invoke("levelDialogoff",3);
	}
	void levelDialogoff(){
		levelDialog.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	}



	public void ShowAdd(){
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		btn_Paused.SetActive(false);
		Time.timeScale = 0;
	}
	public void Dia_Success(){
		TimeController.isGamePaused = true;
		audio.PlayOneShot(levelcomplete);
		success.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd ();
		// LevelOpen only ever rises to the current scene index, so replaying an earlier level
		// keeps later ones unlocked.
		if(PlayerPrefs.GetInt("LevelOpen")<Application.loadedLevel){
			PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel);
		}
		// Cash is lifted to a floor, never lowered: scene 4 gives (4 - 2) * 1000 = 2000.
		int cashFloor = (Application.loadedLevel - 2)*1000;
		if (PlayerPrefs.GetInt ("Cash") < cashFloor) {
			PlayerPrefs.SetInt ("Cash", cashFloor);
		}
	}
	public void Dia_Failed(){
		TimeController.isGamePaused = true;
		audio.PlayOneShot(levelfail);
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd ();
	}
	/// <summary>
	/// Changes neither Time.timeScale nor TimeController.isGamePaused; Btn_Resume sets both back to
	/// running.
	/// </summary>
	public void Dia_Paused(bool a){
		if (a) {
			MoPubAds.showBanner();
		}
		paused.SetActive (a);
		allBG.SetActive(a);
		DisableVehControls (!a);
	}
	public void Dia_GameOver(){
		TimeController.isGamePaused = true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd ();
	}
	public void Dia_TimesUp(){
		audio.PlayOneShot(levelfail);
		TimeController.isGamePaused = true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd ();
	}
	public void DisableVehControls(bool a){
		gearpad.SetActive (a);
		breakpad.SetActive (a);
		racepad.SetActive (a);
	}
	public void Btn_Main(){
		Application.LoadLevel(0);
	}
	public void Btn_Restart(){
		MoPubAds.showAd(MoPubAds._interstitialOnExit);

		// GamePlayAd flips between 0 and 1 on each restart.
		if (PlayerPrefs.GetInt ("GamePlayAd") == 0) { 
				Debug.Log ("Showing admob int gameplay");
				PlayerPrefs.SetInt ("GamePlayAd", 1);
		} else {
				PlayerPrefs.SetInt ("GamePlayAd", 0);
		}

		Application.LoadLevel(Application.loadedLevel);
	}
	void OnApplicationQuit(){
	}
	void onApplicationPause(bool isPaused){
	}
	void onApplicationResume(bool isPaused){
	}
	public void Btn_Next(){

		Application.LoadLevel(Application.loadedLevel+1);
	}
	public void Btn_Resume(){
		MoPubAds.hideBanner();
		Dia_Paused(false);
		TimeController.isGamePaused=false;
		Time.timeScale=1;
	}
}
