/*
 * Drives the title scene through Play's command host: the top bar, tabs, garage, upgrades,
 * settings, social buttons, rewards and the move to the race. Tests change the save or PlayerPrefs
 * first and call Restart when the title must read them back, as it does only at start. Results are
 * read from UI text, sprite names and image alpha, and from the log of sounds, ads and opened
 * addresses.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// T1 to T12 of shared/JOBS.md: the title scene.
/// </summary>
public class TitleJobTests : Play
{
    [Fact]
    public void T1_TopBarShowsTheSavedProgressThenAsksForTheInterstitial()
    {
        SaveManager.AddCoins(120);
        SaveManager.AddPlayerXP(25);
        PlayerPrefs.SetInt("bestscore", 77);
        Restart();
        // 25 of the 100 XP that level 1 needs fills the bar to 0.25.
        Assert.Equal(("120", "1", 0.25f, "Best Score \n77"), (Text("CoinsText"), Text("LevelText"), Image("XPBar").fillAmount, Text("BestScoreText")));
        // The interstitial is asked for after exactly 2 s: not at 1.9 s, but by 2.0 s.
        Do("wait 1.9");
        Assert.DoesNotContain("interstitial", Log());
        Do("wait 0.1");
        Assert.Contains("Ads: shows the Chartboost interstitial", Log());
    }

    [Fact]
    public void T2_EachTabShowsItsPanelAloneAndHighlightsOnlyItsButton()
    {
        string[] tabs = { "UpgradesTab", "CarsTab", "RaceTab", "SocialTab", "SettingsTab" };
        string[] panels = { "UpgradesPanel", "CarsPanel", "RacePanel", "SocialPanel", "SettingsPanel" };
        for (int i = 0; i < tabs.Length; i++)
        {
            Do("press " + tabs[i]);
            Assert.Contains("panels open: " + panels[i] + "\n", Host.Display());
            // The pressed tab's image alone has alpha 1; the others are dimmed.
            Assert.Equal(new[] { tabs[i] }, tabs.Where(tab => Image(tab).color.a == 1));
            Assert.Contains("Effects plays UITAP", Log());
        }
    }

    [Fact]
    public void T3_TheGarageWalksTheElevenCarsAndStopsAtBothEnds()
    {
        SaveManager.AddPlayerXP(100);
        Do("press CarsTab");
        Assert.Equal("Car 1", Text("CarNameText"));
        // Car 1's stat bars: top speed 0.4, acceleration 50/130, handling 0.6, fuel 50/300.
        Assert.Equal(new[] { 0.4f, 50 / 130f, 0.6f, 50 / 300f }, new[] { "TopSpeedBar", "AccelerationBar", "HandlingBar", "FuelCapacityBar" }.Select(bar => Image(bar).fillAmount));
        Assert.False(Shown("BuyButton") || Shown("LockedImage"));
        Do("press NextButton");
        Assert.Equal(("car 2", "100 Coins"), (Image("CarImage").sprite.name, Text("BuyButtonText")));
        Do("press NextButton");
        // At level 2, car 2 is for sale at 100 coins while car 3 is locked until level 3, with no
        // buy button.
        Assert.Equal(("car 3 locked", "Unlock At Level 3"), (Image("CarImage").sprite.name, Text("UnlockAtText")));
        Assert.False(Shown("BuyButton"));

        // Ten presses from car 3 would pass car 11, and twelve back would pass car 1; the garage
        // stops at each end and hides that end's button.
        for (int i = 0; i < 10; i++)
        {
            Do("press NextButton");
        }
        Assert.Equal("Car 11", Text("CarNameText"));
        Assert.False(Shown("NextButton"));
        for (int i = 0; i < 12; i++)
        {
            Do("press PreviousButton");
        }
        Assert.Equal("Car 1", Text("CarNameText"));
        Assert.False(Shown("PreviousButton"));
    }

    [Fact]
    public void T4_ACarIsBoughtWithEnoughCoinsThenSelectedForTheRace()
    {
        SaveManager.AddPlayerXP(100);
        SaveManager.AddCoins(99);
        Do("press CarsTab", "press NextButton", "press BuyButton");
        Assert.Contains("Effects plays NOCOINS", Log());
        Assert.Equal(("99", true), (Text("CoinsText"), Shown("NotEnoughCoinsPopup")));
        // The popup's z angle is mapped to -180..180; the test expects a tilt that is neither zero
        // nor beyond 20 degrees.
        float tilt = Mathf.Repeat(Find<RectTransform>("NotEnoughCoinsPopup").eulerAngles.z + 180, 360) - 180;
        Assert.True(tilt != 0 && tilt >= -20 && tilt < 20);
        Do("wait 1.4");
        // The popup lasts 1.5 s: still shown at 1.4 s, gone at 1.5 s.
        Assert.True(Shown("NotEnoughCoinsPopup"));
        Do("wait 0.1");
        Assert.False(Shown("NotEnoughCoinsPopup"));

        SaveManager.AddCoins(1);
        // With exactly 100 coins the buy takes them all; the button then reads Select, and a
        // second press selects the car and hides the button.
        Do("press BuyButton");
        Assert.Equal(("0", "Select"), (Text("CoinsText"), Text("BuyButtonText")));
        Do("press BuyButton");
        Assert.False(Shown("BuyButton"));
        Do("press RaceTab", "press PlayButton", "wait 5");
        Assert.True(Shown("CarModel2") && !Shown("CarModel1"));
        // Car 2 tops out at 11; its fuel bar follows the same units-driven formula as R1.
        Assert.Equal(11, Car.maxspeed);
        // The second car's fuel level gives a tank of 1060 units.
        Assert.Equal(1 - ((int)CarAt.z - 10) / 1060f, Image("FuelBar").fillAmount, 4);
    }

    [Fact]
    public void T5_AnUnlockedUpgradeIsBoughtWithEnoughCoinsAndLastsLongerInTheRace()
    {
        SaveManager.AddPlayerXP(100);
        SaveManager.AddCoins(600);
        Do("press UpgradesTab");
        // At level 2 the magnet is locked until level 6 and the shield costs 500.
        Assert.Equal(("Unlock At Level 6", "500", "upgrade unlocked"), (Text("MagnetPriceText"), Text("ShieldPriceText"), Image("ShieldUpgradeButton").sprite.name));
        Do("press MagnetUpgradeButton");
        // Pressing a locked upgrade charges nothing and plays no no-coins sound.
        Assert.Equal(600, Save.GetPlayerCoins());
        Assert.DoesNotContain("NOCOINS", Log());

        Do("press ShieldUpgradeButton");
        Assert.Contains("Effects plays ONUPGRADE", Log());
        // 600 - 500 leaves 100; the shield's next level unlocks at 4, and pip 2 is now opaque
        // while pip 3 is dimmed at 0.3.
        Assert.Equal(("100", "Unlock At Level 4", 1f, 0.3f), (Text("CoinsText"), Text("ShieldPriceText"), Image("ShieldPip2").color.a, Image("ShieldPip3").color.a));
        Do("press DoubleScoreUpgradeButton");
        Assert.True(Shown("NotEnoughCoinsPopup"));
        // Double score costs more than 100, so the popup opens and nothing changes.
        Assert.Equal((100, 1), (Save.GetPlayerCoins(), Save.playerUpgrades[3].currentLevel));

        Do("press RaceTab");
        DriveInLeftLane();
        PickUp(PICKABLE.SHIELD);
        // Shield level 2 lasts 6 s, a second more than level 1.
        Do("wait 5.5");
        Assert.True(Shown("ShieldOverlay"));
        Do("wait 0.5");
        // PickUp's 0.4 s plus 5.5 s is still inside 6 s; half a second more is past it.
        Assert.False(Shown("ShieldOverlay"));
    }

    [Fact]
    public void T5_AFullUpgradeLastsItsLongestInTheRace()
    {
        // Setting the level on the save directly skips the purchase and level gates.
        Save.playerUpgrades[(int)UPGRADETYPE.SHIELD].currentLevel = 10;
        DriveInLeftLane();
        PickUp(PICKABLE.SHIELD);
        // Level 10 lasts 15 s, the table's last entry.
        Do("wait 14.5");
        Assert.True(Shown("ShieldOverlay"));
    }

    [Fact]
    public void T6_SettingsAreKeptAcrossRestartsAndTiltSteersTheRace()
    {
        string[] buttons = { "TouchButton", "TiltButton", "SfxButton", "MusicButton" };
        Do("press SettingsTab", "press TiltButton", "press SfxButton", "press MusicButton");
        Assert.Contains("Music stops title music", Log());
        Restart();
        Do("press SettingsTab");
        Assert.Equal(new[] { "touch", "tilt selected", "sfx off", "music off" }, buttons.Select(button => Image(button).sprite.name));
        Do("press RaceTab", "press PlayButton", "tilt -0.05", "wait 0.5");
        // With sfx and music off nothing plays, and a -0.05 tilt alone moves the car left past
        // -0.5.
        Assert.DoesNotContain("plays", Log());
        Assert.True(CarAt.x < -0.5f);
    }

    [Fact]
    public void T7_SocialShowsTheLeaderboardAndIsOffOnTizen()
    {
        Do("press SocialTab", "press LeaderboardsButton");
        Assert.Contains("Leaderboards: shows YOUR_LEADERBOARD_ID", Log());
        Do("press AchievementsButton", "press MissionsButton", "press FreeLivesButton");
        // The other three social buttons only play the tap sound.
        Assert.Equal(string.Concat(Enumerable.Repeat("Effects plays UITAP\n", 3)), Log());

        // The platform is read when the game starts, so it is set before Restart and put back
        // before the assertion, since it stays set for later tests.
        Application.platform = RuntimePlatform.TizenPlayer;
        Restart();
        Do("press SocialTab");
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.DoesNotContain(new[] { "LeaderboardsButton", "AchievementsButton", "MissionsButton", "FreeLivesButton" }, button => Find<Button>(button).interactable);
    }

    [Fact]
    public void T8_TheRewardedVideoAddsTwentyCoinsOncePerWatch()
    {
        Do("press FreeCoinsButton");
        Assert.Contains("Effects plays CLAIMCOINS", Log());
        Assert.Equal(("20", 20), (Text("CoinsText"), Save.GetPlayerCoins()));
        // Each watch adds 20 coins, and the sum survives a restart: 20 then 40.
        Restart();
        Do("press FreeCoinsButton");
        Assert.Equal("40", Text("CoinsText"));
    }

    [Fact]
    public void T9_ThePrivacyPolicyOpensItsAddress()
    {
        Do("press PrivacyPolicyButton");
        Assert.Contains("Opens http://game-studio.example/privacy-policy.html", Log());
    }

    [Fact]
    public void T10_TheTitleCarDrivesOnARoadLaidAheadPastTraffic()
    {
        float car = Find<Transform>("TitleCar").position.z, traffic = Find<Transform>("TrafficCar").position.z;
        float oldest = Object.FindObjectsOfType<Tile>().Min(tile => tile.transform.position.z);
        Do("wait 10");
        // In 10 s the title car moves 50 units and the traffic car 30; the road still holds ten
        // tiles, the oldest one gone and one laid past the car.
        Assert.Equal(car + 50, Find<Transform>("TitleCar").position.z, 1);
        Assert.Equal(traffic + 30, Find<Transform>("TrafficCar").position.z, 1);
        Tile[] tiles = Object.FindObjectsOfType<Tile>();
        Assert.Equal(10, tiles.Length);
        Assert.True(tiles.Min(tile => tile.transform.position.z) > oldest && tiles.Max(tile => tile.transform.position.z) > car + 50);
    }

    [Fact]
    public void T11_TheRewardPanelOpensAndCloses()
    {
        Do("press RewardsButton");
        // The reward panel opens on top of the race panel, and its back button closes only it.
        Assert.Contains("panels open: RacePanel, RewardPanel\n", Host.Display());
        Do("press RewardBackButton");
        Assert.Contains("panels open: RacePanel\n", Host.Display());
    }

    [Fact]
    public void T12_PlayLoadsTheRaceWithItsMusicAndEngineSound()
    {
        Do("press PlayButton");
        Assert.Contains("Music plays race music\nEffects plays STARTENGINE\n", Log());
        // The player's race car replaces the title car.
        Assert.True(Shown("PlayerCar") && !Shown("TitleCar"));
    }
}
