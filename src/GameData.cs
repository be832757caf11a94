/*
 * Holds one player's progress and the fixed game tables: XP and level, coins, five power-up
 * upgrades, the car list and the rewards given per player level. The constructor builds every
 * table in code, fills each preallocated Upgrade through InitializePlayerUpgrades, and computes
 * the first XP threshold from the starting level. AddPlayerXP compares the XP gathered so far
 * against a cached threshold and recomputes that threshold from GetRequiredXPForCurrentLevel after
 * each level-up. Upgrade reads the player level through SaveManager.getGameData() to decide
 * whether its next level is locked. The reward table, the unlockInfo arrays and the car table all
 * use matching player levels.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class GameData
{
   
	/// <summary>
	/// XP earned within the current level only; AddPlayerXP resets it to 0 on every level-up.
	/// </summary>
	private int playerXP = 0;
	/// <summary>
	/// Cached threshold for leaving the current level. It must be recomputed whenever playerLevel
	/// changes, as AddPlayerXP does, or level-ups are checked against an old target.
	/// </summary>
	private int requiredXPForLevelUp ;
	
	/// <summary>
	/// Starts at 1. The field initializer runs before the constructor body, so the threshold
	/// computed there is the one for level 1.
	/// </summary>
	private int playerLevel = 1;
	private int playerCoins = 0;
		
	/// <summary>
	/// Filled in the constructor in a fixed order: 0 MAGNET, 1 NITRUS, 2 SHIELD, 3 DOUBLESCORE, 4
	/// DOUBLECOINS.
	/// </summary>
	public Upgrade[] playerUpgrades;
	
	public Car[] allCars;
	
	/// <summary>
	/// Flat list of (player level, item type, item level) entries. Several entries can share a
	/// level, and GetRewardsForLevel collects them.
	/// </summary>
	public List<LevelUpReward>levelUpRewards;
	
	public GameData()
	{
		// Each slot gets an Upgrade before InitializePlayerUpgrades runs, because that method
		// fills an existing object rather than creating one.
		playerUpgrades = new Upgrade[5];
		playerUpgrades[0]= new Upgrade();
		playerUpgrades[1]= new Upgrade();
		playerUpgrades[2]= new Upgrade();
		playerUpgrades[3]= new Upgrade();
		playerUpgrades[4]= new Upgrade();
		

		requiredXPForLevelUp = GetRequiredXPForCurrentLevel ();
		
		InitializePlayerUpgrades(playerUpgrades[0],UPGRADETYPE.MAGNET);
		InitializePlayerUpgrades(playerUpgrades[1],UPGRADETYPE.NITRUS);
		InitializePlayerUpgrades(playerUpgrades[2],UPGRADETYPE.SHIELD);
		InitializePlayerUpgrades(playerUpgrades[3],UPGRADETYPE.DOUBLESCORE);
		InitializePlayerUpgrades(playerUpgrades[4],UPGRADETYPE.DOUBLECOINS);
		
		InitializeGameCars ();
		InitializeLevelUpRewards ();
	}
	
	void InitializeLevelUpRewards()
	{
		// Each call builds a new list, replacing any earlier one. CAR entries use the carIndex as
		// item level and the same player level as that car's unlockAtLevel, e.g. car 4 at level 5
		// in both tables. Each upgrade entry (type, k) sits at that upgrade's unlockInfo[k - 1],
		// e.g. MAGNET 2 at level 6, which is unlockInfo[1] for the magnet. FUEL entries have no
		// matching table here. Changing one table without the other makes them disagree.
		levelUpRewards = new List<LevelUpReward> ();
		levelUpRewards.Add (new LevelUpReward (2, ITEMTYPE.CAR, 2));
		levelUpRewards.Add (new LevelUpReward (2, ITEMTYPE.DOUBLESCORE, 2));
		levelUpRewards.Add (new LevelUpReward (2, ITEMTYPE.SHIELD, 2));
		levelUpRewards.Add (new LevelUpReward (3, ITEMTYPE.CAR, 3));
		levelUpRewards.Add (new LevelUpReward (3, ITEMTYPE.NITRUS, 2));
		levelUpRewards.Add (new LevelUpReward (4, ITEMTYPE.DOUBLECOINS, 2));
		levelUpRewards.Add (new LevelUpReward (4, ITEMTYPE.SHIELD, 3));
		levelUpRewards.Add (new LevelUpReward (5, ITEMTYPE.CAR, 4));
		levelUpRewards.Add (new LevelUpReward (5, ITEMTYPE.FUEL, 2));
		levelUpRewards.Add (new LevelUpReward (5, ITEMTYPE.NITRUS, 3));

		levelUpRewards.Add (new LevelUpReward (6, ITEMTYPE.MAGNET, 2));
		levelUpRewards.Add (new LevelUpReward (7, ITEMTYPE.FUEL, 3));
		levelUpRewards.Add (new LevelUpReward (7, ITEMTYPE.NITRUS, 4));
		levelUpRewards.Add (new LevelUpReward (8, ITEMTYPE.CAR, 5));
		levelUpRewards.Add (new LevelUpReward (8, ITEMTYPE.DOUBLECOINS, 3));
		
		levelUpRewards.Add (new LevelUpReward (8, ITEMTYPE.DOUBLESCORE, 3));
		levelUpRewards.Add (new LevelUpReward (9, ITEMTYPE.NITRUS, 5));
		levelUpRewards.Add (new LevelUpReward (10, ITEMTYPE.CAR, 6));
		levelUpRewards.Add (new LevelUpReward (10, ITEMTYPE.FUEL, 4));
		levelUpRewards.Add (new LevelUpReward (10, ITEMTYPE.MAGNET, 3));
		
		levelUpRewards.Add (new LevelUpReward (11, ITEMTYPE.NITRUS, 6));
		levelUpRewards.Add (new LevelUpReward (12, ITEMTYPE.FUEL, 5));
		levelUpRewards.Add (new LevelUpReward (12, ITEMTYPE.DOUBLECOINS, 4));
		levelUpRewards.Add (new LevelUpReward (12, ITEMTYPE.DOUBLESCORE, 4));
		levelUpRewards.Add (new LevelUpReward (13, ITEMTYPE.DOUBLECOINS, 5));
		
		levelUpRewards.Add (new LevelUpReward (14, ITEMTYPE.MAGNET, 4));
		levelUpRewards.Add (new LevelUpReward (15, ITEMTYPE.CAR, 7));
		levelUpRewards.Add (new LevelUpReward (15, ITEMTYPE.FUEL, 6));
		levelUpRewards.Add (new LevelUpReward (15, ITEMTYPE.NITRUS, 7));
		levelUpRewards.Add (new LevelUpReward (15, ITEMTYPE.DOUBLESCORE, 5));
		
		levelUpRewards.Add (new LevelUpReward (16, ITEMTYPE.DOUBLECOINS, 6));
		levelUpRewards.Add (new LevelUpReward (16, ITEMTYPE.SHIELD, 4));
		levelUpRewards.Add (new LevelUpReward (17, ITEMTYPE.DOUBLECOINS, 7));
		levelUpRewards.Add (new LevelUpReward (17, ITEMTYPE.DOUBLESCORE, 6));
		levelUpRewards.Add (new LevelUpReward (18, ITEMTYPE.FUEL, 7));
		
		levelUpRewards.Add (new LevelUpReward (18, ITEMTYPE.MAGNET, 5));
		levelUpRewards.Add (new LevelUpReward (19, ITEMTYPE.DOUBLECOINS, 8));
		levelUpRewards.Add (new LevelUpReward (19, ITEMTYPE.DOUBLESCORE, 7));
		levelUpRewards.Add (new LevelUpReward (20, ITEMTYPE.CAR, 8));
		levelUpRewards.Add (new LevelUpReward (20, ITEMTYPE.FUEL, 8));
		
		levelUpRewards.Add (new LevelUpReward (20, ITEMTYPE.MAGNET, 6));
		levelUpRewards.Add (new LevelUpReward (21, ITEMTYPE.NITRUS, 8));
		levelUpRewards.Add (new LevelUpReward (21, ITEMTYPE.DOUBLECOINS, 9));
		levelUpRewards.Add (new LevelUpReward (22, ITEMTYPE.DOUBLESCORE, 8));
		levelUpRewards.Add (new LevelUpReward (23, ITEMTYPE.FUEL, 9));
		
		levelUpRewards.Add (new LevelUpReward (24, ITEMTYPE.MAGNET, 7));
		levelUpRewards.Add (new LevelUpReward (24, ITEMTYPE.SHIELD, 5));
		levelUpRewards.Add (new LevelUpReward (25, ITEMTYPE.CAR, 9));
		levelUpRewards.Add (new LevelUpReward (25, ITEMTYPE.FUEL, 10));
		levelUpRewards.Add (new LevelUpReward (25, ITEMTYPE.NITRUS, 9));

		levelUpRewards.Add (new LevelUpReward (26, ITEMTYPE.DOUBLESCORE, 9));
		levelUpRewards.Add (new LevelUpReward (27, ITEMTYPE.DOUBLESCORE, 10));
		levelUpRewards.Add (new LevelUpReward (28, ITEMTYPE.FUEL, 11));
		levelUpRewards.Add (new LevelUpReward (28, ITEMTYPE.MAGNET, 8));
		levelUpRewards.Add (new LevelUpReward (29, ITEMTYPE.DOUBLECOINS, 10));
		
		levelUpRewards.Add (new LevelUpReward (30, ITEMTYPE.CAR, 10));
		levelUpRewards.Add (new LevelUpReward (30, ITEMTYPE.FUEL, 12));
		levelUpRewards.Add (new LevelUpReward (30, ITEMTYPE.SHIELD, 6));
		levelUpRewards.Add (new LevelUpReward (31, ITEMTYPE.SHIELD, 7));
		levelUpRewards.Add (new LevelUpReward (32, ITEMTYPE.MAGNET, 9));
		
		levelUpRewards.Add (new LevelUpReward (32, ITEMTYPE.SHIELD, 8));
		levelUpRewards.Add (new LevelUpReward (33, ITEMTYPE.FUEL, 13));
		levelUpRewards.Add (new LevelUpReward (33, ITEMTYPE.SHIELD, 9));
		levelUpRewards.Add (new LevelUpReward (35, ITEMTYPE.FUEL, 14));
		levelUpRewards.Add (new LevelUpReward (35, ITEMTYPE.NITRUS, 10));
		
		levelUpRewards.Add (new LevelUpReward (35, ITEMTYPE.SHIELD, 10));
		levelUpRewards.Add (new LevelUpReward (38, ITEMTYPE.FUEL, 15));
		levelUpRewards.Add (new LevelUpReward (40, ITEMTYPE.FUEL, 16));
		levelUpRewards.Add (new LevelUpReward (44, ITEMTYPE.FUEL, 17));
		levelUpRewards.Add (new LevelUpReward (47, ITEMTYPE.FUEL, 18));
		
		levelUpRewards.Add (new LevelUpReward (50, ITEMTYPE.FUEL, 19));
		levelUpRewards.Add (new LevelUpReward (50, ITEMTYPE.MAGNET, 10));
		levelUpRewards.Add (new LevelUpReward (50, ITEMTYPE.CAR, 11));
		levelUpRewards.Add (new LevelUpReward (55, ITEMTYPE.FUEL, 20));
		levelUpRewards.Add (new LevelUpReward (60, ITEMTYPE.FUEL, 21));
		
		levelUpRewards.Add (new LevelUpReward (65, ITEMTYPE.FUEL, 22));
		levelUpRewards.Add (new LevelUpReward (70, ITEMTYPE.FUEL, 23));
		levelUpRewards.Add (new LevelUpReward (75, ITEMTYPE.FUEL, 24));
		levelUpRewards.Add (new LevelUpReward (80, ITEMTYPE.FUEL, 25));
		levelUpRewards.Add (new LevelUpReward (85, ITEMTYPE.FUEL, 26));
		
		levelUpRewards.Add (new LevelUpReward (90, ITEMTYPE.FUEL, 27));
		levelUpRewards.Add (new LevelUpReward (95, ITEMTYPE.FUEL, 28));
		// The table ends at level 100; any higher level yields no rewards.
		levelUpRewards.Add (new LevelUpReward (100, ITEMTYPE.FUEL, 29));
	}
	
	/// <summary>
	/// Linear scan that returns a new list of the matching entries in table order, empty when the
	/// level has none. The entries are the same objects held in levelUpRewards, not copies. Level 2
	/// gives CAR 2, DOUBLESCORE 2 and SHIELD 2; level 34 gives an empty list.
	/// </summary>
	public List<LevelUpReward> GetRewardsForLevel(int level)
	{
		List<LevelUpReward> rewards = new List<LevelUpReward> ();
		
		foreach(LevelUpReward reward in levelUpRewards)
		{
		  if(reward.unlockAtLevel == level)
			{
				rewards.Add(reward);	
			}
		}
		
		return rewards;
	}
	
	/// <summary>
	/// Returns the fuelLevel of the first car whose isSelected is set, or 0 when none is selected.
	/// With the default table that is car 1, with fuel level 1.
	/// </summary>
	public int GetPlayerCarFuelLevel()
	{
		int fuelLevel = 0;
		foreach(Car car in allCars)
		{
			if(car.isSelected == true)
			{
				fuelLevel = car.fuelLevel;
				break;
			}
		}
		return fuelLevel;
	}
	
	void InitializeGameCars()
	{
		// Indexes 0 to 10 are filled below, so Constants.TotalCars must be at least 11; any
		// further slot stays null.
		allCars = new Car[Constants.TotalCars];
		
		// Arguments follow the constructor order: carIndex, topSpeed, acceleration, handling,
		// fuelCapacity, purchased, cost, selected, fuelLevel, unlockAtLevel. Only car 1 starts
		// purchased and selected, at cost 0.
		allCars [0]= new Car (1, 100, 50, 60, 50, true, 0, true,1,1);
		allCars [1]= new Car (2, 110, 50, 62, 100, false, 100, false,2,2);
		allCars [2]= new Car (3, 120, 60, 65, 120, false, 200, false,3,3);
		allCars [3]= new Car (4, 130, 100, 67, 150, false, 500, false,4,5);
		allCars [4]= new Car (5, 140, 80, 68, 170, false, 1000, false,5,8);
		allCars [5]= new Car (6, 150, 100, 60, 200, false, 5000, false,6,10);
		allCars [6]= new Car (7, 160, 90, 62, 250, false, 10000, false,7,15);
		allCars [7]= new Car (8, 170, 100, 65, 270, false, 50000, false,8,20);
		allCars [8]= new Car (9, 180, 70, 65, 290, false, 100000, false,9,25);
		allCars [9]= new Car (10, 200, 90, 58, 300, false, 200000, false,10,30);
		allCars [10]= new Car (11, 250, 130, 60, 300, false, 250000, false,10,50);
	}

	/// <summary>
	/// Uses the current playerLevel, so it gives the XP needed to leave that level. 2.71828f
	/// approximates e, so the value is InitialProgressionValue times e raised to playerLevel times
	/// ProgressionConstant. It is then floored to a multiple of 100: a raw 1234.7 becomes 12.347,
	/// floors to 12 and returns 1200. Raw values below 100 return 0.
	/// </summary>
	public int GetRequiredXPForCurrentLevel()
	{ 
		float x = Constants.InitialProgressionValue * Mathf.Pow(2.71828f,playerLevel*Constants.ProgressionConstant);
		return (int)(Mathf.Floor(x/100f)*100f);
	}
	
	public int GetPlayerXP()
	{
		return playerXP;
	}

	public int GetPlayerLevel()
	{
		return playerLevel;
	}

	//return true if you level up or false if you remained on the same level
	public bool AddPlayerXP(int xpvalue)
	{
		bool isLevelUp = false;
		playerXP += xpvalue;
		
		// One call gains at most one level, and the reset to 0 drops XP above the threshold. With
		// a 1200 threshold, 1000 XP followed by 500 XP moves up one level and leaves playerXP at
		// 0, not 300.
		if (playerXP >= requiredXPForLevelUp)
		{
			playerXP = 0;
			playerLevel++;
			isLevelUp = true;
			// Recomputed after playerLevel++ so the next check uses the new level's threshold.
			requiredXPForLevelUp = GetRequiredXPForCurrentLevel ();
		}
		return isLevelUp;
	}

	public int GetPlayerCoins()
	{
		return playerCoins;
	}
	
	//returns the new amount of coins
	public int AddPlayerCoins(int amount)
	{
		playerCoins += amount;
		return playerCoins;
	}

	/// <summary>
	/// All five types share the same price table, and all but the magnet the same durations.
	/// unlockInfo differs, listing the player level each upgrade level needs. Each array holds 10
	/// entries, entry i for upgrade level i + 1.
	/// </summary>
	void InitializePlayerUpgrades(Upgrade playerUpgrade , UPGRADETYPE type)
	{
		// There is no default case: a type outside these five leaves the Upgrade with its
		// constructor defaults, a MAGNET type and arrays of zeros.
		switch(type)
		{
			case UPGRADETYPE.MAGNET:
			playerUpgrade.upgradeType = (int)UPGRADETYPE.MAGNET;
			// Every case sets currentLevel to 1 and unlocks the upgrade. prices[k] is what
			// GetCurrentUnlockPrice returns at level k, so prices[0] is not read while levels
			// start at 1.
			playerUpgrade.currentLevel = 1;
			playerUpgrade.isLocked = false;
				
			playerUpgrade.prices = new int[10];
			playerUpgrade.prices[0] = 0;
			playerUpgrade.prices[1] = 500;
			playerUpgrade.prices[2] = 700;
			playerUpgrade.prices[3] = 1000;
			playerUpgrade.prices[4] = 1500;
			playerUpgrade.prices[5] = 2000;
			playerUpgrade.prices[6] = 3000;
			playerUpgrade.prices[7] = 5000;
			playerUpgrade.prices[8] = 8000;
			playerUpgrade.prices[9] = 10000;

			// Magnet thresholds: for example, upgrade level 2 needs player level 6, which is
			// unlockInfo[1].
			playerUpgrade.unlockInfo= new int[10];
			playerUpgrade.unlockInfo[0] = 1;
			playerUpgrade.unlockInfo[1] = 6;
			playerUpgrade.unlockInfo[2] = 10;
			playerUpgrade.unlockInfo[3] = 14;
			playerUpgrade.unlockInfo[4] = 18;
			playerUpgrade.unlockInfo[5] = 20;
			playerUpgrade.unlockInfo[6] = 24;
			playerUpgrade.unlockInfo[7] = 28;
			playerUpgrade.unlockInfo[8] = 32;
			playerUpgrade.unlockInfo[9] = 50;

			playerUpgrade.durations= new int[10];
			playerUpgrade.durations[0] = 3;
			playerUpgrade.durations[1] = 4;
			playerUpgrade.durations[2] = 5;
			playerUpgrade.durations[3] = 6;
			playerUpgrade.durations[4] = 7;
			playerUpgrade.durations[5] = 8;
			playerUpgrade.durations[6] = 9;
			playerUpgrade.durations[7] = 10;
			playerUpgrade.durations[8] = 12;
			playerUpgrade.durations[9] = 15;
				
			break;	
			
			case UPGRADETYPE.NITRUS:
			playerUpgrade.upgradeType = (int)UPGRADETYPE.NITRUS;
			playerUpgrade.currentLevel = 1;
			playerUpgrade.isLocked = false;
			
			playerUpgrade.prices = new int[10];
			playerUpgrade.prices[0] = 0;
			playerUpgrade.prices[1] = 500;
			playerUpgrade.prices[2] = 700;
			playerUpgrade.prices[3] = 1000;
			playerUpgrade.prices[4] = 1500;
			playerUpgrade.prices[5] = 2000;
			playerUpgrade.prices[6] = 3000;
			playerUpgrade.prices[7] = 5000;
			playerUpgrade.prices[8] = 8000;
			playerUpgrade.prices[9] = 10000;

			playerUpgrade.unlockInfo= new int[10];
			playerUpgrade.unlockInfo[0] = 1;
			playerUpgrade.unlockInfo[1] = 3;
			playerUpgrade.unlockInfo[2] = 5;
			playerUpgrade.unlockInfo[3] = 7;
			playerUpgrade.unlockInfo[4] = 9;
			playerUpgrade.unlockInfo[5] = 11;
			playerUpgrade.unlockInfo[6] = 15;
			playerUpgrade.unlockInfo[7] = 21;
			playerUpgrade.unlockInfo[8] = 25;
			playerUpgrade.unlockInfo[9] = 35;

			playerUpgrade.durations= new int[10];
			playerUpgrade.durations[0] = 5;
			playerUpgrade.durations[1] = 6;
			playerUpgrade.durations[2] = 7;
			playerUpgrade.durations[3] = 8;
			playerUpgrade.durations[4] = 9;
			playerUpgrade.durations[5] = 10;
			playerUpgrade.durations[6] = 11;
			playerUpgrade.durations[7] = 12;
			playerUpgrade.durations[8] = 13;
			playerUpgrade.durations[9] = 15;
				
			break;	
			
			case UPGRADETYPE.SHIELD:
			
			playerUpgrade.upgradeType = (int)UPGRADETYPE.SHIELD;
			playerUpgrade.currentLevel = 1;
			playerUpgrade.isLocked = false;
			
			playerUpgrade.prices = new int[10];
			playerUpgrade.prices[0] = 0;
			playerUpgrade.prices[1] = 500;
			playerUpgrade.prices[2] = 700;
			playerUpgrade.prices[3] = 1000;
			playerUpgrade.prices[4] = 1500;
			playerUpgrade.prices[5] = 2000;
			playerUpgrade.prices[6] = 3000;
			playerUpgrade.prices[7] = 5000;
			playerUpgrade.prices[8] = 8000;
			playerUpgrade.prices[9] = 10000;

			playerUpgrade.unlockInfo= new int[10];
			playerUpgrade.unlockInfo[0] = 1;
			playerUpgrade.unlockInfo[1] = 2;
			playerUpgrade.unlockInfo[2] = 4;
			playerUpgrade.unlockInfo[3] = 16;
			playerUpgrade.unlockInfo[4] = 24;
			playerUpgrade.unlockInfo[5] = 30;
			playerUpgrade.unlockInfo[6] = 31;
			playerUpgrade.unlockInfo[7] = 32;
			playerUpgrade.unlockInfo[8] = 33;
			playerUpgrade.unlockInfo[9] = 35;

			playerUpgrade.durations= new int[10];
			playerUpgrade.durations[0] = 5;
			playerUpgrade.durations[1] = 6;
			playerUpgrade.durations[2] = 7;
			playerUpgrade.durations[3] = 8;
			playerUpgrade.durations[4] = 9;
			playerUpgrade.durations[5] = 10;
			playerUpgrade.durations[6] = 11;
			playerUpgrade.durations[7] = 12;
			playerUpgrade.durations[8] = 13;
			playerUpgrade.durations[9] = 15;
				
			break;	
			
			case UPGRADETYPE.DOUBLESCORE:
				
			playerUpgrade.upgradeType = (int)UPGRADETYPE.DOUBLESCORE;
			playerUpgrade.currentLevel = 1;
			playerUpgrade.isLocked = false;
			
			playerUpgrade.prices = new int[10];
			playerUpgrade.prices[0] = 0;
			playerUpgrade.prices[1] = 500;
			playerUpgrade.prices[2] = 700;
			playerUpgrade.prices[3] = 1000;
			playerUpgrade.prices[4] = 1500;
			playerUpgrade.prices[5] = 2000;
			playerUpgrade.prices[6] = 3000;
			playerUpgrade.prices[7] = 5000;
			playerUpgrade.prices[8] = 8000;
			playerUpgrade.prices[9] = 10000;

			playerUpgrade.unlockInfo= new int[10];
			playerUpgrade.unlockInfo[0] = 1;
			playerUpgrade.unlockInfo[1] = 2;
			playerUpgrade.unlockInfo[2] = 8;
			playerUpgrade.unlockInfo[3] = 12;
			playerUpgrade.unlockInfo[4] = 15;
			playerUpgrade.unlockInfo[5] = 17;
			playerUpgrade.unlockInfo[6] = 19;
			playerUpgrade.unlockInfo[7] = 22;
			playerUpgrade.unlockInfo[8] = 26;
			playerUpgrade.unlockInfo[9] = 27;

			playerUpgrade.durations= new int[10];
			playerUpgrade.durations[0] = 5;
			playerUpgrade.durations[1] = 6;
			playerUpgrade.durations[2] = 7;
			playerUpgrade.durations[3] = 8;
			playerUpgrade.durations[4] = 9;
			playerUpgrade.durations[5] = 10;
			playerUpgrade.durations[6] = 11;
			playerUpgrade.durations[7] = 12;
			playerUpgrade.durations[8] = 13;
			playerUpgrade.durations[9] = 15;
				
			break;	
			
			
			case UPGRADETYPE.DOUBLECOINS:
			
			playerUpgrade.upgradeType = (int)UPGRADETYPE.DOUBLECOINS;
			playerUpgrade.currentLevel = 1;
			playerUpgrade.isLocked = false;
			
			playerUpgrade.prices = new int[10];
			playerUpgrade.prices[0] = 0;
			playerUpgrade.prices[1] = 500;
			playerUpgrade.prices[2] = 700;
			playerUpgrade.prices[3] = 1000;
			playerUpgrade.prices[4] = 1500;
			playerUpgrade.prices[5] = 2000;
			playerUpgrade.prices[6] = 3000;
			playerUpgrade.prices[7] = 5000;
			playerUpgrade.prices[8] = 8000;
			playerUpgrade.prices[9] = 10000;

			playerUpgrade.unlockInfo= new int[10];
			playerUpgrade.unlockInfo[0] = 1;
			playerUpgrade.unlockInfo[1] = 4;
			playerUpgrade.unlockInfo[2] = 8;
			playerUpgrade.unlockInfo[3] = 12;
			playerUpgrade.unlockInfo[4] = 13;
			playerUpgrade.unlockInfo[5] = 16;
			playerUpgrade.unlockInfo[6] = 17;
			playerUpgrade.unlockInfo[7] = 19;
			playerUpgrade.unlockInfo[8] = 21;
			playerUpgrade.unlockInfo[9] = 29;

			playerUpgrade.durations= new int[10];
			playerUpgrade.durations[0] = 5;
			playerUpgrade.durations[1] = 6;
			playerUpgrade.durations[2] = 7;
			playerUpgrade.durations[3] = 8;
			playerUpgrade.durations[4] = 9;
			playerUpgrade.durations[5] = 10;
			playerUpgrade.durations[6] = 11;
			playerUpgrade.durations[7] = 12;
			playerUpgrade.durations[8] = 13;
			playerUpgrade.durations[9] = 15;
				
			break;	
		}	
	}
}

[System.Serializable]
public class Upgrade
{
	/// <summary>
	/// Stored as the int value of UPGRADETYPE rather than as the enum.
	/// </summary>
	public int upgradeType;
	/// <summary>
	/// 1-based upgrade level from 1 to 10. The arrays are indexed with it directly for the next
	/// level, or with it minus one for the current level.
	/// </summary>
	public int currentLevel;
	public bool isLocked;
	public int[] prices;
	public int[] unlockInfo;
	public int[] durations;
	
	/// <summary>
	/// Defaults give a usable object with zeroed 10-entry arrays; InitializePlayerUpgrades replaces
	/// those arrays with filled ones.
	/// </summary>
	public Upgrade()
	{
		upgradeType = (int)UPGRADETYPE.MAGNET;
		currentLevel = 1;
		isLocked = false;
		prices = new int[10];
		unlockInfo = new int[10];
		durations = new int[10];
	}
	
	/// <summary>
	/// currentLevel counts from 1, so level 1 lasts durations[0] and the full level 10 durations[9].
	/// </summary>
	public int GetDuration()
	{
		return durations [currentLevel - 1];
	}

	/// <summary>
	/// Checks whether the next upgrade level can be bought: unlockInfo[currentLevel] is the player
	/// level needed for level currentLevel + 1. A magnet at level 1 with the player at level 5
	/// compares 5 with unlockInfo[1] = 6 and stays locked; at player level 6 it unlocks. From level
	/// 10 it is always locked. The player level comes from SaveManager.getGameData(), and the
	/// result is also written to isLocked.
	/// </summary>
	public bool GetIsLocked()
	{
		bool lockType = true;
		
		if (currentLevel <= 9)
		{
			if(SaveManager.getGameData().GetPlayerLevel()<unlockInfo[currentLevel])
			{
				lockType=true;
			}else{
				lockType=false;
			}
					
			}else{
			lockType = true;
		}
		isLocked = lockType;	
		return lockType;
	}
	
	/// <summary>
	/// Uses the same index rule as GetIsLocked; -1 marks an upgrade already at level 10 with
	/// nothing left to unlock.
	/// </summary>
	public int GetUnlocksAtLevel()
	{
		int unlocksAt;

		if (currentLevel <= 9)
		{
			unlocksAt = unlockInfo[currentLevel];
		}else{
			unlocksAt = -1;
		}
		return unlocksAt;
	}

	/// <summary>
	/// There is no bounds check here, so a maxed upgrade with currentLevel 10 throws.
	/// </summary>
	public int GetCurrentUnlockPrice()
	{
		// Price of moving to the next level: at currentLevel 1 this reads prices[1], which is 500
		// for every default upgrade.
		return prices[currentLevel];
	}
}

[System.Serializable]
public class Car
{
	/// <summary>
	/// In the default table carIndex is the array position plus one.
	/// </summary>
	public int carIndex;
	 //top speed in kmph
	 public int topSpeed;
	//acceleration is how fast the car can increase its speed
	 public int acceleration;
	//handling describes how well the car can turn and move
	 public int handling;
	//fuel capacity defines how far can the car go with one fuel tank
	 public int fuelCapacity;
	//is player car purchased or not
	 public bool isPurchased;
	//cost
	 public int cost;
	//is player car selected or not
	 public bool isSelected;
	/// fuel level
	public int fuelLevel;
	//which player level you need to reach to unlock this car
	public int unlockAtLevel;
	
	public Car(int carindex, int topspeed, int acc, int handle, int fuel, bool purchased, int ccost,bool selected,int fuellevel, int unlockatlevel)
	{
		//car initialization
		carIndex = carindex;
		topSpeed = topspeed;
		acceleration = acc;
		handling = handle;
		fuelCapacity = fuel;
		isPurchased = purchased;
		cost = ccost;
		isSelected = selected;
		fuelLevel = fuellevel;
		unlockAtLevel = unlockatlevel;
		
	}
}

[System.Serializable]
public class LevelUpReward
{
	public int unlockAtLevel;
	public UnlockableItem item;
	
	/// <summary>
	/// Wraps the type and level into an UnlockableItem. For CAR the item level is the carIndex; for
	/// the five upgrade types it is the upgrade level whose unlockInfo threshold equals unlockat.
	/// </summary>
	public LevelUpReward(int unlockat, ITEMTYPE itemtype , int itemlevel)
	{
		unlockAtLevel = unlockat;
		item = new UnlockableItem(itemlevel,itemtype);
	}
}

[System.Serializable]
public class UnlockableItem
{
	public int itemLevel;
	public ITEMTYPE itemType;
	
	public UnlockableItem(int level,ITEMTYPE type)
	{
		itemLevel = level;
		itemType = type;
	}
}
