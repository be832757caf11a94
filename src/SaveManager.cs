using System.IO;
using System.Runtime.Serialization;
using UnityEngine;

/// <summary>
/// Keeps the player's GameData: read from the save file the first time it is asked for, and
/// written back whole after every change.
/// </summary>
public static class SaveManager
{
    private static GameData gameData = null;

    static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "gamedata.xml"); }
    }

    public static GameData getGameData()
    {
        if (gameData == null)
        {
            if (File.Exists(SavePath))
            {
                using (FileStream file = File.OpenRead(SavePath))
                {
                    gameData = (GameData)new DataContractSerializer(typeof(GameData)).ReadObject(file);
                }
            }
            else
            {
                gameData = new GameData();
                Save();
            }
        }
        return gameData;
    }

    static void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        using (FileStream file = File.Create(SavePath))
        {
            new DataContractSerializer(typeof(GameData)).WriteObject(file, gameData);
        }
    }

    public static Car GetSelectedCar()
    {
        foreach (Car car in getGameData().allCars)
        {
            if (car.isSelected)
            {
                return car;
            }
        }
        return null;
    }

    public static void AddCoins(int amount)
    {
        getGameData().AddPlayerCoins(amount);
        Save();
    }

    public static void DeductCoins(int amount)
    {
        AddCoins(-amount);
    }

    public static void SelectCar(int index)
    {
        Car[] cars = getGameData().allCars;
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].isSelected = (i == index);
        }
        Save();
    }

    /// <summary>
    /// False, and nothing changes, when the coins don't cover the car's cost.
    /// </summary>
    public static bool PurchaseCar(int index)
    {
        Car car = getGameData().allCars[index];
        if (gameData.GetPlayerCoins() < car.cost)
        {
            return false;
        }
        gameData.AddPlayerCoins(-car.cost);
        car.isPurchased = true;
        Save();
        return true;
    }

    public static bool AddPlayerXP(int amount)
    {
        bool isLevelUp = getGameData().AddPlayerXP(amount);
        Save();
        return isLevelUp;
    }

    /// <summary>
    /// False, and nothing changes, when the coins don't cover the next level's price.
    /// </summary>
    public static bool UpgradeItem(Upgrade upgrade)
    {
        int price = upgrade.GetCurrentUnlockPrice();
        if (getGameData().GetPlayerCoins() < price)
        {
            return false;
        }
        gameData.AddPlayerCoins(-price);
        upgrade.currentLevel++;
        Save();
        return true;
    }
}
