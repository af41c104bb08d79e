/*
 * Drives a four-wheel car from on-screen pedals and a gear lever, hit by raycasts through the
 * camera named hcamera. Start finds the Gas, Break, Gearlevel and Gear_Base objects by name, sets
 * the center of mass and starts a looping idle sound; isGameStarted then shows those controls and
 * lets Update run. Each frame Update reads the mouse in the editor, or every touch elsewhere, into
 * the apply_gas and apply_brakes flags, which persist across frames. It turns them into power and
 * brake, writes steering, brake and motor torque to the WheelColliders, and spins the visible
 * tyres. Pause and SetGameOverWithCrash set flags that stop Update's work.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using DG.Tweening;
using UnityEngine.UI;

public class CarController : MonoBehaviour 
{
	public Transform[] frontwheels;
	public Transform[] rearwheels;
	/// <summary>
	/// Four wheel objects carrying WheelColliders, read through GetCollider: indices 0 and 1 take
	/// the steer angle, 2 and 3 are always driven, and 0 and 1 are also driven in four-wheel drive.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Turned about Y to match the steer angles of wheels 0 and 1, so it needs at least two
	/// entries.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Rolled by Update from the rpm of the collider with the same index, so it needs four entries.
	/// </summary>
	public Transform[] tyre;
	public Transform[] handle;
	private GameObject car;
	/// <summary>
	/// Start overwrites the inspector value with 65.
	/// </summary>
	public float enginePower = 30.0f;
	public Vector3 Center_of_Mass;
	/// <summary>
	/// Swapped in as the Rigidbody's center of mass only on frames where the brake is applied.
	/// </summary>
	public Vector3 Center_of_Mass_Break;
	public float power;
	public float brake;
	/// <summary>
	/// Read as the front steer angle when the steering preference is 0; this class itself only
	/// reads it.
	/// </summary>
	public float steer;
	public bool isForwardGear;
	public float maxSteer = 30.00f;
	public float divider=30;
	private int keypressed;
	public GameObject gas;
	public GameObject breakpad;
	public GameObject gear;
	public GameObject gear_base;
	Camera hcamera;
	private bool front;
	private bool back;
	private string gearstring="Forward";
	private bool apply_gas;
	private bool apply_brakes;
	private bool isPaused;
	private bool animat;
	CarController carscript;
	private Vector3 v3StartRot;
	private Vector2 v2Axis;
	private float fStartAngle;
	bool flag;
	private Vector2 lastMousePosition;
	public float totalRotation=0f;
	private bool reachedMaxRotation;
	bool isMouseUp;
	/// <summary>
	/// Application.platform stored as an int and compared against RuntimePlatform values to choose
	/// mouse or touch input.
	/// </summary>
	private int platform;
	/// <summary>
	/// Update sets this back to true once half a second has passed since timeToCollide.
	/// </summary>
	private bool isCollisionEnable=true;
	private string previousCollider=string.Empty;
	RaycastHit hitt;
	public int i;
	public GameObject lights;
	public GameObject light1;
	public GameObject light2;
	RaycastHit hit;
	RaycastHit hit2;
	Ray ray;
	bool isGameOver;
	WheelHit whit;
	public bool isFourWheelDrive;
	bool isGameStart;
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;
	public AudioClip crashsound;
	float timeToCollide;
	Texture2D handleTexture;
	public GameObject tank;
	/// <summary>
	/// True on a frame when some touch is over Gas; it raises the idle sound's pitch.
	/// </summary>
	private bool touchDown;

	// Use this for initialization
	void Start () 
	{
		timeToCollide=Time.timeSinceLevelLoad;
		isCollisionEnable = true; 


		GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
		isForwardGear=true;
		apply_gas=false;
		apply_brakes=false;
		platform=(int)Application.platform;
		carscript = (CarController) transform.GetComponent("CarController");
		flag=false;
		isGameStart=false;

		// GameObject.Find returns only active objects, so the pedals and gear must be active and
		// named exactly so when Start runs; isGameStarted later toggles these same objects.
		gas = GameObject.Find ("Gas");
		breakpad=GameObject.Find("Break");
		gear=GameObject.Find("Gearlevel");
		gear_base=GameObject.Find("Gear_Base");


		breakpad.transform.localScale=new Vector3(7.50f,7.5f,7f);
		gas.transform.localScale=new Vector3(4f,4f,4f);



		// Keeps the last camera named hcamera; every ray in Update is cast through it.
		for(int i=0;i<Camera.allCameras.Length;i++)
		{
			if(Camera.allCameras[i].name=="hcamera")
			{
				hcamera=Camera.allCameras[i];
			}
		}



		divider=18;
		enginePower=65;
		// Only a stored value of exactly 1 turns on four-wheel drive; an unset key reads as 0.
		isFourWheelDrive=(PlayerPrefs.GetInt("fourwheeldrive")==1)?true:false;
		sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle", typeof(AudioClip));
		handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
		// The idle AudioSource is created here rather than assigned, starts two seconds in and
		// loops; Update varies its pitch as the gas is pressed.
		carIdle_audio = this.transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.volume = 1.0f;
		carIdle_audio.loop = true;
		carIdle_audio.PlayDelayed(2f);  //sound of carIdle
	}
	/// <summary>
	/// Shows or hides the four controls and opens or closes the gate that lets Update drive; it
	/// uses the objects Start found, so it belongs after Start.
	/// </summary>
	public void isGameStarted(bool started)
	{
		isGameStart = started;
		gas.SetActive(started);
		breakpad.SetActive (started);
		gear.SetActive (started);
		gear_base.SetActive (started);
	}
	// Update is called once per frame
	void Update () 
	{
		// Nothing is read or applied while paused, after game over or before isGameStarted(true),
		// so the colliders keep their last torques.
		if(!isPaused && !isGameOver && isGameStart)
		{
			ray = hcamera.ScreenPointToRay (Input.mousePosition);
			if(Input.touchCount>0)
			{
				ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
			}
			// Restored each frame because the braking branch below swaps in Center_of_Mass_Break,
			// so the braking center lasts only while the brake is held.
			GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
			// Pedals return to their rest pose each frame; the pressed 65-degree pose is applied
			// further down only while their flag is set.
			gas.transform.localRotation=Quaternion.Euler(90f,180f,0f);
			breakpad.transform.localRotation=Quaternion.Euler(90f,180f,0f);	
			
			// power and brake are rebuilt from the flags each frame.
			power=0;
			brake=0;
			int touchCount=Input.touchCount;
			if(Input.touchCount==0)
			{
				// On Android or iPhone, lifting every finger releases both pedals.
				if (platform == (int)RuntimePlatform.Android||platform == (int)RuntimePlatform.IPhonePlayer) 
				{
					power = 0.0f;
					brake = 0;
					apply_brakes=false;			
					apply_gas=false;
				}
			}
			 touchDown=false;
			// Editor players use the mouse; every other platform takes the touch branch.
			if(platform==(int)RuntimePlatform.OSXEditor || platform==(int)RuntimePlatform.WindowsEditor)
			{
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
					// Gas is set on every frame the button is held over Gas, Break only on the
					// press frame; both stay set until a button release.
					if(Input.GetMouseButton(0)&& hit.collider.gameObject.name=="Gas")
					{
						apply_gas=true;
						apply_brakes=false;
					}
					if (Input.GetMouseButtonDown(0))
					{
						if(hit.collider.gameObject.name=="Break")
						{
							apply_brakes=true;
							apply_gas=false;
						}
						if(hit.collider.gameObject.name=="Gearlevel")
						{
							// The animation is chosen from the gear before the toggle: leaving
							// forward plays GearDownAnimation.
							if(isForwardGear)
							{
								hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
							}
							else
							{
								hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
							}
							isForwardGear=!isForwardGear;
						}
					}
					if (Input.GetMouseButtonUp(0))
					{
						if (Physics.Raycast(ray, out hit))
						{
							if((hit.collider.gameObject.name=="Gas" ||hit.collider.gameObject.name=="Break"))
							{
								power=0.0f;
								brake = 0;
								
								apply_brakes=false;			
								apply_gas=false;
							}
						}
					}
				}
				// A release off the pedals lets go of them too.
				if (Input.GetMouseButtonUp(0))
				{
					apply_brakes=false;
					apply_gas=false;
				}
				if(touchDown)
				{
					// Pitch climbs 0.01 per frame while at or below 1.4, so it tops out near 1.41,
					// and falls 0.02 per frame while above 1.
					if(carIdle_audio.pitch<=1.4f)
					{
						carIdle_audio.pitch+=0.01f;
					}
				}
				else if(!touchDown)
				{
					if(carIdle_audio.pitch>1f)
					{
						carIdle_audio.pitch-=0.02f;
					}
					else
					{
						if(carIdle_audio.pitch<0)
							carIdle_audio.pitch=0;
					}
				}
			}
			else
			{
				bool isGas=false;
				// First pass over all touches: Began on a pedal or the lever acts like a mouse
				// press, and a Break press also switches the brake lights on.
				for (int i=0;i<touchCount && !isGameOver;i++)
				{
					Touch t=Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(t.position);
					if (Physics.Raycast(ray, out hit))
					{
						if(t.phase==TouchPhase.Began)
						{
							if(hit.collider.gameObject.name=="Gas")
							{
								apply_gas=true;	
								apply_brakes=false;
							}
							if(hit.collider.gameObject.name=="Break")
							{
								apply_brakes=true;
								apply_gas=false;
								lights.SetActive(true);
							}
							if(hit.collider.gameObject.name=="Gearlevel")
							{
								if(isForwardGear)
								{
									hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
								}
								else
								{
									hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
								}
								isForwardGear=!isForwardGear;
							}
						}
						if(t.phase==TouchPhase.Ended)
						{
							// Ending a touch on either pedal clears both flags and turns the
							// lights off, so lifting one pedal releases the other as well.
							if((hit.collider.gameObject.name=="Gas" ||hit.collider.gameObject.name=="Break"))
							{
								lights.SetActive(false);
								
								power=0.0f;
								brake = 0;
								apply_brakes=false;
								apply_gas=false;
							}
						}
					}
				}
				
				 touchDown=false;
				// Second pass: any touch over Gas, in any phase, counts as holding the gas this
				// frame; the first such touch ends the search.
				for (int i=0;i<touchCount && !isGameOver;i++)
				{
					Touch t=Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(t.position);
					if (Physics.Raycast(ray, out hit))
					{
						if(hit.collider.gameObject.name=="Gas")
						{
							touchDown=true;
							break;
						}
					}
				}
				// While the idle sound plays, holding gas re-sets apply_gas on each frame the
				// pitch is still at or below 1.4; without a Gas touch, gas is cleared only while
				// the pitch is at least 1, which also lowers it by 0.02.
				if(carIdle_audio.isPlaying&&touchDown)
				{
					if(carIdle_audio.pitch<=1.4f)
					{
						carIdle_audio.pitch+=0.01f;
						apply_gas=true;	
						apply_brakes=false;
					}
				}
				else if(carIdle_audio.isPlaying && !touchDown)
				{
					if(carIdle_audio.pitch>=1f)
					{
						carIdle_audio.pitch-=0.02f;
						
						power=0.0f;
						brake = 0;
						apply_gas=false;
					}
				}
			}
			// Gas takes priority: brakes apply only when gas is off, and gas sets no brake, so the
			// two never act together.
			if(apply_gas)
			{
				gas.transform.localRotation = Quaternion.Euler(65f,180f,0);
				if(isForwardGear)
				{
					power=0.60f;
				}
				else
				{
					power=-0.60f;
				}
			}
			else if(apply_brakes )
			{
				breakpad.transform.localRotation=Quaternion.Euler(65f,180f,0f);
				GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
				// Braking torque scales with the car's mass: a 1500 kg Rigidbody gives 1500 × 0.09
				// = 135.
				brake = GetComponent<Rigidbody>().mass *0.09f;
			}
			// With gas held this gives ±0.6 × 65 = ±39 motor torque, the sign set by the gear.
			power*=enginePower*1;
			// Preference 0 uses the steer field; any other value steers by device tilt, so an
			// acceleration.x of 0.5 gives 10 degrees on both front wheels.
			if(PlayerPrefs.GetInt ("steering")==0)
			{
				GetCollider(0).steerAngle = steer;
				GetCollider(1).steerAngle = steer;
			}
			else
			{
				GetCollider(0).steerAngle = Input.acceleration.x * 20.0f;
				GetCollider(1).steerAngle = Input.acceleration.x * 20.0f;
			}
			// Braking zeroes motor torque on all four wheels, and driving zeroes brake torque on
			// all four.
			if(brake>0)
			{
				GetCollider(0).brakeTorque=brake;
				GetCollider(1).brakeTorque=brake;
				GetCollider(2).brakeTorque=brake;
				GetCollider(3).brakeTorque=brake;
				GetCollider(0).motorTorque=0;
				GetCollider(1).motorTorque=0;
				GetCollider(2).motorTorque=0;
				GetCollider(3).motorTorque=0;
			}
			else
			{
				GetCollider(0).brakeTorque=0;
				GetCollider(1).brakeTorque=0;
				GetCollider(2).brakeTorque=0;
				GetCollider(3).brakeTorque=0;
				GetCollider(2).motorTorque=power;
				GetCollider(3).motorTorque=power;
				// Wheels 2 and 3 always get power; 0 and 1 get it only with four-wheel drive.
				if(isFourWheelDrive)
				{
					GetCollider(0).motorTorque=power;
					GetCollider(1).motorTorque=power;
				}
			}
			
			frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle,0);
			frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle,0);
			
			
			// One rpm is 360 degrees per 60 seconds, or 6 degrees per second, so rpm × 6 ×
			// deltaTime is this frame's roll angle.
			tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
			
			
			
			if(Time.timeSinceLevelLoad-timeToCollide>0.5f && !isCollisionEnable)
			{
				isCollisionEnable=true;
			}
		}
	}
	
	public void stopAllSounds()
	{
		carIdle_audio.Stop();
	}
	
	WheelCollider GetCollider(int n)
	{
		// Looks the component up on every call; n must be 0 to 3 to fit wheels.
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	/// <summary>
	/// Clamps all wheels with mass × 0.9 brake torque, ten times the driving brake, and cuts the
	/// drive.
	/// </summary>
	void Pause(bool val)
	{
		// Calling it with false still clamps the wheels; once Update runs again it overwrites
		// these torques from the pedal flags.
		isPaused=val;
		power=0;
		brake = 0;
		apply_brakes=false;			
		apply_gas=false;
		GetCollider(0).brakeTorque=GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(1).brakeTorque=GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(2).brakeTorque=GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(3).brakeTorque=GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(0).motorTorque=0;
		GetCollider(1).motorTorque=0;
		GetCollider(2).motorTorque=0;
		GetCollider(3).motorTorque=0;
	}
	
	void SetGameOverWithCrash(bool val)
	{
		// true stops Update's input and torque updates, leaving the wheels with their last
		// torques.
		isGameOver=val;
	}
	bool isTouchDown()
	{
		// These three helpers look only at the first touch and report its phase on this frame.
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Began)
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
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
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
			if(Input.GetTouch(0).phase==TouchPhase.Ended)
			{
				return true;
			}
		}
		return false;
	}
	
}
