/*
 * Plays the README's whole session once, checking the display text and log as the game moves from
 * the title screen to the game-over count-up.
 */
using Xunit;

public class SessionTests : Play
{
    /// <summary>
    /// The README's session: title, garage, play, steer, crash, continue screen, game over.
    /// </summary>
    [Fact]
    public void TitlePlayCrashContinueAndGameOver()
    {
        Assert.Contains("text CoinsText: 0\ntext LevelText: 1\n", Host.Display());
        Do("press CarsTab");
        Assert.Contains("panels open: CarsPanel\n", Host.Display());
        Do("press RaceTab", "press PlayButton", "wait 5");
        int score = Number("ScoreText");
        Assert.True(score > 0 && Image("FuelBar").fillAmount < 1);
        float x = CarAt.x;
        Do("touch left", "wait 0.2", "release", "wait 0.5");
        Assert.True(CarAt.x < x && Number("ScoreText") > score);

        // No lane change steers away from obstacles here, so the test polls up to 60 s for a
        // crash; the continue screen then gives way to game over after 4.5 s.
        for (int second = 0; second < 60 && !Shown("ContinueScreen"); second++)
        {
            Do("wait 1");
        }
        Assert.Contains("panels open: ContinueScreen\n", Host.Display());
        Assert.Contains("Effects plays CARCRASH", Log());
        Do("wait 4.5");
        Assert.Contains("panels open: GameOverScreen\n", Host.Display());
        Do("wait 2");
        Assert.Contains("text XPGainedText: XP : " + (int)(CarAt.z - 10), Host.Display());
    }
}
