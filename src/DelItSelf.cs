using UnityEngine;

public class DelItSelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	// The object moves up 0.1 local units per frame, so the speed depends on frame rate, for
	// example 6 units a second at 60 fps.
	this.transform.localPosition = new Vector3(this.transform.localPosition.x,this.transform.localPosition.y+0.1f, this.transform.localPosition.z);
}
}
