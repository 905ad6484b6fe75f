/*
 * Level select screen that unlocks the first LevelOpen entries. Clicking a level collider loads
 * the scene named after it; the back button or Escape returns to the previous scene index.
 */
using UnityEngine;
public class LevelSelection : MonoBehaviour {

	public  bool check;
	public GameObject backBtn, loading;
	RaycastHit hit;
	public GameObject[] levels;
	[Range(0, 5)]
	public int levelOpen;
	public AudioClip bsound;
	void Awake () {
		Debug.Log (PlayerPrefs.GetInt("LevelOpen"));
		// An unset key reads as 0, so a fresh start has one level open; 6 is pulled back to 5 to
		// match the 0 to 5 range of levelOpen.
		if(PlayerPrefs.GetInt("LevelOpen")==0){
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		if(PlayerPrefs.GetInt("LevelOpen")==6){
			PlayerPrefs.SetInt("LevelOpen",5);
		}
		levelOpen=PlayerPrefs.GetInt("LevelOpen");
	}
	void Start () {	
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
		// This runs every frame. For example, levelOpen 3 enables the colliders and hides the
		// sprites of levels[0] to levels[2].
		for(int i=0; i<levelOpen;i++){
			levels[i].GetComponent<BoxCollider>().enabled=true;
			levels[i].GetComponent<SpriteRenderer>().enabled=false;
		}

		check=Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);
		if(check && Input.GetMouseButtonDown(0))
		{
			audio.PlayOneShot(bsound);
			if(hit.collider!=null && hit.collider.gameObject!=backBtn)
			{
				loading.SetActive(true);
				Application.LoadLevel(hit.collider.name);
			}
			else
			{
				Application.LoadLevel(Application.loadedLevel-1);
			}
		}
	}
}
