using UnityEngine;

/// <summary>
/// Holds no behaviour yet.
/// </summary>
public class GameManager : MonoBehaviour {

    // Start is called before the first frame update
    void Start () {        
    }

    // Update is called once per frame
    void Update () {
        
    }
}
