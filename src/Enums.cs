/*
 * Declares the shared IPowerup contract plus the enums and string constants the rest of the game
 * uses for obstacles, pickups, shop items, upgrades, difficulty, stages, tap input, sound effects
 * and achievement or leaderboard IDs.
 */
using UnityEngine;


public interface IPowerup
{
    void OnActivate();
}

public enum OBSTACLE
{
    BARREL,
    VEHICLE,
    DUSTBIN,
    COIN,
    ROCK,
    Cone,
    BLACKHOLE
}

public enum PICKABLE
{
    FUEL,
    MAGNET,
    DOUBLESCORE,
    DOUBLECOINS,
    SHIELD

}

[System.Serializable]
public enum ITEMTYPE
{
    CAR,
    FUEL,
    NITRUS,
    MAGNET,
    DOUBLECOINS,
    DOUBLESCORE,
    SHIELD
}

[System.Serializable]
public enum UPGRADETYPE
{
    /// <summary>
    /// The order matches the playerUpgrades indices UpgradesHandler uses (0 magnet, 1 nitrus, 2
    /// shield, 3 double score, 4 double coins), so keep the two aligned.
    /// </summary>
    MAGNET,
    NITRUS,
    SHIELD,
    DOUBLESCORE,
    DOUBLECOINS
}

public enum DIFFICULTY
{
    EASY,
    MEDIUM,
    HARD
}

public enum STAGE
{
    STAGE1,
    STAGE2,
    STAGE3,
    STAGE4
}

public enum TAPSIDE
{
    RIGHT,
    LEFT,
    /// <summary>
    /// NULL here is an ordinary enum member meaning no side, not a null reference.
    /// </summary>
    NULL
}

public enum SOUNDEFFECT
{
    UITAP,
    CLAIMCOINS,
    STARTENGINE,
    NOCOINS,
    ONUPGRADE,
    CARCRASH,
    TIMETRAVEL,
    COUNTDOWN,
    ADDXP,
    ADDCOIN,
    CARSTARF,
    ITEMUNLOCKED,
    COINPICKUP,
    POWERUPPICKUP
}

public static class RaceOfTimesIDS
{
    public const string achievement_test5 = "YOUR_ACHIEVEMENT_ID_5";
    public const string leaderboard_high_scores = "YOUR_LEADERBOARD_ID";
    public const string achievement_test1 = "YOUR_ACHIEVEMENT_ID_1";
    public const string achievement_test2 = "YOUR_ACHIEVEMENT_ID_2";
    public const string achievement_test3 = "YOUR_ACHIEVEMENT_ID_3";
    public const string achievement_test4 = "YOUR_ACHIEVEMENT_ID_4";

}
