using UnityEngine;

/// <summary>
/// Keeps the camera distance units behind its target and height units above it.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 2f;
    public float height = 1f;

    void LateUpdate()
    {
        transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);
    }
}
