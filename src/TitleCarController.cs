/*
 * Moves this object forward along world z at maxspeed units per second through its
 * CharacterController, and sets the camera shake amount every frame after Start turns shaking off.
 */
using UnityEngine;

public class TitleCarController : MonoBehaviour 
{
	private CharacterController myController;

	public Transform mainCamera;
	public float normalShakeAmount = 0.002f;
	public float sideCollisionShakeAmount = 0.005f;


	void Start () 
	{
		myController = GetComponent<CharacterController>();
		CameraShake.isShaking = false;
	}
	
	public float maxspeed=1;
	public float shakeSpeedThreashHold = 6.0f;

	void Update()
	{

		Vector3 MoveVector = Vector3.zero;
		
		MoveVector.z = Time.deltaTime * maxspeed;
		
		myController.Move(MoveVector);

		CameraShake.shakeAmount = sideCollisionShakeAmount;
		
	}
}
