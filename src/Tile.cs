using UnityEngine;

/// <summary>
/// Road segment data read by other scripts: difficulty, length, stage and index.
/// </summary>
public class Tile : MonoBehaviour {
	public DIFFICULTY difficulty ;
	public float tileLength;
	public STAGE myStage;
	public int tileIndex;
	// Use this for initialization
	void Start () {
	
	}
}
