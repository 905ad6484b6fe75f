using UnityEngine;
public class Forever : MonoBehaviour {
	public static Forever newf;   
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// The first instance survives scene loads; any later copy destroys itself.
	/// </summary>
	void Awake () {
		if (newf) {
			Destroy(gameObject);
		}
		else {
			newf = this;
			DontDestroyOnLoad(transform.gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
