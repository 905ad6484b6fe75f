using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject arrowTarget;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Faces arrowTarget every frame; Detection3 retargets it as spots are reached.
		transform.LookAt (arrowTarget.transform);
	}
}
