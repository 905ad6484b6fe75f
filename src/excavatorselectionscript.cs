/*
 * Vehicle selection screen with two options: option 1 is free, and option 2 costs 5000 and is
 * owned once the "redtruckstatus" preference is 1. Each frame, Update stores the current option as
 * the zero-based "choice" preference and shows that option's models, bar and price. It then
 * raycasts from the mouse and acts on the name of the clicked collider. Cash lives in the "Cash"
 * preference, and the cash label is refreshed from it.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Current option, kept in the range 1 to 2 by the arrow clicks below.
	/// </summary>
	int exnumber;
	public TextMesh price;
	public TextMesh cash;
	public GameObject red;
	public GameObject yellow;
	public GameObject buy;
	public GameObject cashdialog;
	public GameObject Okbutton;
	public GameObject yelowbusbar;
	public GameObject whitebusbar;
	// Use this for initialization
	void Start () {
		exnumber=1;
		Debug.Log(PlayerPrefs.GetInt("Cash"));
		cash.text=PlayerPrefs.GetInt("Cash")+"$";
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)){
			Application.LoadLevel(Application.loadedLevel-1);}
		// Written every frame, so the stored value is always 0 or 1 and matches the option on
		// screen when a level is loaded.
		PlayerPrefs.SetInt("choice",exnumber-1);
		Debug.Log("update");
		if(exnumber==1){
			buy.SetActive(false);
			buy.SetActive(false);
			yellow.SetActive(true);
			yelowbusbar.SetActive(true);
			whitebusbar.SetActive(false);
			red.SetActive(false);
			price.text="0$";
		}
		else if(exnumber==2){
			yellow.SetActive(false);
			yelowbusbar.SetActive(false);
			red.SetActive(true);
			whitebusbar.SetActive(true);
			price.text="5000$";
			// The buy button shows only while option 2 is not yet owned.
			buy.SetActive(PlayerPrefs.GetInt("redtruckstatus")==0);
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit )){
			if(Input.GetMouseButtonDown(0))
			{
				Debug.Log(hit.collider.name);
				if(hit.collider.name=="left"){Debug.Log("left click");
					if(exnumber<2){
						exnumber+=1;
					}
				}
				if(hit.collider.name=="right"){
					cashdialog.SetActive(false);
					if(exnumber>1){
                        Debug.Log("left click");
						exnumber-=1;
					}
				}
				if(hit.collider.name=="select"){
					cashdialog.SetActive(false);
					if(exnumber>1){
						if(exnumber==2){
							// Option 2 can be played only after purchase; otherwise the select
							// click does nothing.
							if(PlayerPrefs.GetInt("redtruckstatus")==1){
								Application.LoadLevel(Application.loadedLevel+1);
							}
						}
					}
					else{
						Application.LoadLevel(Application.loadedLevel+1);
					}
					
				}
				if(hit.collider.name=="okbutton"){Debug.Log("clickitok");
					cashdialog.SetActive(false);
				}
				
				if(hit.collider.name=="buy"){
					if(exnumber>1){
						
						if(exnumber==2){
							if(PlayerPrefs.GetInt("redtruckstatus")==0){
								// With 7000 cash, buying leaves 2000 and marks option 2 as owned.
								// With 3000, nothing is deducted and the cash dialog opens
								// instead.
								if(PlayerPrefs.GetInt("Cash")>=5000){
									PlayerPrefs.SetInt("redtruckstatus",1);
									PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-5000);
									cash.text=PlayerPrefs.GetInt("Cash")+"$";
								}else{ cashdialog.SetActive(true);}
							}
						}
					}

				
				
				}
				
			}
		}
	}
}
