/*
 * Main menu driven by mouse raycasts: clicks on named sprites start play, open a store search or
 * web page, send feedback, or open an exit confirmation dialog. Awake sets up a top-left banner
 * and preloads three interstitial ads, and Start shows the banner. A static flag is set when play
 * is pressed and keeps its value across scene loads. It makes Start show the end-of-game
 * interstitial on every later return to this menu. Pressed sprites turn gray, and a coroutine sets
 * them back to white 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;
public class mainmenu : MonoBehaviour {
	
	public GameObject dialogexit;
	public GameObject fb;
	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject no;
	public GameObject PrivacyPolicy;
	Ray ray;
	RaycastHit hit;

    /// <summary>
    /// Static, so it keeps its value across scene loads; it is false only until play is first
    /// pressed.
    /// </summary>
    private static bool isBackToMainMenu = false;
	/// <summary>
	/// Flips on each Escape press, so the exit interstitial is shown on every other press.
	/// </summary>
	bool Exitadd=false;
    void Awake() 
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TOP_LEFT);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}

	void Start () {
			MoPubAds.showBanner();
		if (isBackToMainMenu)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
	}
	// Update is called once per frame
	void Update () {
		// Escape opens the same confirmation dialog as the exit button and hides the main buttons
		// behind it.
		if(Input.GetKeyDown (KeyCode.Escape)){
		if(!Exitadd){
				MoPubAds.showAd(MoPubAds._interstitialOnExit);
			   Exitadd=true;
		   }else{
				Exitadd=false;
			}
			dialogexit.SetActive(true);
			fb.SetActive(false);
			exit.SetActive(false);
			play.SetActive(false);
            
			moreapps.SetActive(false);
		}
		
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit )){
			if(Input.GetMouseButtonDown(0))
			{
			Debug.Log(hit.collider.name);
			if(hit.collider.name=="play")
				{
				isBackToMainMenu = true;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				Application.LoadLevel(1);
			}
			if(hit.collider.name=="moreapps" || hit.collider.gameObject==moreapps)
			{
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				Application.OpenURL("market://search?q=meltenex&c=apps");
			}
			if(hit.collider.name=="PrivacyPolicy" || hit.collider.gameObject==PrivacyPolicy)
			{
				Application.OpenURL("http://meltenex.blogspot.com/");
			}
			if(hit.collider.name=="feedback"){
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				AGameUtils.SendFeedbackMail();
			}
			if(hit.collider.name=="exit"){
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				dialogexit.SetActive(true);
				fb.SetActive(false);
				exit.SetActive(false);
				play.SetActive(false);
				moreapps.SetActive(false);
			}
			// Yes quits; No closes the dialog and shows again the buttons that were hidden when it
			// opened.
			if(hit.collider.gameObject==yes){
				Application.Quit();
			}
			if(hit.collider.gameObject==no){
				Debug.Log("quit");
				dialogexit.SetActive(false);
				fb.SetActive(true);
				exit.SetActive(true);
				play.SetActive(true);
				moreapps.SetActive(true);
			}
		}
	}       
	}
	/// <summary>
	/// Waits 0.2 seconds before resetting the color, which gives a clicked sprite a brief pressed
	/// look.
	/// </summary>
	IEnumerator changecolor(GameObject gob){
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color=Color.white;
	}
	void OnApplicationQuit(){
	}
	void onApplicationPause(bool isPaused){
	}  
	void onApplicationResume(bool isPaused){
		if (isPaused) {
		}
	}
}
