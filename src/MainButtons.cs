using UnityEngine;
public class MainButtons: MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Public so a UI button can call it; the body performs no action.
	/// </summary>
	public void Btn_Play(){
	}
}
