using UnityEngine;

/// <summary>
/// A coin on the road. Driving through it adds a coin to the run; while the magnet is on, a coin
/// close ahead of the car flies to it.
/// </summary>
public class Coin : MonoBehaviour
{
    public float magnetRange = 10f;
    public float magnetSpeed = 20f;

    void Update()
    {
        CarController car = CarController.getInstance;
        float ahead = transform.position.z - car.transform.position.z;
        if (car.isMagnetActivated && ahead >= 0 && ahead < magnetRange)
        {
            transform.position = Vector3.MoveTowards(transform.position, car.transform.position, magnetSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            CarController.getInstance.UpdatePlayerCoins();
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COINPICKUP);
            gameObject.SetActive(false);
        }
    }
}
