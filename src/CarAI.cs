/*
 * Moves this object forward along its local z axis each frame while isMoving is true.
 */
using UnityEngine;

public class CarAI : MonoBehaviour {
	GameObject playerCar;
	public float speed = 1f;
	public bool isMoving;

	void Awake () {
	}

	void Start () {
	}

	void Update() {
		if(isMoving == true) {
			// Scaling by deltaTime makes speed units per second, independent of frame rate.
			transform.Translate(new Vector3 (0, 0, speed * Time.deltaTime));
		}
	}
}
