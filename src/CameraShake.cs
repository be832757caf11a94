using UnityEngine;

/// <summary>
/// Sits on the camera under its follow rig. While isShaking, it jolts the camera each frame by up
/// to shakeAmount off the rig's position.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static bool isShaking;
    public static float shakeAmount;

    void Update()
    {
        if (isShaking)
        {
            transform.localPosition = new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
        }
        else
        {
            transform.localPosition = Vector3.zero;
        }
    }
}
