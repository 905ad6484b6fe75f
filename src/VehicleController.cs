using UnityEngine;

public class VehicleController : MonoBehaviour {

	public GameObject excavator1,excavator2,dumper;
	public GameObject[] exc;
	// Use this for initialization
	void Start () {
		ActiveExc();
		GetComponent<AudioListener>().enabled = true;
	}
	public void ActiveExc()
	{
		for(int i=0; i<exc.Length;i++)
		{
			exc[i].SetActive(i==PlayerPrefs.GetInt("choice"));
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	public  void ChangeCar()
	{
		// The excavator at index "choice", the one in play, loses driving and rotation; the dumper
		// then takes over.
		for(int i=0; i<exc.Length;i++)
		{
			if(i==PlayerPrefs.GetInt("choice"))
			{
				exc[i].GetComponent<CarController>().enabled=false;
				exc[i].GetComponent<Rotation>().enabled=false;
			}
		}
		// The dumper's physics is turned on before its controller is enabled and reset.
		dumper.rigidbody.isKinematic=false;
		dumper.GetComponent<CarController>().enabled=true;
		dumper.GetComponent<CarController>().Default();
		dumper.GetComponent<Rotation>().enabled=true;
	}

	public void ApplyBreaks(bool a)
	{
		// The argument is ignored. SendMessage requires a receiver by default, so both objects
		// need an ApplyBreaks method or Unity logs an error.
		excavator1.SendMessage("ApplyBreaks");
		dumper.SendMessage("ApplyBreaks");
	}
}
