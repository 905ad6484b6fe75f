/*
 * Drives a traffic light and timed weather effects. The red and green signals swap every 20
 * seconds. Once the static Detection3 rain flag is raised, rain effects start according to the
 * loaded level. Any collider entering this object's trigger opens the failure dialog through
 * GameDialogs on the main camera.
 */
using UnityEngine;

public class rainfall : MonoBehaviour {
	public GameObject rainSpriteStart;

	public GameObject rain;
    
	public GameObject[] personinsidebus;

	GameObject redSignal;
	GameObject GreenSignal;
	GameObject TrafficSignalCollider;

	bool isRed;
	bool isGreen = true;

	// Use this for initialization
	void Start () {
		redSignal = GameObject.FindWithTag ("redSignal").gameObject;
		GreenSignal = GameObject.FindWithTag ("GreenSignal").gameObject;
		// The first toggle, after one second, turns green on; after that the lights alternate
		// every 20 seconds.
		InvokeRepeating ("lightsToggle", 1f,20f);
		TrafficSignalCollider = GameObject.FindWithTag ("traffcSignalCollider").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Detection3.israinstartD3)
		{
		if(Application.loadedLevel==3){
			rain.SetActive(true);
			}
		if(Application.loadedLevel==6){
			Invoke("startwind",30);
			}
		Invoke("rainspritestart",50);
		// Clearing the flag makes these invokes run once each time the flag is raised, not once
		// per frame.
		Detection3.israinstartD3=false;

		}
	}
	void OnTriggerEnter(Collider other) {
		Debug.Log ("Collide*******");
		Camera.main.GetComponent<GameDialogs> ().Dia_Failed (); 
	}
	
	void lightsToggle(){
		if (isGreen == true || isRed == false) {
			Invoke ("GreenOnRedOff", 0f);
			isGreen = false;
			isRed = true;

		} 
		else if (isRed == true || isGreen == false) {
			Invoke ("RedOnGreenOff", 0f);
			isRed = false;
			isGreen = true;


		}
	}

	void GreenOnRedOff(){
		GreenSignal.SetActive (true);
		redSignal.SetActive (false);
		// The signal collider is active only while red is lit.
		TrafficSignalCollider.SetActive (false);
	}
	void RedOnGreenOff(){
		redSignal.SetActive (true);
		GreenSignal.SetActive (false);
		TrafficSignalCollider.SetActive (true);
	}
	void rainspritestart(){
		rainSpriteStart.SetActive(true);
		Invoke("rainspritestop",3);
	
	}
	void rainspritestop(){
		rainSpriteStart.SetActive(false);
	}
	void startwind(){
		rain.SetActive(true);
		if(Application.loadedLevel==6){
		Invoke("stopwind",50);
		}

	}
	void stopwind(){

		rain.SetActive(false);
	}
}
