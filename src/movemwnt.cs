using UnityEngine;
using System.Collections;

/// <summary>
/// Moves toward Target at 0.9 units per second while facing it, then hides itself after 7 seconds.
/// </summary>
public class movemwnt : MonoBehaviour {
	public Transform Target;
	// Use this for initialization
	void Start () {
		StartCoroutine("objhide",7);
	}
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position,Target.position, 0.9f*Time.deltaTime);
		transform.LookAt(Target);
	}
	IEnumerator objhide(float t){
		yield return new WaitForSeconds(t);
		transform.gameObject.SetActive(false);
	}
}
