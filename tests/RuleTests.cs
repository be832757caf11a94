/*
 * Checks the progression and pricing rules directly on the save and car objects, with little
 * driving. XP and rewards are tested through GameData calls; power-up and continue rules set up a
 * race first and then set car or UI fields by hand, so the exact values under test don't depend on
 * the random road.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: GameData's progress, the car's power-ups and obstacles, the
/// continue prices and the game-over count-up.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void TheXpNeededGrowsWithTheLevelAndALevelUpStartsItAgain()
    {
        // Level 1 needs 100 XP; 99 is short, the next 1 levels up, resets XP to 0 and raises the
        // requirement to 200, which 199 doesn't reach.
        Assert.Equal(100, Save.GetRequiredXPForCurrentLevel());
        Assert.False(Save.AddPlayerXP(99));
        Assert.True(Save.AddPlayerXP(1));
        Assert.Equal((2, 0, 200), (Save.GetPlayerLevel(), Save.GetPlayerXP(), Save.GetRequiredXPForCurrentLevel()));
        Assert.False(Save.AddPlayerXP(199));
    }

    [Fact]
    public void RewardsAreListedForTheirLevelOnly()
    {
        Assert.Equal(new[] { ITEMTYPE.CAR, ITEMTYPE.DOUBLESCORE, ITEMTYPE.SHIELD }, Save.GetRewardsForLevel(2).Select(reward => reward.item.itemType));
        // Level 34 has no rewards, so the list is empty instead of failing.
        Assert.Empty(Save.GetRewardsForLevel(34));
    }

    [Fact]
    public void AnUpgradeIsLockedBelowItsUnlockLevelAndFullPastLevelNine()
    {
        Upgrade shield = Save.playerUpgrades[(int)UPGRADETYPE.SHIELD];
        Assert.Equal((true, 2), (shield.GetIsLocked(), shield.GetUnlocksAtLevel()));
        SaveManager.AddPlayerXP(100);
        Assert.False(shield.GetIsLocked());
        // Past level nine an upgrade reads as locked with -1 for its unlock level, and the
        // upgrades tab shows it as full, with the tenth pip fully opaque.
        shield.currentLevel = 10;
        Assert.Equal((true, -1), (shield.GetIsLocked(), shield.GetUnlocksAtLevel()));
        Do("press UpgradesTab");
        Assert.Equal(("Full", "upgrade locked", 1f), (Text("ShieldPriceText"), Image("ShieldUpgradeButton").sprite.name, Image("ShieldPip10").color.a));
    }

    [Fact]
    public void TheFuelLevelIsTheSelectedCars()
    {
        Assert.Equal(1, Save.GetPlayerCarFuelLevel());
        // Car index 4 has fuel level 5, so the fuel level follows the selected car.
        SaveManager.SelectCar(4);
        Assert.Equal(5, Save.GetPlayerCarFuelLevel());
    }

    [Fact]
    public void TheShieldIgnoresEveryObstacleButABlackHoleStillMovesTheStage()
    {
        DriveInLeftLane();
        PickUp(PICKABLE.SHIELD);
        foreach (OBSTACLE type in new[] { OBSTACLE.BARREL, OBSTACLE.VEHICLE, OBSTACLE.DUSTBIN, OBSTACLE.ROCK, OBSTACLE.Cone })
        {
            PlaceAhead(type);
            Do("wait 0.3");
        }
        // With the shield on, none of the five obstacles ends the run; a black hole still moves
        // the road to stage 2, with no crash sound.
        Assert.False(Car.isGameOver || Shown("BrokenMirror"));
        PlaceAhead(OBSTACLE.BLACKHOLE);
        Do("wait 3");
        Assert.Equal(STAGE.STAGE2, NewestTileStage);
        Assert.DoesNotContain("CARCRASH", Log());
    }

    [Fact]
    public void DoubleScoreAndDoubleCoinsCountTwice()
    {
        Do("press PlayButton", "wait 1");
        PickUp(PICKABLE.DOUBLECOINS);
        PickUp(PICKABLE.DOUBLESCORE);
        Log();
        int score = Number("ScoreText"), coins = Number("CoinsText"), units = (int)CarAt.z;
        Do("wait 2");
        // Coin pickups are counted from the log's COINPICKUP entries; with both power-ups on, each
        // pickup adds 2 coins and each unit driven adds 2 points.
        int pickups = Log().Split("COINPICKUP").Length - 1;
        Assert.True(pickups > 0);
        Assert.Equal(2 * pickups, Number("CoinsText") - coins);
        Assert.Equal(2 * ((int)CarAt.z - units), Number("ScoreText") - score);
    }

    [Fact]
    public void ContinuePricesClimbFromAHundredToFiveHundredThenByThousands()
    {
        Do("press PlayButton", "wait 0.1");
        int[] prices = { 100, 500, 1000, 2000 };
        for (int continues = 1; continues <= prices.Length; continues++)
        {
            Car.continueCounter = continues;
            // Showing the continue screen after setting the counter makes it print that counter's
            // price: 1 → 100, 2 → 500, 3 → 1000, 4 → 2000.
            Car.continueUI.SetActive(true);
            Assert.Equal(prices[continues - 1] + " Coins", Text("ContinuePriceText"));
            Car.continueUI.SetActive(false);
        }
    }

    [Fact]
    public void GameOverCountsUpToTheExactTotalsAndCommitsTheXpOnce()
    {
        SaveManager.AddPlayerXP(10);
        DriveInLeftLane();
        GameOverUIHandler gameOver = Car.gameOverUI;
        gameOver.CollectedCoins = 73;
        gameOver.gainedXpPoints = 57;
        gameOver.gameObject.SetActive(true);
        Do("wait 3");
        // With 10 XP in the save and 57 gained, the count-up shows the exact totals and stores 67;
        // three seconds later it is still 67, so the XP is added once.
        Assert.Equal(("Coins Collected : 73", "XP : 57", 67), (Text("CoinsCollectedText"), Text("XPGainedText"), Save.GetPlayerXP()));
        Do("wait 3");
        Assert.Equal(67, Save.GetPlayerXP());
    }
}
