/*
 * Drives the race scene through Play's command host and checks scoring, fuel, steering, road
 * tiles, power-ups, nitrous, crashes, continues, game over and levelling against the save and the
 * UI text. Every test first presses PlayButton, directly or through DriveInLeftLane, because the
 * car, road and race UI exist only after it. The race starts with the car at z = 10, so
 * (int)CarAt.z - 10 is the distance driven. Crashes are forced with PlaceAhead and power-ups with
 * PickUp instead of waiting for the random road.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// R1 to R11 of shared/JOBS.md: the race scene.
/// </summary>
public class RaceJobTests : Play
{
    [Fact]
    public void R1_TheCarSpeedsUpScoresBurnsFuelAndIsFollowedAndSteered()
    {
        // 100 XP is the whole level-1 requirement, so the race starts at level 2.
        SaveManager.AddPlayerXP(100);
        Do("press PlayButton", "wait 4");
        // Score is two points per unit driven: a car at z = 60.7 gives units = 50 and a score of
        // 100, which must also be the best score and the value posted to leaderboards.
        int units = (int)CarAt.z - 10;
        Assert.Equal(units * 2, Number("ScoreText"));
        Assert.Equal(units * 2, PlayerPrefs.GetInt("bestscore"));
        Assert.Contains("Leaderboards: posts " + units * 2 + " ", Log());
        // The first car's tank is 1030 units and burns one per unit driven, so 50 units leaves 1 -
        // 50/1030 ≈ 0.9515.
        Assert.Equal(1 - units / 1030f, Image("FuelBar").fillAmount, 4);
        // At the top speed of 100 km/h the needle stands at the dial's end, -170 degrees.
        Assert.InRange(Find<Transform>("SpeedometerNeedle").eulerAngles.z, 190, 192);
        Assert.Equal(CarAt.z - 1.83f, Find<Transform>("CameraRig").position.z, 2);
        Assert.True(CameraShake.isShaking);

        // Holding left for 2 s settles the car at x = -1.5; the following second's 7 to 9 units is
        // the cruising speed that R5 measures nitrous against.
        Do("touch left", "wait 2");
        Assert.Equal(-1.5f, CarAt.x, 2);
        float z = CarAt.z;
        Do("wait 1");
        Assert.InRange(CarAt.z - z, 7, 9);
    }

    [Fact]
    public void R2_TheRoadKeepsTilesAheadAndBringsPowerUpsOntoIt()
    {
        DriveInLeftLane();
        // Right after the start ten tiles are live, and the six nearest the car are all easy.
        Tile[] tiles = Object.FindObjectsOfType<Tile>().OrderBy(t => t.transform.position.z).ToArray();
        Assert.Equal(10, tiles.Length);
        Assert.All(tiles.Take(6), tile => Assert.Equal(DIFFICULTY.EASY, tile.difficulty));
        bool powerUpAhead = false;
        // Power-ups appear at random, so the test polls once a second for 30 s for any active
        // group still ahead of the car.
        for (int second = 0; second < 30; second++)
        {
            Do("wait 1");
            powerUpAhead |= RoadManager.getInstance.pickableGroups.Any(group => group.activeSelf && group.transform.position.z > CarAt.z);
        }
        Assert.True(powerUpAhead);
        float[] starts = Object.FindObjectsOfType<Tile>().Select(t => t.transform.position.z).ToArray();
        Assert.Equal(10, starts.Length);
        // After 30 s the road still holds ten tiles, none more than 30 units behind the car and at
        // least one more than 50 ahead, so tiles are moved forward, not added.
        Assert.True(starts.Min() > CarAt.z - 30 && starts.Max() > CarAt.z + 50);
    }

    [Fact]
    public void R3_CoinsCountWhenDrivenThroughAndTheMagnetPullsThem()
    {
        Do("press PlayButton", "wait 2");
        Assert.Contains("Effects plays COINPICKUP", Log());
        // The left lane has no coins here, so the count must hold still for a second; any later
        // rise is then the magnet's doing.
        Do("touch left", "wait 0.5", "release", "wait 1");
        int coins = Number("CoinsText");
        Assert.True(coins > 0);
        Do("wait 1");
        Assert.Equal(coins, Number("CoinsText"));
        PickUp(PICKABLE.MAGNET);
        Do("wait 1");
        Assert.True(Number("CoinsText") > coins);
    }

    [Fact]
    public void R4_PowerUpsSwitchOnWithTheirSlotAndOffAfterTheirDuration()
    {
        DriveInLeftLane();
        Do("wait 2");
        PickUp(PICKABLE.FUEL);
        // PickUp waits 0.4 s, so a little fuel burns after the refill, hence the 0.995 bound.
        Assert.InRange(Image("FuelBar").fillAmount, 0.995f, 1);
        PickUp(PICKABLE.DOUBLESCORE);
        PickUp(PICKABLE.SHIELD);
        Assert.Equal(new[] { "double score", "shield" }, new[] { "PowerupSlot1", "PowerupSlot2" }.Select(slot => Image(slot).sprite.name));
        Assert.True(Shown("ShieldOverlay") && Car.isDoubleScoreActivated);
        // Both last 5 s at upgrade level 1.
        Do("wait 6");
        // 6 s is past the 5 s duration, so both slots, the overlay and the flag are cleared.
        Assert.False(Shown("PowerupSlot1") || Shown("PowerupSlot2") || Shown("ShieldOverlay") || Car.isDoubleScoreActivated);
    }

    [Fact]
    public void R5_NitrousDoublesTheSpeedCapAndPullsTheCameraBack()
    {
        DriveInLeftLane();
        Do("wait 2", "press NitrusButton");
        Assert.Contains("button NitrusButton is off", Host.Display());
        float z = CarAt.z;
        // Cruising covers about 24 units in 3 s; more than 40 shows the doubled cap.
        Do("wait 3");
        Assert.True(CarAt.z - z > 40);
        Assert.Equal(2.3f, Car.cameraFollow.distance, 2);
        // Nitrous lasts 5 s at upgrade level 1.
        Do("wait 3");
        Assert.DoesNotContain("NitrusButton is off", Host.Display());
        Assert.False(Car.isNitrusActivated);
    }

    [Fact]
    public void R6_AnObstacleEndsTheRunAndOpensTheContinueScreen()
    {
        Do("press PlayButton", "wait 2");
        PlaceAhead(OBSTACLE.VEHICLE);
        Do("wait 0.2");
        // A crash shows the broken mirror, sets isGameOver and a shake amount of 0.1; 1.5 s later
        // the run's coins are in the save and the continue screen has replaced the mirror.
        Assert.True(Shown("BrokenMirror") && Car.isGameOver);
        Assert.Contains("Effects plays CARCRASH", Log());
        Assert.Equal(0.1f, CameraShake.shakeAmount);
        int coins = Number("CoinsText");
        Do("wait 1.5");
        Assert.Equal(coins, Save.GetPlayerCoins());
        Assert.True(Shown("ContinueScreen") && !Shown("BrokenMirror"));
    }

    [Fact]
    public void R6_ACrashBeforeTheCarIsUpToSpeedEndsTheRunToo()
    {
        // The barrel is placed while the car is still accelerating from the start.
        Do("press PlayButton");
        PlaceAhead(OBSTACLE.BARREL);
        Do("wait 2");
        Assert.True(Shown("ContinueScreen"));
    }

    [Fact]
    public void R7_AnEmptyTankSlowsTheCarToAStopAndEndsTheRun()
    {
        DriveInLeftLane();
        for (int second = 0; second < 120 && !Shown("ContinueScreen"); second++)
        {
            Do("wait 1");
        }
        Assert.True(Shown("ContinueScreen") && Image("FuelBar").fillAmount <= 0);
        // Once the tank is empty the car has stopped: its z holds over another second.
        float z = CarAt.z;
        Do("wait 1");
        Assert.Equal(z, CarAt.z);
    }

    [Fact]
    public void R8_ABlackHoleMovesTheRoadToTheNextStage()
    {
        DriveInLeftLane();
        PlaceAhead(OBSTACLE.BLACKHOLE);
        Do("wait 0.2");
        Assert.Contains("Effects plays TIMETRAVEL", Log());
        Do("wait 3");
        Assert.Equal(STAGE.STAGE2, NewestTileStage);
    }

    [Fact]
    public void R9_ContinuingWithCoinsPutsTheCarBackAtTheStartWithItsScore()
    {
        // 150 coins pay one 100-coin continue and leave 50, short of the second price of 500.
        SaveManager.AddCoins(150);
        Do("press PlayButton", "wait 2");
        PlaceAhead(OBSTACLE.ROCK);
        Do("wait 1.5");
        int score = Number("ScoreText"), coins = Save.GetPlayerCoins();
        Assert.Equal("100 Coins", Text("ContinuePriceText"));
        Do("press ContinueWithCoinsButton");
        Assert.Equal((coins - 100, false, score), (Save.GetPlayerCoins(), Shown("ContinueScreen"), Number("ScoreText")));
        Assert.Equal(10, CarAt.z, 1);

        Do("wait 2");
        Assert.True(Number("ScoreText") > score);
        PlaceAhead(OBSTACLE.ROCK);
        Do("wait 1.5");
        // After the second crash the price is 500; with 50 coins the button is disabled and
        // pressing it keeps the continue screen open.
        Assert.Equal("500 Coins", Text("ContinuePriceText"));
        Assert.Contains("button ContinueWithCoinsButton is off", Host.Display());
        Do("press ContinueWithCoinsButton");
        Assert.True(Shown("ContinueScreen"));
    }

    [Fact]
    public void R10_GameOverCountsUpSavesTheXpThenOffersReplayAndHome()
    {
        Do("press PlayButton", "wait 3");
        PlaceAhead(OBSTACLE.BARREL);
        Do("wait 6");
        Assert.True(Shown("GameOverScreen"));
        // The game-over screen keeps replay and home disabled until its 2 s count-up finishes; the
        // XP then equals units driven, since the save started at 0.
        Assert.Contains("button ReplayButton is off\nbutton HomeButton is off", Host.Display());
        Do("wait 2");
        int xp = (int)CarAt.z - 10;
        Assert.Equal(("XP : " + xp, "Coins Collected : " + Save.GetPlayerCoins()), (Text("XPGainedText"), Text("CoinsCollectedText")));
        Assert.Equal(xp, Save.GetPlayerXP());
        Assert.DoesNotContain("is off", Host.Display());
        Assert.Contains("Ads: shows the AdMob interstitial", Log());

        Do("press ReplayButton", "wait 0.4");
        Assert.Equal((false, "0"), (Shown("GameOverScreen"), Text("ScoreText")));
        Do("wait 3");
        PlaceAhead(OBSTACLE.Cone);
        Do("wait 8", "press HomeButton", "wait 0.4");
        Assert.True(Shown("TitleCar"));
        Assert.Contains("Music plays title music", Log());
        // Going home must leave one AudioManager, not a second copy from the scene change.
        Assert.Single(Object.FindObjectsOfType<AudioManager>());
    }

    [Fact]
    public void R11_ALevelUpAddsCoinsAndListsTheLevelsUnlocks()
    {
        // 95 XP plus at least 5 units driven passes the 100 needed at level 1, so the run ends
        // with a level-up to 2.
        SaveManager.AddPlayerXP(95);
        Do("press PlayButton", "wait 3");
        PlaceAhead(OBSTACLE.DUSTBIN);
        Do("wait 8");
        Assert.True(Shown("LevelUpPanel"));
        Assert.Equal(2, Save.GetPlayerLevel());
        Do("wait 2");
        Assert.Equal("+100 Coins\n Car2 Unlocked\n DOUBLESCORE Level2 Unlocked\n SHIELD Level2 Unlocked", Text("RewardsText"));
        int collected = int.Parse(Text("CoinsCollectedText").Split(':')[1]);
        // The level's 100-coin reward lands on top of the run's collected coins.
        Assert.Equal(collected + 100, Save.GetPlayerCoins());
        Do("press DoneButton", "wait 0.4");
        Assert.False(Shown("LevelUpPanel"));
    }
}
