using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine, the save and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game the README's way, on a save folder of its own, and plays it through
/// the start's commands.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Console.SetOut(output);
        UnityEngine.Random.InitState(1);
        Input.touching = false;
        Input.acceleration = Vector3.zero;
        Restart();
    }

    public void Dispose()
    {
        Application.Quit();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// The game is closed and opened again on the same save.
    /// </summary>
    protected static void Restart()
    {
        Application.Quit();
        typeof(SaveManager).GetField("gameData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    /// <summary>
    /// The log since the last call: sounds, ads, addresses opened.
    /// </summary>
    protected string Log()
    {
        string log = output.ToString();
        output.GetStringBuilder().Clear();
        return log;
    }

    protected static T Find<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.gameObject.name == name);
    }

    protected static bool Shown(string name) => Find<Transform>(name) != null;
    protected static string Text(string name) => Find<Text>(name).text;
    protected static int Number(string name) => int.Parse(Text(name));
    protected static Image Image(string name) => Find<Image>(name);
    protected static GameData Save => SaveManager.getGameData();
    protected static CarController Car => CarController.getInstance;
    protected static Vector3 CarAt => Car.transform.position;

    /// <summary>
    /// Starts a race and steers into the left lane, where the road's obstacles don't stand.
    /// </summary>
    protected static void DriveInLeftLane()
    {
        Do("press PlayButton", "touch left", "wait 0.5", "release");
    }

    /// <summary>
    /// Lays a copy of the road's tile with that obstacle so that the obstacle stands just ahead of
    /// the car.
    /// </summary>
    protected static void PlaceAhead(OBSTACLE type)
    {
        Tile tile = UnityEngine.Object.Instantiate(RoadManager.getInstance.spawnableTiles.First(t => t.name == "STAGE1" + type + "Tile"));
        tile.transform.position = new Vector3(CarAt.x, 0, CarAt.z - 4);
    }

    protected static STAGE NewestTileStage => UnityEngine.Object.FindObjectsOfType<Tile>().OrderBy(t => t.transform.position.z).Last().myStage;

    /// <summary>
    /// Brings the road's hidden group of that power-up back just ahead of the car, and drives into it.
    /// </summary>
    protected static void PickUp(PICKABLE type)
    {
        GameObject group = RoadManager.getInstance.pickableGroups.First(g => g.name == type + "Pickup");
        group.transform.position = new Vector3(CarAt.x, 0, CarAt.z + 2);
        group.SetActive(true);
        Do("wait 0.4");
    }
}
