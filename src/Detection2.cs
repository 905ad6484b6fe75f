/*
 * Parks a bus once: a 20-unit ray along its local down meeting "Parking2" freezes the body and
 * aligns it to parkingRef, keeping its height. It then starts this level's passengers walking and
 * shows parking. Delay then pauses the car, stops Rotation and pauses TimeController, and after 7
 * seconds shows the success dialog. Hitting anything not tagged ground, parkref, parking1, surface
 * or person costs a life and hides one icon. Losing the last life fails the level.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour {


    RaycastHit hit;
	public GameObject parking,parkingRef;
	bool parked=false;	
	public GameObject[] personinsidebus;
	int i=0;
    Camera cam;
    /// <summary>
    /// Decremented on every counted hit but only logged. Failure depends on lifeCount instead.
    /// </summary>
    int life = 150;
    public GameObject[] jalnotraLife;
    public GameObject _unrealisticParticle;
    AudioClip crash;
    public int lifeCount;
    bool isCollided=false;
	// Use this for initialization
	void Start () {
        cam = GameObject.FindWithTag("MainCamera").camera;
		i=0;
        crash = Resources.Load<AudioClip>("collides");
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		
	
	// The parked flag makes this a one-time snap, so later frames over the spot do nothing.
	if(Physics.Raycast (transform.position, -fwd,out hit, 20) && hit.collider.name=="Parking2" && parked==false){
			this.rigidbody.isKinematic = true;
			this.transform.position = new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
			this.transform.rotation = parkingRef.transform.rotation;
		// The loaded level sets how many passengers walk out: two (indices 0 and 1) on levels 2, 4
		// and 6, three (indices 0 to 2) on levels 3 and 5, and none on other levels.
		if(Application.loadedLevel == 2){
			i=0;
			while(i<=1){
				personinsidebus[i].GetComponent<movemwnt>().enabled = true;
				personinsidebus[i].animation.Play("Move_Walk225");
				i++;
			}
		}
		else if(Application.loadedLevel == 3){
			i=0;
			while(i<=2){
				personinsidebus[i].GetComponent<movemwnt>().enabled = true;
				personinsidebus[i].animation.Play("Move_Walk225");
				i++;
			}
		}
		else if(Application.loadedLevel == 4){
			i=0;
			while(i<=1){
				personinsidebus[i].GetComponent<movemwnt>().enabled = true;
				personinsidebus[i].animation.Play("Move_Walk225");
				i++;
			}
		}
		else if(Application.loadedLevel == 5){
			i=0;
			while(i<=2){
				personinsidebus[i].GetComponent<movemwnt>().enabled = true;
				personinsidebus[i].animation.Play("Move_Walk225");
				i++;
			}
		}
		else if(Application.loadedLevel == 6){
			i=0;
			while(i<=1){
				personinsidebus[i].GetComponent<movemwnt>().enabled = true;
				personinsidebus[i].animation.Play("Move_Walk225");
				i++;
			}
		}
		parked = true;
		parking.SetActive(true);
        // The coroutine is started by name, so the 7 is passed as Delay's float argument and sets
        // the wait in seconds.
        StartCoroutine("Delay", 7);
		}
		
	}
    IEnumerator Delay(float t)
    {
        GetComponent<CarController>().Pause(true);
        GetComponent<Rotation>().enabled = false;
        TimeController.isGamePaused = true;
        yield return new WaitForSeconds(t);
        cam.GetComponent<GameDialogs>().Dia_Success();
    }
    void OnCollisionEnter(Collision col)
    {
        // isCollided lets a contact count only once until OnCollisionExit clears the flag.
        if (col.collider.tag != "ground" && col.collider.tag!="parkref" && !isCollided && col.collider.tag!="parking1" && col.collider.tag != "surface" && isCollided == false && col.collider.tag!="person")
        {

            audio.PlayOneShot(crash);
            Debug.Log(col.collider.name);
            life--;
            Debug.Log("Bus Takra with Cone "+ life);
            // lifeCount is used as a 1-based index, so it must stay between 1 and
            // jalnotraLife.Length. With a lifeCount of 3, element 2 is hidden.
            jalnotraLife[lifeCount-1].SetActive(false);

            // With more than one life left, one is removed; on level 5 any counted hit also shows
            // the particle and fails the level after 2 seconds. On the last life the failure
            // dialog appears at once and the body is frozen.
            if (lifeCount > 1)
            {
                lifeCount--;
                if (Application.loadedLevel == 5)
                {
                    Debug.Log("Unrealistic.....");
                    _unrealisticParticle.SetActive(true);
                    StartCoroutine(GameOver(2));
                }
            }
            else
            {
                cam.GetComponent<GameDialogs>().Dia_Failed(); 
                Debug.Log("Bhai g dobara start karo");
                rigidbody.isKinematic = true;
            }
            isCollided = true;
        }
    }
    IEnumerator GameOver(float time){
       
        yield return new WaitForSeconds(time);
        cam.GetComponent<GameDialogs>().Dia_Failed();
        rigidbody.isKinematic = true;
    }
    /// <summary>
    /// Leaving any collider except the ground rearms hit counting, so staying on the ground does
    /// not clear the flag.
    /// </summary>
    void OnCollisionExit(Collision col)
    {
        if (col.collider.tag != "ground")
        {
            isCollided = false;
        }
    }
}
