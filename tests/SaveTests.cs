/*
 * Checks that buying a car or an upgrade either takes the whole price and applies the change, or
 * does nothing. The last test restarts the game so that the save is read back from disk. Car 3 and
 * upgrade index 2 cost 500 each, car 1 costs 100.
 */
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
    [Fact]
    public void PurchaseOrUpgradeWithoutCoinsChangesNothing()
    {
        // 499 is one coin short of either price.
        SaveManager.AddCoins(499);

        Assert.False(SaveManager.PurchaseCar(3));
        Assert.False(SaveManager.UpgradeItem(Save.playerUpgrades[2]));

        Assert.Equal(499, Save.GetPlayerCoins());
        Assert.False(Save.allCars[3].isPurchased);
        Assert.Equal(1, Save.playerUpgrades[2].currentLevel);
    }

    [Fact]
    public void PaidPurchaseAndUpgradeDeductAndRaise()
    {
        SaveManager.AddCoins(1000);

        Assert.True(SaveManager.PurchaseCar(3));
        Assert.True(SaveManager.UpgradeItem(Save.playerUpgrades[2]));

        Assert.Equal(0, Save.GetPlayerCoins());
        Assert.True(Save.allCars[3].isPurchased);
        Assert.Equal(2, Save.playerUpgrades[2].currentLevel);
    }

    /// <summary>
    /// R12 of shared/JOBS.md; the save is read back from its file once the kept copy is gone.
    /// </summary>
    [Fact]
    public void R12_ProgressAndSettingsSurviveARestart()
    {
        SaveManager.AddCoins(1000);
        SaveManager.AddPlayerXP(100);
        SaveManager.AddPlayerXP(50);
        SaveManager.PurchaseCar(1);
        SaveManager.SelectCar(1);
        SaveManager.UpgradeItem(Save.playerUpgrades[2]);
        Do("press SettingsTab", "press SfxButton");
        PlayerPrefs.SetInt("bestscore", 321);
        // 1000 - 100 - 500 leaves 400 coins; 100 then 50 XP means level 2 with 50 XP; the sfx
        // choice is read back too.
        Restart();

        Assert.Equal((400, 2, 50), (Save.GetPlayerCoins(), Save.GetPlayerLevel(), Save.GetPlayerXP()));
        Assert.True(Save.allCars[1].isPurchased && Save.allCars[1].isSelected && !Save.allCars[0].isSelected);
        Assert.Equal(2, Save.playerUpgrades[2].currentLevel);
        Assert.Equal(("400", "2", "Best Score \n321"), (Text("CoinsText"), Text("LevelText"), Text("BestScoreText")));
        Do("press SettingsTab");
        Assert.Equal("sfx off", Image("SfxButton").sprite.name);
    }
}
