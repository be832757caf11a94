using System.Collections.Generic;
using UnityEngine;

public class TitleRoadhandler : MonoBehaviour
{

	public Tile[] spawnableEasyTiles;
	public int maxTilesCount = 10;
	float spawnZ = -3f;  
	float safeZone;    
	Transform playerTransform;
	List<Tile> activeTiles;
	
	// Use this for initialization
	void Start()
	{
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;

		activeTiles = new List<Tile>();
		StartGame();

	}

	void StartGame()
	{
		// Every distance here uses the first prefab's tileLength, so all tiles are assumed to be
		// that long.
		safeZone = spawnableEasyTiles[0].tileLength * 2;
		//Before we start the Game, let's spawn a predefined number of tiles or"maxTilesCount"
		for (int i = 0; i < maxTilesCount; i++)
		{
            SpawnTile(0);
		}

	}
	
	// Update is called once per frame
	void Update()
	{
		//If the distance in Z covered by our Car is greater than the distance between the first spawned tile and the tiles spawned, we spawn a new one (at the end) and delete the spawned tile  
		if (playerTransform.position.z - safeZone > (spawnZ - maxTilesCount * spawnableEasyTiles[0].tileLength))
		{
			// The threshold is the start of the oldest tile. Example: spawnZ starts at -3, with
			// length 10 and 10 tiles spawnZ reaches 97 and the oldest starts at -3. A tile is
			// recycled once z - 20 > -3, that is z > 17. Adding one and deleting one keeps
			// maxTilesCount alive.
			SpawnTile(1);
			DeleteTile();
		}
	}

	void DeleteTile()
	{
		// Tiles are only appended, so index 0 is always the oldest one.
		Destroy(activeTiles[0].gameObject);
		activeTiles.RemoveAt(0);
	}

	void SpawnTile(int tileIndex = 0)
	{
		int maxIndex = spawnableEasyTiles.Length;
		int randomIndex = Random.Range(0, maxIndex);
		Tile newTile = Instantiate(spawnableEasyTiles[randomIndex]);

		//Next, we move the tile to the place it belongs, to a specific Z
		newTile.transform.position = new Vector3(0, 0, spawnZ);
		//Inside Unity's hierarchy, our Road GameObject is going to be the parent of all of our tiles, it is easier this way since the Unity's hierarchy is going to be as clean as it could be. 
		newTile.transform.parent = transform;
		//The tile is moved to its corresponding place and then spawnZ is updated to the place where the next tile should be.
		spawnZ += newTile.tileLength;
		//Finally, we add the new Tile into the "activeTiles", since it is an active Tile.
		activeTiles.Add(newTile);

	}


}
