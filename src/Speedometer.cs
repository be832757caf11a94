/*
 * Turns a needle in proportion to speed, from angle InitialValue at zero to finalValue at the
 * selected car's top speed. Awake registers the singleton, Start computes the scale, and
 * UpdateSpeedometer sets the angle on each call.
 */
using UnityEngine;

public class Speedometer : MonoBehaviour 
{
	private float InitialValue = 71.79f; 
	private float finalValue = -170f;

	public RectTransform needleTransform;
	
	public float NoiseFactor ;
	
	private float targetSpeed ;
	private float currentSpeed ;
	private float maxSpeed ;
	private float totalAngle;
	private float unitRotation;
	private static Speedometer _instance = null;
	public static Speedometer getInstance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType<Speedometer>();
			}
			return _instance;
		}
	}

	void OnEnable () 
	{
	}

	void OnDisable()
	{

	}

	void Awake()
	{
		_instance = this;

		SaveManager.getGameData();
	}

	void InitializeSpeedometer()
	{
		totalAngle = finalValue - InitialValue ;
		maxSpeed =  SaveManager.GetSelectedCar().topSpeed; 
		// With topSpeed 100, totalAngle is -170 - 71.79 = -241.79. Each unit then turns -2.4179
		// degrees, so speed 50 sets the angle to about -49.1.
		unitRotation = totalAngle / maxSpeed;
		currentSpeed = 0;
		targetSpeed = 0;
		needleTransform.eulerAngles = new Vector3 (0, 0, ConvertSpeedToAngle (currentSpeed));
	}

	void Start () 
	{
		InitializeSpeedometer ();
	}
	void Update () 
	{
		
	}
	//the appropriate speed value sent from the carcontroller in km/h
	public void UpdateSpeedometer(float speed)
	{
		// The input is scaled by 10 and clamped to 0..maxSpeed, so an input of 5 shows 50 and
		// anything above top speed pins the needle at finalValue.
		targetSpeed = speed*10;
		targetSpeed = Mathf.Clamp(targetSpeed,0,maxSpeed);
		
		needleTransform.eulerAngles = new Vector3 (0, 0, ConvertSpeedToAngle (targetSpeed));
	}
	
	float ConvertSpeedToAngle(float speed)
	{
		return speed * unitRotation + InitialValue;
	}
}
