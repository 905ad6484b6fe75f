/*
 * Guides a vehicle through a chain of parking spots for the current scene, then to the final
 * ground area. Each frame it casts a ray below the vehicle. On a hit with a "parking1"-tagged
 * collider it snaps the vehicle onto parkingRef[i], sends one outside passenger walking, hides
 * parking[i] and shows the next spot. The Delay coroutine later restores physics and retires that
 * passenger. Index i picks the spot and j the passenger, so parking and parkingRef must hold an
 * entry for every index the scene reaches.
 */
using UnityEngine;
using System.Collections;

public class Detection3 : MonoBehaviour
{
	/// <summary>
	/// Static, so other scripts can read it without a reference; this class only ever sets it to
	/// true, at the second-to-last spot of scenes 3 to 6.
	/// </summary>
	public static bool israinstartD3=false;
	public GameObject[] parking;
	public GameObject[] parkingRef;
	public GameObject[] personsoutsidebus;
	RaycastHit hit;
	GameObject GroundParking;
	public int i;
	public int j;
	private bool isparking1;

		void Start ()
		{
				isparking1 = true;
				i = 0;
				j = 0;
				GroundParking = GameObject.FindWithTag ("ground");
				GroundParking.SetActive (false);
		}

		void Update ()
		{
		if (isparking1) {
				// While spots remain, the arrow is re-aimed every frame at whichever object now
				// carries the "parking1" tag.
				GameObject.FindWithTag ("arrow").gameObject.GetComponent<TargetPod> ().arrowTarget = GameObject.FindWithTag ("parking1").gameObject;
		}
				Vector3 fwd = transform.TransformDirection (Vector3.up);
				// The direction is the vehicle's local up turned into world space and negated, so
				// the 20-unit ray points below the vehicle whatever its tilt.
				if (Physics.Raycast (transform.position, -fwd, out hit, 20) && hit.collider.tag == "parking1") {
						Debug.Log ("collider hit");
						rigidbody.isKinematic = true;
						transform.position = new Vector3 (parkingRef [i].transform.position.x, transform.position.y, parkingRef [i].transform.position.z);
						transform.rotation = parkingRef [i].transform.rotation;
			if (j < personsoutsidebus.Length) {
				personsoutsidebus [j].GetComponent<movemwnt> ().enabled = true;
				personsoutsidebus [j].animation.Play ("Move_Walk225");
			}
						// Physics stays frozen for 7 seconds; Delay then turns it back on and
						// advances j.
						StartCoroutine ("Delay", 7);
						parking [i].SetActive (false);
						// The scene index sets the number of spots: scene 2 ends at i == 1, scene
						// 3 at 4, scene 4 at 3, scene 5 at 6 and scene 6 at 3. In scenes 3 to 6
						// the spot before the last one also raises israinstartD3. For example, in
						// scene 4 i goes 0, 1, 2, rain starts as i becomes 3, and parking at 3
						// ends the chain.
						if (Application.loadedLevel == 2) {
								if (i == 1) {
										isparking1 = false;
										GroundParking.SetActive (true);
										GameObject.FindWithTag ("arrow").gameObject.GetComponent<TargetPod> ().arrowTarget = GameObject.FindWithTag ("ground").gameObject;
								} else {
										i++;
										parking [i].SetActive (true);
								}
						} else if (Application.loadedLevel == 3) {
								if (i == 4) {
										isparking1 = false;
					// animate the people coming from backside of the bus.
					for (int z=0; z<3; z++) {
						GetComponent<rainfall> ().personinsidebus [z].GetComponent<movemwnt> ().enabled = true;
						GetComponent<rainfall> ().personinsidebus [z].animation.Play ("Move_Walk225");
					}
										GroundParking.SetActive (true);
										GameObject.FindWithTag ("arrow").gameObject.GetComponent<TargetPod> ().arrowTarget = GameObject.FindWithTag ("ground").gameObject;
								} else if (i == 3) {
										israinstartD3 = true;
										i++;
										parking [i].SetActive (true);
								} else {
										i++;
										parking [i].SetActive (true);
								}
						} else if (Application.loadedLevel == 4) {
								if (i == 3) {
										isparking1 = false;
					// animate the people coming from backside of the bus.
					for (int z=0; z<1; z++) {
						GetComponent<rainfall> ().personinsidebus [z].GetComponent<movemwnt> ().enabled = true;
						GetComponent<rainfall> ().personinsidebus [z].animation.Play ("Move_Walk225");
					}
										GroundParking.SetActive (true);
										GameObject.FindWithTag ("arrow").gameObject.GetComponent<TargetPod> ().arrowTarget = GameObject.FindWithTag ("ground").gameObject;
								} else if (i == 2) {
										israinstartD3 = true;
										i++;
										parking [i].SetActive (true);
								} else {
										i++;
										parking [i].SetActive (true);
								}
						} else if (Application.loadedLevel == 5) {
								if (i == 6) {
										isparking1 = false;
					// animate the people coming from backside of the bus.
					for (int z=0; z<3; z++) {
						GetComponent<rainfall> ().personinsidebus [z].GetComponent<movemwnt> ().enabled = true;
						GetComponent<rainfall> ().personinsidebus [z].animation.Play ("Move_Walk225");
					}

										GroundParking.SetActive (true);
										GameObject.FindWithTag ("arrow").gameObject.GetComponent<TargetPod> ().arrowTarget = GameObject.FindWithTag ("ground").gameObject;
								} else if (i == 5) {
										israinstartD3 = true;
										i++;
										parking [i].SetActive (true);
								} else {
										i++;
										parking [i].SetActive (true);
								}
						} else if (Application.loadedLevel == 6) {
								if (i == 3) {
										isparking1 = false;
					// animate the people coming from backside of the bus.
					for (int z=0; z<1; z++) {
						GetComponent<rainfall> ().personinsidebus [z].GetComponent<movemwnt> ().enabled = true;
						GetComponent<rainfall> ().personinsidebus [z].animation.Play ("Move_Walk225");
					}

										GroundParking.SetActive (true);
										GameObject.FindWithTag ("arrow").gameObject.GetComponent<TargetPod> ().arrowTarget = GameObject.FindWithTag ("ground").gameObject;
								} else if (i == 2) {
										israinstartD3 = true;
										i++;
										parking [i].SetActive (true);
								} else {
										i++;
										parking [i].SetActive (true);
								}
						}
				}
		}
	IEnumerator Delay (float t)
		{
		yield return new WaitForSeconds (t);
		rigidbody.isKinematic=false;
		if (j < personsoutsidebus.Length) {
			personsoutsidebus [j].SetActive (false);
			j++;
		
		}
		}
}
