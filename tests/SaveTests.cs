using Xunit;

public class SaveTests : Play
{
    [Fact]
    public void PurchaseOrUpgradeWithoutCoinsChangesNothing()
    {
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
}
