/*
 * Runs the excavator's digging cycle from a clickable joystick sprite. A click starts a swing and
 * the "Take 001" animation. After the animation's length, SwitchVehicle either asks for another
 * pick or, once Counter reaches howManyTimesPick, hands control to the dumper through the camera's
 * VehicleController.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {

	public GameObject dumperArrow;
	bool status;
	bool isjoystickup;
	float yamount;
	RaycastHit hit,hit2;
	public Camera hcamera;
	Ray ray;
	public GameObject excavatorinsand;
	public GameObject sandindumper;
	public GameObject excavatorbody;
	public GameObject joystick;
	public GameObject sandpar;
	public Sprite joyForward,joyReverse;
	public GameObject fillAgainTextMesh;
	Vector3 fillAgainTextMeshPos;
	/// <summary>
	/// Indexed by scene number: scenes 0 to 2 give 0, and later scenes give 1.
	/// </summary>
	private int[] pictimeCal = new int[] {0,0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
	public int howManyTimesPick;
	int Counter;
	bool dumped;
	bool isJoyStickPressed;
	// Use this for initialization
	void Start () {
		if(sandpar) {
			sandpar.SetActive(false);
		}
		howManyTimesPick = pictimeCal[Application.loadedLevel];
		fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
		yamount=0;
		isjoystickup=true;
		dumped=false;
	}
	
	// Update is called once per frame
	void Update () {
		// yamount climbs 0.005 per frame and the body turns by yamount degrees each frame, so the
		// swing speeds up. About 139 frames take it past 0.69, for roughly 49 degrees in total.
		if(status && yamount <= 0.7f)
		{
			excavatorinsand.SetActive(true);
			yamount=yamount+.005f;
			if(yamount>0.69)
			{
				// From the second pick on, the dumper load grows by 0.5 in y once per cycle;
				// dumped blocks repeats.
				if(Counter > 1 && !dumped) {
					sandindumper.transform.localScale=new Vector3(sandindumper.transform.localScale.x, sandindumper.transform.localScale.y+.5f, sandindumper.transform.localScale.z);
					dumped = true;
				}
				Debug.Log(yamount);
				status = false; 
				excavatorinsand.SetActive(false);
				sandindumper.SetActive(true);
			}
			excavatorbody.transform.Rotate(0,yamount,0);
			
		}
		// On the way back yamount shrinks and the body turns the other way, roughly undoing the
		// swing.
		if((!status) && (yamount >=0))
		{
			yamount=yamount-.005f;
			excavatorbody.transform.Rotate(0,-yamount,0);
		}
		
		ray = hcamera.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(ray,out hit)) {
			if(Input.GetMouseButtonDown(0)) {
				// isJoyStickPressed ignores further clicks until SwitchVehicle has run.
				if (hit.collider.gameObject == joystick && !isJoyStickPressed) {
					fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
					fillAgainTextMesh.SetActive(false);
					Debug.Log("new " + hit.collider.gameObject.name);
						status = !status;
						hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=joyReverse;
						isjoystickup=!isjoystickup;
						// Change Vehicle
						isJoyStickPressed = true;
						animation.Play("Take 001");
						Counter ++;
						StartCoroutine("SwitchVehicle", animation["Take 001"].length);
				}
			}	
		}
	}

	IEnumerator SwitchVehicle (float t) {
		yield return new WaitForSeconds (t);
		isJoyStickPressed = false;
		joystick.GetComponent<SpriteRenderer>().sprite=joyForward;
		if(Counter == howManyTimesPick){
			dumperArrow.SetActive(true);
			joystick.SetActive(false);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards ("ChangeTarget");
			GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
			Debug.Log("Car Change");
			dumped=true;
		}
		else {
			fillAgainTextMesh.SetActive(true);
			dumped = false;
		}
	}
}
