using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The race road, laid like the title road: it keeps maxTilesCount tiles of the current stage
/// alive ahead of the player and removes passed ones. Every few tiles it brings a hidden pickable
/// group back onto the new tile.
/// </summary>
public class RoadManager : MonoBehaviour
{
    private static RoadManager _instance = null;

    public static RoadManager getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RoadManager>();
            }
            return _instance;
        }
    }

    public Tile[] spawnableTiles;
    public GameObject[] pickableGroups;
    public int maxTilesCount = 10;
    // The first tiles of a road are easy ones, so a run never starts on an obstacle.
    public int easyTilesAtStart = 6;
    float spawnZ;
    float safeZone;
    Transform playerTransform;
    List<Tile> activeTiles = new List<Tile>();
    STAGE currentStage = STAGE.STAGE1;
    int tilesToNextPowerup;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        // As on the title road, every tile is taken to be as long as the first one.
        safeZone = spawnableTiles[0].tileLength * 2;
        ResetLevel();
    }

    void Update()
    {
        if (playerTransform.position.z - safeZone > (spawnZ - maxTilesCount * spawnableTiles[0].tileLength))
        {
            SpawnTile(false);
            DeleteTile();
        }
    }

    /// <summary>
    /// After STAGE4 the road comes back to STAGE1. Tiles already laid stay as they are.
    /// </summary>
    public void IncrementStage()
    {
        currentStage = (STAGE)(((int)currentStage + 1) % 4);
    }

    public void ResetLevel()
    {
        currentStage = STAGE.STAGE1;
        ContinueLevel();
    }

    /// <summary>
    /// Lays the road afresh from the start, in the current stage.
    /// </summary>
    public void ContinueLevel()
    {
        while (activeTiles.Count > 0)
        {
            DeleteTile();
        }
        foreach (GameObject group in pickableGroups)
        {
            group.SetActive(false);
        }
        spawnZ = -3f;
        tilesToNextPowerup = Random.Range(Constants.PowerupMinSpawnInterval, Constants.PowerupMaxSpawnInterval);
        for (int i = 0; i < maxTilesCount; i++)
        {
            SpawnTile(i < easyTilesAtStart);
        }
    }

    void SpawnTile(bool easyOnly)
    {
        List<Tile> candidates = new List<Tile>();
        foreach (Tile tile in spawnableTiles)
        {
            if (tile.myStage == currentStage && (!easyOnly || tile.difficulty == DIFFICULTY.EASY))
            {
                candidates.Add(tile);
            }
        }
        Tile newTile = Instantiate(candidates[Random.Range(0, candidates.Count)]);
        newTile.transform.position = new Vector3(0, 0, spawnZ);
        newTile.transform.parent = transform;
        spawnZ += newTile.tileLength;
        activeTiles.Add(newTile);

        tilesToNextPowerup--;
        if (tilesToNextPowerup <= 0)
        {
            tilesToNextPowerup = Random.Range(Constants.PowerupMinSpawnInterval, Constants.PowerupMaxSpawnInterval);
            GameObject group = pickableGroups[Random.Range(0, pickableGroups.Length)];
            if (!group.activeSelf)
            {
                group.transform.position = new Vector3(0, 0, newTile.transform.position.z + newTile.tileLength / 2);
                group.SetActive(true);
            }
        }
    }

    void DeleteTile()
    {
        Destroy(activeTiles[0].gameObject);
        activeTiles.RemoveAt(0);
    }
}
