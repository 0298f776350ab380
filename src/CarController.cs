/*
 * Drives a vehicle from on-screen pad objects that are picked by raycasts from hcamera: the mouse
 * is read in the Windows and OSX editors, and touches on every other platform. Each Update first
 * eases steer toward whichever turn flag is set. Then, unless the car is paused, the game is over,
 * it has not started, or TimeController reports time over or a global pause, input sets the
 * persistent flags apply_gas, apply_brakes, isForwardGear and the turn flags. Those flags become
 * power and brake, which are written to the WheelColliders returned by GetCollider, and the tyre
 * meshes spin from each collider's rpm. Pause overrides this with a hard brake until Update runs
 * again unpaused.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{	
	/// <summary>
	/// Ordered wheel objects whose WheelCollider GetCollider reads: entries 0 and 1 are steered, 2
	/// and 3 always get motor torque, and 4 and 5 are read only when isGameHasMoreTires is set.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Two transforms turned about local Y to show the steer angle of colliders 0 and 1.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Meshes spun about local X from the matching collider's rpm, so they must line up index for
	/// index with wheels.
	/// </summary>
	public Transform[] tyre;
	
	public float maxSteer = 30f;
	public float divider = 30f;
	private GameObject car;

	/// <summary>
	/// Applied in Start and again on every active frame, so the braking center set further down
	/// lasts only for frames that brake.
	/// </summary>
	public Vector3 Center_of_Mass;
	/// <summary>
	/// Becomes the rigidbody's center of mass only on frames where the brake flag drives the car.
	/// </summary>
	public Vector3 Center_of_Mass_Break;

	/// <summary>
	/// Multiplies the signed 0.6 throttle into motor torque; for example 500 gives 300 forward or
	/// -300 in reverse.
	/// </summary>
	public float enginePower;

	public float power;
	public float brake;
	/// <summary>
	/// Steer angle in degrees, ramped by Update within -15 to 15 and copied to the front colliders'
	/// steerAngle.
	/// </summary>
	public float steer;
	private string gearstring = "Forward";
	private float yamount;
	/// <summary>
	/// Chooses the sign of power: the forward pad sets it true, the reverse pad sets it false, and
	/// it stays until the other pad is pressed.
	/// </summary>
	public bool isForwardGear;
	private int keypressed;

	public GameObject ForwordPad, ReversePad, BreakPad, LeftTurnPad, RightTurnPad;
	private bool front, back;
	/// <summary>
	/// Gas and brake flags persist across frames; every pad that sets one of them clears the other,
	/// and releases clear both.
	/// </summary>
	private bool apply_gas;
	private bool apply_brakes;
	public Camera hcamera;

	private bool isPaused = false;
	
	private bool animat;
	/// <summary>
	/// Right and left ramp steer outward; isNoTurn eases it back to zero and clears itself once
	/// steer reaches 0.
	/// </summary>
	private bool isRightTurn, isLeftTurn, isNoTurn = true;
	/// <summary>
	/// Start sets it true, and Update sets it back to true half a second after timeToCollide if it
	/// is false.
	/// </summary>
	private bool isCollisionEnable = true;
	private bool EngineStart = true;
	
	
	public bool soundPlay = true;
	public bool soundStopFlag = true;

	string previousCollider = string.Empty;

	private CarController carscript;
	private Vector3 v3StartRot = new Vector3(0,0,0);            //The compass dial starting angle
	private Vector2 v2Axis = new Vector2(0,1);                  //Which axis to use for the dial
	private float fStartAngle = 0;	                            //The starting angle
	
	
	private bool flag = false;
	private Vector2 lastMousePosition;          //The last position of the pointer - can be mouse of touch
	public float totalRotation;
	private bool reachedMaxRotation = false;    //Is the max rotation of the dial reached

	private bool isMouseUp = false;
	
	
	/// <summary>
	/// Application.platform cached as an int and compared each frame to choose between the mouse
	/// path and the touch path, and whether to apply the no-touch reset.
	/// </summary>
	private int platform;
	private RaycastHit hitt;
	public int i = 0;
	private RaycastHit hit;
	private RaycastHit hit2;
	private Ray ray;

	private bool isGameOver;
	WheelHit whit;
	private bool isGameOverAdded;
	public bool isFourWheelDrive;


	public bool isGameStart = false;
	public AudioClip sound_carIdle;
	public AudioClip sound_raceUp;
	public AudioClip sound_raceDown;

	public AudioSource carIdle_audio;
	public AudioClip crashsound;
	private float timeToCollide;
	private Texture2D handleTexture;

	private RaycastHit hitinside;
	private bool StartTheCar;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton;
	public AudioClip hornSound;
	public float Brake;
	private bool iscollided;
	private bool status;
	private bool isGameFinished;
	public float forceStrength;
	
	void Start()
	{			
		// Opens Update's input gate immediately; isGameStarted can close it again.
		isGameStart = true;

		// Interpolation smooths the drawn position between physics steps, because the wheel
		// torques are written from Update.
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		
		// Reference time for the half-second check at the end of Update.
		timeToCollide = Time.timeSinceLevelLoad;
		
		isCollisionEnable = true;
		
		
		iscollided = false;

		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear = true;
		
		apply_gas = false;
		apply_brakes = false;
		
		platform = (int)Application.platform;
		
		
		flag = false;

		
		// Any stored value other than 1 means rear-wheel drive, including a missing key, which
		// reads as 0.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive")==1;
	}
	
	public void SoundStop()
	{
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
		
	}

	/// <summary>
	/// Lets other objects open or close Update's input gate without touching pause state.
	/// </summary>
	public void isGameStarted(bool temp)
	{
		isGameStart = temp;
		
	}

	public void Default()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The steering ramp runs before the gate, so steer keeps easing even while paused. It
		// moves 0.5 per frame, so going from 0 to a full 15 takes 30 frames.
		if (isRightTurn) {
						if (steer < 15f) {
								steer += 0.5f;		
						}
				}

		if (isLeftTurn) {
						if (steer > -15f) {
								steer -= 0.5f;
						}
				}

		// With no turn held, steer moves back by 1 per frame and is clamped at zero, so 15 reaches
		// 0 after 15 frames; then isNoTurn clears and this block idles.
		if (isNoTurn) {

						if (steer != 0) {
								if (steer >= 0) {
					  
										steer = Mathf.Max(steer - 1f, 0f);	
					  
								} else {
										steer = Mathf.Min(steer + 1f, 0f);
								}
						} else {
								isNoTurn = false;
						}
				}
		
		// Input and wheel forces update only inside this gate; outside it the colliders keep
		// whatever torques were last written.
		if (!isPaused && !isGameOver &&  isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused) {
			
			// Default ray from the mouse, replaced by the first touch when one exists; each input
			// path below still builds its own ray.
			ray = hcamera.ScreenPointToRay (Input.mousePosition);

			if (Input.touchCount > 0) {

				ray = hcamera.ScreenPointToRay (Input.GetTouch(0).position);

			}		
			
			// CENTR OF MASS
			rigidbody.centerOfMass = Center_of_Mass;
			
			
			
			// The pads snap back to their rest rotation every frame and are tilted again further
			// down only while gas or brake is active, which gives them a pressed look.
			ForwordPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
			ReversePad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
			BreakPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);


			// power and brake are rebuilt from the flags every frame and never carry over.
			power = 0;
			brake = 0;
			
			//main controls
			
			int i = 0; //strating index
			Touch touch;
			int count = Input.touchCount;
			// On phones, having no finger on screen releases every pad and recentres steering,
			// which also covers a touch that ended off its pad.
			if (count == 0) {
				if (platform == (int)RuntimePlatform.IPhonePlayer ||
				    platform == (int)RuntimePlatform.Android) {
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
					RightTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
					LeftTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
					isRightTurn = false;
					isLeftTurn = false;
					isNoTurn = true;
					Debug.Log ("In Android platform");
				}
			}
			
			
			touchDown = false;
			
			if (platform == (int)RuntimePlatform.WindowsEditor ||
					platform == (int)RuntimePlatform.OSXEditor){
				
				
				ray = hcamera.ScreenPointToRay (Input.mousePosition);
				
				// The mouse is the one pointer, so letting go anywhere releases every pad.
				if(Input.GetMouseButtonUp(0))
				{
					RightTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
					LeftTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
					isRightTurn = false;
					isLeftTurn = false;
					isNoTurn = true;
					apply_brakes = false;
					apply_gas = false;
				}

				if (Physics.Raycast (ray, out hit)) {
					// The forward pad drives only while the button is held over it; the horn plays
					// only while EngineStart is false.
					if(Input.GetMouseButton(0))
					{

						if(hit.collider.gameObject==hornButton)
						{
							if(!EngineStart)
								audio.PlayOneShot(hornSound);
						}
						
						
						
						if(hit.collider.gameObject == ForwordPad ){
							isForwardGear = true;
							apply_gas = true;
							apply_brakes = false;
							touchDown = true;
						}
					
						
					}
					
					
					// The brake, turn and reverse pads react only on the frame the button goes
					// down, and their flags then persist until release.
					if(Input.GetMouseButtonDown(0))
					{
						if(hit.collider.gameObject == BreakPad){
								apply_brakes = true;
								apply_gas = false;
						
								isNoTurn = true;
							Debug.Log("Hit BreakPad in Window Platform");
							}
						
						if (hit.collider.gameObject == RightTurnPad) {
							RightTurnPad.transform.localRotation = Quaternion.Euler (0f, 30f, 0f);
							isRightTurn = true;
							isNoTurn = false;
						}
						
						if (hit.collider.gameObject == LeftTurnPad) {
							LeftTurnPad.transform.localRotation = Quaternion.Euler (30f, 0f, 0f);
							isLeftTurn = true;
							isNoTurn = false;
						}
						
						if (hit.collider.gameObject == ReversePad) {
							isForwardGear = false;
							apply_gas = true;
							apply_brakes = false;
							touchDown = true;
							
						}
						
					}
					
					// Raycasts again and clears only the flags of the pad under the pointer; the
					// earlier release block has already cleared them all.
					if(Input.GetMouseButtonUp(0))
					{
						
						if (Physics.Raycast (ray, out hit)) {
								
								if (hit.collider.gameObject == RightTurnPad || hit.collider.gameObject == LeftTurnPad) {
									
									RightTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
									LeftTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
									isRightTurn = false;
									isLeftTurn = false;
									
									
									isNoTurn = true;
								}
								if (hit.collider.gameObject == ForwordPad || hit.collider.gameObject == ReversePad || hit.collider.gameObject == BreakPad ) {
									
									power = 0;
									brake =0;
									apply_brakes = false;
									apply_gas = false;
									
								}
								
						}
					}
				}
				
			}
			else
			{
				
				
				bool keyCheck = false;
				
				// The pad flags persist between frames and change only on Began or Ended touches
				// over a pad, or when no finger is down, so several fingers can hold different pads.
				for (; i < count &&!isGameOver; i++)//count of touches
				{
					touch = Input.GetTouch(i);
					
					ray = hcamera.ScreenPointToRay (touch.position);
					
					
					
					if (Physics.Raycast (ray, out hit)) {
						
						// A touch affects a pad only if it began over it; a finger that slides
						// onto a pad does not activate it.
						if(touch.phase == TouchPhase.Began)
						{
							
							if(hit.collider.gameObject == ForwordPad ){
								isForwardGear = true;
								apply_gas = true;
								apply_brakes = false;
								touchDown = true;
							}
							if(hit.collider.gameObject == BreakPad){
								apply_brakes = true;
								apply_gas = false;
								isNoTurn = true;
							}
							
							if (hit.collider.gameObject == RightTurnPad) {
								RightTurnPad.transform.localRotation = Quaternion.Euler (0f, 30f, 0f);
								isRightTurn = true;
								isNoTurn = false;
							}
							
							if (hit.collider.gameObject == LeftTurnPad) {
								LeftTurnPad.transform.localRotation = Quaternion.Euler (30f, 0f, 0f);
								isLeftTurn = true;
								isNoTurn = false;
							}
							
							if (hit.collider.gameObject == ReversePad) {
								isForwardGear = false;
								apply_gas = true;
								apply_brakes = false;
								touchDown = true;
								
							}
							

						}
						
						
						// Lifting a finger over a drive pad clears gas and brake, and over either
						// turn pad it recentres steering. A finger lifted elsewhere leaves the
						// flags as they are until the no-touch reset.
						if (touch.phase == TouchPhase.Ended) {
							
							
							if ( hit.collider.gameObject == ForwordPad || hit.collider.gameObject == ReversePad || hit.collider.gameObject == BreakPad ) {
								
								power = 0;
								brake =0;
								apply_brakes = false;
								apply_gas = false;
								touchDown = false;
								
								Debug.Log("TouchPhase Ended");
								
							}

							if (hit.collider.gameObject == RightTurnPad || hit.collider.gameObject == LeftTurnPad) {
								
								RightTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
								LeftTurnPad.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
								Debug.Log("Streeing in initial state");
								isRightTurn = false;
								isLeftTurn = false;
								
								
								isNoTurn = true;
							}
						}

						
					}

				}
				
				
				// Second pass: touchDown reports whether any current touch lies over the forward
				// or reverse pad, stopping at the first match.
				touchDown = false;
				i = 0;
				for (; i < count &&!isGameOver; i++)//count of touches
				{
					touch = Input.GetTouch(i);
					
					ray = hcamera.ScreenPointToRay (touch.position);
					
					
					if (Physics.Raycast (ray, out hit)) {
						
						if (hit.collider.gameObject == ForwordPad ){
							touchDown = true;
							break;
						}
						
						if (hit.collider.gameObject == ReversePad ){
							touchDown = true;
							break;
						}
						
					}
					
				}
				
			}
			
			/////////////////////////////////////
			
			if (apply_gas) {

				// Gas takes priority over brake; power here is ±0.6 before it is scaled by
				// enginePower.
				if(isForwardGear){
					ForwordPad.transform.localRotation = Quaternion.Euler (0f, 30f, 0f);
					
					//using buttons
					power = 0.6f ;
				}

				else
				{
					ReversePad.transform.localRotation = Quaternion.Euler (30f, 20f, 0f);
					power = -0.6f ;

				}
				

				
			} else if (apply_brakes) {

				// Braking tilts the pad, moves the center of mass, and sets the brake torque to
				// 0.3 × mass, so a mass of 1200 gives 360.
				BreakPad.transform.localRotation = Quaternion.Euler (30f, 0f, 0f);
				
				rigidbody.centerOfMass = Center_of_Mass_Break;
				
				
				brake = rigidbody.mass * 0.3f ;
				
			}

			
			// Example: with enginePower 500 in reverse, power is -0.6 × 500 = -300.
			power = power * enginePower;
			
			// Pad steering is written first; accelerometer mode below may overwrite it in the same
			// frame.
			GetCollider (0).steerAngle = steer;
			GetCollider (1).steerAngle = steer;
			
			// While braking, motor torque is zeroed on all wheels, so four-wheel drive does not
			// fight the brakes.
			if (brake > 0) {
				
				Debug.Log("Apply Break");
				
				GetCollider (0).brakeTorque = brake;
				GetCollider (1).brakeTorque = brake;
				GetCollider (2).brakeTorque = brake ;
				GetCollider (3).brakeTorque = brake ;
				
				GetCollider (0).motorTorque = 0 ;
				GetCollider (1).motorTorque = 0 ;
				GetCollider (2).motorTorque = 0 ;
				GetCollider (3).motorTorque = 0 ;
			} else {
				// Without braking, brake torque is cleared on all four wheels and the rear pair 2
				// and 3 is driven; the front pair gets the same torque only with four-wheel drive.
				GetCollider (0).brakeTorque = 0 ;
				GetCollider (1).brakeTorque = 0 ;
				GetCollider (2).brakeTorque = 0 ;
				GetCollider (3).brakeTorque = 0 ;
				
				GetCollider (2).motorTorque = power ;
				GetCollider (3).motorTorque = power ;

				if(isFourWheelDrive)
				{
					GetCollider (0).motorTorque =power ;
					GetCollider (1).motorTorque = power ;

				}

			}
			
			//accelerometer steering wheel
			
			if (PlayerPrefs.GetInt ("steering") == 0) {
				// Preference 0 keeps pad steering and turns the disks to match. Any other value
				// steers both front colliders and the disks from the accelerometer's x times 20,
				// so a reading of 0.5 gives 10 degrees.
				frdisks [0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
				frdisks [1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);

			} else {
				GetCollider (0).steerAngle = Input.acceleration.x * 20;
				GetCollider (1).steerAngle = Input.acceleration.x * 20;
				frdisks [0].localRotation = Quaternion.Euler (0, Input.acceleration.x * 20, 0);
				frdisks [1].localRotation = Quaternion.Euler (0, Input.acceleration.x * 20, 0);
			}

			// rpm × 6 is degrees per second (360° / 60 s); at 100 rpm and 60 frames per second the
			// mesh turns 10° per frame.
			tyre [0].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
			tyre [1].Rotate (GetCollider (1).rpm * 6 * Time.deltaTime, 0, 0);
			tyre [2].Rotate (GetCollider (2).rpm * 6 * Time.deltaTime, 0, 0);
			tyre [3].Rotate (GetCollider (3).rpm * 6 * Time.deltaTime, 0, 0);

					// Six-wheel vehicles also need entries 4 and 5 in both wheels and tyre.
					if(isGameHasMoreTires)
					{
					tyre [4].Rotate (GetCollider (4).rpm * 6 * Time.deltaTime, 0, 0);
						tyre [5].Rotate (GetCollider (5).rpm * 6 * Time.deltaTime, 0, 0);
					}

			if (Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable) {

				isCollisionEnable = true;
			}
		}//END PAUSED STATEMENT
	}

	public bool isGameHasMoreTires = false;
	
	/// <summary>
	/// Set by the input paths while a drive pad is held and reset at the start of each active
	/// frame.
	/// </summary>
	bool touchDown;

	
	/// <summary>
	/// Looks up the component on every call; wheels[n] must exist and carry a WheelCollider.
	/// </summary>
	WheelCollider GetCollider (int n)
	{
		return wheels [n].gameObject.GetComponent<WheelCollider> ();
	}


	/// <summary>
	/// Used both to pause (true) and to resume (false), and also copies the value into
	/// isGameFinished. Either way it clears throttle, holds wheels 0 to 3 with a brake torque of
	/// 0.9 × mass and zeroes their motor torque; after a resume, the next active Update replaces
	/// these torques.
	/// </summary>
	public void Pause (bool val)
	{
		
		isGameFinished = val;

		    isPaused = val;
		power = 0f;
		brake = 0f;
		
		apply_brakes = false;
		apply_gas = false;
		
		GetCollider (0).brakeTorque = rigidbody.mass * 0.9f ;
		GetCollider (1).brakeTorque = rigidbody.mass * 0.9f ;
		GetCollider (2).brakeTorque = rigidbody.mass * 0.9f ;
		GetCollider (3).brakeTorque = rigidbody.mass * 0.9f ;
		
		GetCollider (0).motorTorque = 0 ;
		GetCollider (1).motorTorque = 0 ;
		GetCollider (2).motorTorque = 0 ;
		GetCollider (3).motorTorque = 0 ;
	}
	
	/// <summary>
	/// Setting this true closes Update's input gate and stops the touch loops.
	/// </summary>
	private void SetGameOverWithCrash (bool val)
	{
		isGameOver = val;
	}
	



	void OnCollisionEnter (Collision collision)
	{
	}

	void OnCollisionStay (Collision collision)
	{
	}

	/// <summary>
	/// This helper and the two below look only at the first touch's phase, and all three return
	/// false when no touch exists.
	/// </summary>
	private bool isTouchDown()
	{
		if(Input.touchCount >0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
		}
		return false;
	}

	private bool isTouchMoved()
	{
		if(Input.touchCount >0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchEnded()
	{
		if(Input.touchCount >0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				return true;
			}
		}
		return false;
	}
	
}
