/*
 * Drives a wheel-collider vehicle from on-screen pads that are hit by raycasts from hcamera, using
 * the mouse in the editor and touches on devices. Each Update runs only while the game is not
 * paused, over or timed out. Input sets the apply_gas and apply_brakes flags, which become a
 * signed drive power or a brake torque and are written to wheel colliders 0 to 3. Colliders 2 and
 * 3 get the drive whenever the car is not braking, and 0 and 1 get it only in four-wheel drive.
 * Start must run before Update: it places the pads, reads PlayerPrefs and creates the idle
 * AudioSource, whose pitch follows the gas pad.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	
	//Transform
	public Transform[] wheels;
	/// <summary>
	/// Two visible disks that are turned about Y to show steering, either from the front colliders'
	/// angle or from device tilt.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Meshes spun by their collider's rpm each frame. rpm * 6 * deltaTime is degrees per frame,
	/// because 360 degrees / 60 seconds = 6, so 100 rpm at 0.02 s per frame turns the mesh 12
	/// degrees.
	/// </summary>
	public Transform[] tyre;
	
	//GameObject
	GameObject car;

	//Vector3
	public Vector3 Center_of_Mass;
	/// <summary>
	/// Swapped in as the rigidbody's centre of mass only on frames where the brake is applied.
	/// Update restores Center_of_Mass at the start of every frame.
	/// </summary>
	public Vector3 Center_of_Mass_Break;
	
	//floats
	public float enginePower,power,brake,steer;
	float yamount=0;
    public float maxSteer = 30f;
    /// <summary>
    /// Start overwrites this with 270 / PlayerPrefs "steer", which defaults to 15. Example: the
    /// default gives 18, and a stored 30 gives 9.
    /// </summary>
    public float divider = 30f;
    public float forceStrength;
	//Bool
	public bool isForwardGear, isjoystickup;
	/// <summary>
	/// apply_gas and apply_brakes persist across frames until a release over a pad, a frame with no
	/// touches on a phone, or Pause clears them. isPaused is set only by Pause and stops all of
	/// Update.
	/// </summary>
	bool front,back,apply_gas,apply_brakes, isPaused; 
	 bool animat;
	 
	
	//int
	int keypressed;
	public int i;
		
    //Gameobject
    public GameObject GasPad;
	public GameObject BreakPad;
	public GameObject GearPad;
    public GameObject joystick;
	public GameObject timeTextMesh;
    public GameObject excavatorinsand;
    public GameObject sandindumper;
	public Sprite gearForward, gearReverse;
    public Sprite joyForward, joyReverse;
	public GameObject excavatorbody;
	public Camera hcamera;

	CarController carscript;

	Vector3 v3StartRot;
	Vector2 v2Axis;
	
	float fStartAngle;
	 bool flag;
	private string gearstring = "Forward";
	
	RaycastHit hit ;
	RaycastHit hit2;
	RaycastHit hitt;
    RaycastHit hitinside;
	bool isGameOver = false;
	WheelHit whit;
	
	Ray ray;
	Vector2 lastMousePosition;
	public float totalRotation;
	private bool reachedMaxRotation;
	private bool isMouseUp;
	/// <summary>
	/// Cached as an int so Update can compare it with RuntimePlatform values to choose between the
	/// mouse path and the touch path.
	/// </summary>
	int platform;

    //Booleans
    public bool isFourWheelDrive=false;
    public bool isGameStart = false;


    public AudioClip sound_carIdle, sound_raceUp, sound_raceDown;
    public AudioSource carIdle_audio, raceUp_audio;
    private bool isCollisionEnable = true;
    /// <summary>
    /// Update turns isCollisionEnable back on once more than 0.5 s have passed since this
    /// level-load time.
    /// </summary>
    private float timeToCollide = 0;
    public AudioClip crashsound;
    private string previousCollider = string.Empty;
    public bool soundPlay = true;
    public bool soundStopFlag = true;
    private Texture2D handleTexture;
    /// <summary>
    /// StartTheCar gates the horn on the touch path and EngineStart gates it on the mouse path.
    /// Start sets them to true and false, so the horn works on both paths.
    /// </summary>
    private bool StartTheCar = false;
    private bool EngineStart = true;
    public AudioClip Carignition;
    public GameObject StartTheCarText;
    public GameObject hornButton;
    public AudioClip hornSound;
    public float Brake;
    private bool iscollided=false;
    private bool status=false;
    bool isGameFinished=false;
    /// <summary>
    /// When true, tyre and wheels both need ten entries, because indices 4 to 9 are rotated as
    /// well.
    /// </summary>
    public bool isGameHasMoreTires = false;
    private bool touchDown;
    
	 void Start (){
        isGameStart = true;
         yamount=0;
        // Interpolation smooths the rendered motion between physics steps while the wheel torques
        // move the body.
        rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
	
        timeToCollide = Time.timeSinceLevelLoad;
        isCollisionEnable = true;
        iscollided = false;
		
		//For Center of mass
		rigidbody.centerOfMass = Center_of_Mass;
		//Set ForwardGear
		if (PlayerPrefs.GetInt ("choice") == 0) {
			isForwardGear = true;	
		}
		else{
			isForwardGear = false;	
		}
        isjoystickup = true;
        
		apply_gas =false;
		apply_brakes = false;
        platform = (int)Application.platform;
        carscript = (CarController)transform.GetComponent("CarController");
		
       flag = false;
     // Each pad is moved into screen space, its x is set to a fixed offset from the right screen
     // edge and it is moved back. This keeps the pad's screen y and its depth while pinning it to
     // the right side at any resolution.
     Vector3 temp = hcamera.WorldToScreenPoint(GasPad.transform.position);
		temp.x =(Screen.width-Utils.getX(70));
		GasPad.transform.position = hcamera.ScreenToWorldPoint(temp);
		temp = hcamera.WorldToScreenPoint(BreakPad.transform.position);
		temp.x =(Screen.width-Utils.getX(180));
		BreakPad.transform.position = hcamera.ScreenToWorldPoint(temp);

		temp = hcamera.WorldToScreenPoint(GearPad.transform.position);
		temp.x =(Screen.width-Utils.getX(70));
		GearPad.transform.position = hcamera.ScreenToWorldPoint(temp);


		

        divider = (270f / (PlayerPrefs.GetInt("steer", 15)));
        // Only a stored 1 enables four-wheel drive. A missing key or any other value leaves only
        // colliders 2 and 3 driven.
        if (PlayerPrefs.GetInt("fourwheeldrive") == 1)
        {
            isFourWheelDrive = true;
        }
        else
        {
            isFourWheelDrive = false;
        }
        handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));

        


        // The idle sound is a looping source added at runtime and starts 2 seconds after Start.
        // Update later raises its pitch while the gas is held and lowers it again afterwards.
        carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
        carIdle_audio.volume = 1;
        carIdle_audio.loop = true;
        carIdle_audio.PlayDelayed(2);
        StartTheCar = true;
        EngineStart = false;


        // A second AudioSource for the race-up clip, created with its pitch set to 0.
        raceUp_audio = transform.gameObject.AddComponent<AudioSource>();
        raceUp_audio.clip = sound_raceUp;
        raceUp_audio.playOnAwake = false;
        raceUp_audio.pitch = 0;
	}

    public void SoundPlayOneTime()
    {
        soundPlay = false;
        soundStopFlag = true;
    }

    /// <summary>
    /// Stops the idle loop and sets soundPlay back to true and soundStopFlag to false, the reverse
    /// of SoundPlayOneTime.
    /// </summary>
    public void SoundStop()
    {
        carIdle_audio.Stop();
        soundStopFlag = false;
        soundPlay = true;
    }

    /// <summary>
    /// Update does nothing while isGameStart is false. Start sets it to true, so a call with false
    /// freezes driving input.
    /// </summary>
    public void isGameStarted(bool temp)
    {
        isGameStart = temp;
    }

    /// <summary>
    /// Only the GearPad sprite is reset to forward; isForwardGear keeps its current value.
    /// </summary>
    public void Default()
    {
       	GearPad.GetComponent<SpriteRenderer>().sprite = gearForward; 
    }
	void Update () {
        // While any of these conditions holds, the whole frame is skipped, so the wheel colliders
        // keep the brake and motor torques last written to them.
        if (!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused)


        {
            // The mouse ray is replaced by a ray from the first touch when one exists. Each branch
            // below recasts its own ray anyway.
            ray = hcamera.ScreenPointToRay(Input.mousePosition);
            if (Input.touchCount > 0)
            {
                ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
            }
        
            // This is restored every frame, so the shifted braking centre of mass lasts only on
            // frames where the brake is applied.
            rigidbody.centerOfMass = Center_of_Mass;
        
        // Both pads return to their resting angle here. The 30 degree tilt below is reapplied on
        // every frame a pad stays active.
        GasPad.transform.localRotation = Quaternion.Euler(0,0,0);
        BreakPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
       
        power = 0;
	brake = 0;
	
	int temp = 0;

	if(Input.touchCount==0)
	{	
		// On phones, a frame with no touches clears both flags, so lifting all fingers releases
		// the gas and the brake even away from the pads.
		if(platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer)
		{
			power = 0;
			brake =0;
			apply_brakes = false;
			apply_gas = false;
		}
	}
        touchDown = false;

        // In the editor, the gas responds while the mouse button is held. The brake and the gear
        // respond only on the frame the button goes down, and the brake then stays on through its
        // flag.
        if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor)
        {
            ray = hcamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (Input.GetMouseButton(0))
                {
                    
	                if(hit.collider.gameObject == hornButton && EngineStart == false){
						audio.PlayOneShot(hornSound);
					}

                    if (hit.collider.gameObject == GasPad)
                    {
                        Debug.Log(hit.collider.gameObject.name);
                        apply_gas = true;
                        apply_brakes = false;
                        touchDown = true;
                    }
                }
                if (Input.GetMouseButtonDown(0))
                {
                                            
                    if (hit.collider.gameObject == BreakPad)
                    {
                        Debug.Log(hit.collider.gameObject.name);
                        apply_brakes = true;
                        apply_gas = false;
                        
                    }
                    if (hit.collider.gameObject == GearPad)
                    {
                        Debug.Log(hit.collider.gameObject.name);
                        if (isForwardGear)
                        {
                           
                            hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                        }
                        else
                        {
                            
                            hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                        }
                        isForwardGear = !isForwardGear;
                    }
                   
                }
                // A release clears the flags only when the pointer is still over the gas pad or
                // the brake pad. Releasing the button anywhere else leaves the last flag set.
                if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject == GasPad )
                    {
                        power = 0;
                        brake = 0;
                        apply_brakes = false;
                        apply_gas = false;
                        
                    }
                    if (hit.collider.gameObject == BreakPad)
                    {
                        power = 0;
                        brake = 0;
                        apply_brakes = false;
                        apply_gas = false;
                       
                    }
                }
                
            }
            // The engine pitch rises by 0.01 per frame to at most about 1.41 while the gas is
            // held. After that it falls by 0.02 per frame until it is at or just under 1, so the
            // rate depends on frame rate.
            if (touchDown)
            {
                if (carIdle_audio.pitch <= 1.4f)
                    carIdle_audio.pitch += .01f;
            }
            else if (!touchDown)
            {
                if (carIdle_audio.pitch > 1)
                    carIdle_audio.pitch -= .02f;
                else if (carIdle_audio.pitch < 0f)
                    carIdle_audio.pitch = 0;
            }
        }
        else
        {
            // The first touch pass reacts only to touch events. Began on a pad sets its flag or
            // toggles the gear or joystick, and Ended over the gas or brake pad clears both flags.
            for (; temp < Input.touchCount && !isGameOver; temp++)
            {
                var evt = Input.GetTouch(temp);
                 ray = hcamera.ScreenPointToRay(evt.position);
                 
            
                if (Physics.Raycast(ray, out hit))
                {
                    if (evt.phase == TouchPhase.Began)
                    {

                        if (hit.collider.gameObject == hornButton && StartTheCar == true)
                        {
                            audio.PlayOneShot(hornSound);
                        }
                        if (hit.collider.gameObject == GasPad)
                        {
                            apply_gas = true;
                            apply_brakes = false;
                            touchDown = true;

                        }
                        if (hit.collider.gameObject == BreakPad)
                        {
                            apply_brakes = true;
                            apply_gas = false;

                        }
                        if (hit.collider.gameObject == joystick)
                        {
                            if (isjoystickup == true)
                            {
                                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
                            }
                            isjoystickup = !isjoystickup;
                            
                        }
                        if (hit.collider.gameObject == GearPad)
                        {

                            if (isForwardGear)
                            {
                               
                                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                            }
                            isForwardGear = !isForwardGear;

                        }

                    }

                    if (evt.phase == TouchPhase.Ended)
                    {

                        if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad)
                        {
                            power = 0;
                            brake = 0;
                            apply_brakes = false;
                            apply_gas = false;
                        }
                    }
                }
            }
            touchDown = false;
            // The second pass checks whether any current touch is over GasPad, so a finger held on
            // the pad keeps driving after its Began frame. It stops at the first such touch.
            for (temp = 0; temp < Input.touchCount && !isGameOver; temp++)
            {
               
                var evt = Input.GetTouch(temp);
                
                ray = hcamera.ScreenPointToRay(evt.position);
                
                
                    if (Physics.Raycast(ray, out hit))
                    {

                        if (hit.collider.gameObject == GasPad)
                        {
                            
                            touchDown = true;
                            break;
                        }
                    }
            }

            // While held, the gas flag is reasserted only while the pitch is at most 1.4. Without
            // a touch on the pad, the gas flag is cleared only while the pitch is still at or
            // above 1.
            if (carIdle_audio.isPlaying && touchDown)
            {
               
                if (carIdle_audio.pitch <= 1.4f)
                {
                    carIdle_audio.pitch += 0.01f;
                    apply_gas = true;
                    apply_brakes = false;
                }

            }
            else if (carIdle_audio.isPlaying && !touchDown)
            {

                if(carIdle_audio.pitch >=1)
                {
                    carIdle_audio.pitch -= .02f;
                    power = 0;
                    brake = 0;
                    apply_gas = false;
                }


            }


        }
       

// Gas takes priority over the brake. power is 0.6 or -0.6 by gear before scaling, so an
// enginePower of 500 gives a motor torque of +300 or -300.
if(apply_gas){
			GasPad.transform.localRotation = Quaternion.Euler(30,0,0);

					if(isForwardGear){

						power = 0.6f;
					}
					else
					{
						power = -0.6f;
					}
		}
		else if(apply_brakes){
           		// Braking tilts the pad, moves the centre of mass and sets brake to mass * 0.003.
           		// Example: a mass of 1500 gives a brake torque of 4.5 on each wheel.
           		BreakPad.transform.localRotation = Quaternion.Euler(30,0,0);
				rigidbody.centerOfMass = Center_of_Mass_Break;
				brake = rigidbody.mass*0.003f;
		}

	power = power * enginePower;
      
	
	GetCollider(0).steerAngle = steer;
	GetCollider(1).steerAngle = steer;
	
	// Any positive brake overrides the motor, and all drive torque is zeroed while braking.
	if(brake>0)
	{
		GetCollider(0).brakeTorque = brake;
		GetCollider(1).brakeTorque = brake;
		GetCollider(2).brakeTorque = brake;
		GetCollider(3).brakeTorque = brake;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;	
	}
	else
	{
		
		// Without a brake, every brake torque is released and the rear pair 2 and 3 is driven. The
		// front pair is driven only in four-wheel drive, and otherwise keeps whatever motor torque
		// it already had.
		GetCollider(0).brakeTorque = 0;
		GetCollider(1).brakeTorque = 0;
		GetCollider(2).brakeTorque = 0;
		GetCollider(3).brakeTorque = 0;
		GetCollider(2).motorTorque = power;
		GetCollider(3).motorTorque = power;
            
                if(isFourWheelDrive == true)
                {
                    
                    GetCollider(0).motorTorque = power;
		    GetCollider(1).motorTorque = power;
                }
	}

        // With the "steering" preference at 0, the disks copy the front colliders' steer angle.
        // Otherwise they follow device tilt: an acceleration.x of 0.5 turns them 10 degrees.
        if(PlayerPrefs.GetInt("steering")==0)
		{
	 frdisks[0].localRotation = Quaternion.Euler(0,GetCollider(0).steerAngle,0);						
	 frdisks[1].localRotation = Quaternion.Euler(0,GetCollider(1).steerAngle,0);	
		}
		else{
             frdisks[0].localRotation = Quaternion.Euler(0,(Input.acceleration.x*20),0);                       
	         frdisks[1].localRotation = Quaternion.Euler(0,(Input.acceleration.x*20),0);
		}
		
	
	//rotaions
		  tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
		  tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
		  tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
		  tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
          // The six extra tyre meshes use colliders 4 to 9, in the same index order as the first
          // four.
          if (isGameHasMoreTires)
          {
              tyre[4].Rotate(GetCollider(4).rpm * 6 * Time.deltaTime, 0, 0);
              tyre[5].Rotate(GetCollider(5).rpm * 6 * Time.deltaTime, 0, 0);
              tyre[6].Rotate(GetCollider(6).rpm * 6 * Time.deltaTime, 0, 0);
              tyre[7].Rotate(GetCollider(7).rpm * 6 * Time.deltaTime, 0, 0);
              tyre[8].Rotate(GetCollider(8).rpm * 6 * Time.deltaTime, 0, 0);
              tyre[9].Rotate(GetCollider(9).rpm * 6 * Time.deltaTime, 0, 0);
          }
		//Resetting collision
        if ((Time.timeSinceLevelLoad - timeToCollide) > 0.5f && !isCollisionEnable)
        {
            // Example: a timeToCollide of 3.0 re-enables collisions on the first frame after 3.5
            // seconds since level load.
            isCollisionEnable = true;
        }
    }
	}
	/// <summary>
	/// Stops only the idle engine loop. The race-up source and any one-shot sounds are not touched.
	/// </summary>
	public void stopAllSounds(){

		carIdle_audio.Stop();
	}
	/// <summary>
	/// Looks up the component on every call, so each frame performs several lookups. wheels[n] must
	/// have a WheelCollider.
	/// </summary>
	WheelCollider GetCollider (int n){
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	public void ApplyBreaks(){
		
		Debug.Log (transform.name+" breaks");
		
	}
	
	
	/// <summary>
	/// Pause sets brake torque to mass * 0.9 on wheels 0 to 3 and zeroes their drive, so a mass of
	/// 1000 gives 900. Because Update is skipped while paused, these torques stay until a later
	/// unpaused Update writes new ones.
	/// </summary>
	public void Pause(bool val){
        isGameFinished = val;
		isPaused = val;
		power =0;
		brake=0;
		apply_brakes = false;
		apply_gas = false;
        
        GetCollider(0).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(1).brakeTorque = rigidbody.mass * 0.9f;
        GetCollider(2).brakeTorque = rigidbody.mass*0.9f;
        GetCollider(3).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;	
		
		
	}
	/// <summary>
	/// Setting isGameOver stops all of Update, including both touch loops.
	/// </summary>
	void SetGameOverWithCrash (bool val){
		isGameOver = val;

	}
   
    void OnCollisionEnter(Collision collision)
    {

    }
    
    void OnCollisionStay(Collision collision)
    {
    }

	
	/// <summary>
	/// Checks only the first touch. It returns false when there are no touches or when that touch
	/// is in any other phase. isTouchMoved and isTouchEnded follow the same rule.
	/// </summary>
	bool isTouchDown()
	{
		if(Input.touchCount>0)
		{
	     if(Input.GetTouch (0).phase == TouchPhase.Began)
		  {
				return true;
			}	
		}
		return false;
	}
	
	
	bool isTouchMoved()
	{
		if(Input.touchCount>0)
		{
	      if(Input.GetTouch (0).phase == TouchPhase.Moved)
		   {
				return true;
			}
		}	
		return false;
	}
	bool isTouchEnded()
	{
		if(Input.touchCount>0)
		{
	      if(Input.GetTouch (0).phase == TouchPhase.Ended)
		   {
				return true;
			}
		}	
		return false;
	}
	
	
	
}
