/*
 * Snaps this body into the parking spot once: a 20-unit ray along its local down meets "Parking",
 * so it freezes, aligns to parkingRef, keeping its height, and shows parking.
 */
using UnityEngine;

public class Detection : MonoBehaviour {

	public GameObject parking,parkingRef;
	bool status=false;
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		
	
	if(Physics.Raycast (transform.position, -fwd,out hit, 20) && hit.collider.name=="Parking" && status==false){
			
			this.rigidbody.isKinematic = true;
			this.transform.position = new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			this.transform.rotation = parkingRef.transform.rotation;
			status = true;
			parking.SetActive(true);
		}
		
	}
}
