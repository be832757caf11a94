/*
 * Shows the state of the five upgrades and buys the next level when a button is pressed. Each time
 * the panel is enabled, and after each successful purchase, it re-reads playerUpgrades from
 * SaveManager. One pass sets each row of level pips to full or faded alpha, and the next sets each
 * button's sprite and label to an unlock level, Full, or the next price. Indices 0 to 4 stand for
 * magnet, nitrus, shield, double score and double coins throughout.
 */
using UnityEngine;
using UnityEngine.UI;


public class UpgradesHandler : MonoBehaviour {

    /// <summary>
    /// Each array holds one image per upgrade level; the pip loop runs to magnetLevels.Length, so
    /// the other four arrays need at least as many entries.
    /// </summary>
    public Image[] magnetLevels;
    public Image[] nitrusLevels;
    public Image[] shieldLevels;
    public Image[] doubleScoreLevels;
    public Image[] doubleCoinsLevels;

    public Text magnetTxt;
    public Text nitrusTxt;
    public Text shieldTxt;
    public Text scoreTxt;
    public Text coinTxt;

    /// <summary>
    /// Button sprites: unlockedState when the upgrade can be bought, lockedState for both the
    /// not-yet-unlocked case and the Full case.
    /// </summary>
    public Sprite unlockedState;
    public Sprite lockedState;

    public Image magnetBtn;
    public Image nitrusBtn;
    public Image shieldBtn;
    public Image doubleScoreBtn;
    public Image doubleCoinBtn;


    void OnEnable()
    {
        UpdateUpgradeStates();
    }

    /// <summary>
    /// Pips and buttons are redrawn together so the two never disagree after a purchase.
    /// </summary>
    void UpdateUpgradeStates()
    {
        InitializeUpgradesData();
        InitializeUpgradeButtons();
    }

    // Use this for initialization
    void InitializeUpgradesData ()
    {
        
        for (int i = 0; i < magnetLevels.Length; i++)
        {
            // currentLevel minus one is the index of the last lit pip: level 3 gives 2, so pips 0
            // to 2 get alpha 1 and later ones 0.3, while level 0 gives -1 and fades them all. The
            // five values are the same on every pass of the loop.
            int magnetlvl = SaveManager.getGameData().playerUpgrades[0].currentLevel - 1;
            int nitruslvl = SaveManager.getGameData().playerUpgrades[1].currentLevel - 1;
            int shieldlvl = SaveManager.getGameData().playerUpgrades[2].currentLevel - 1;
            int dscorelvl = SaveManager.getGameData().playerUpgrades[3].currentLevel - 1;
            int dcoinlvl = SaveManager.getGameData().playerUpgrades[4].currentLevel - 1;
            if (i <= magnetlvl)
            {
                // Color is a struct returned by value, so it is copied, given its new alpha and
                // assigned back; setting .a on the property directly does not compile.
                Color tmpColor = magnetLevels[i].color;
                tmpColor.a = 1;
                magnetLevels[i].color = tmpColor;
            }
            else
            {
                Color tmpColor = magnetLevels[i].color;
                tmpColor.a = 0.3f;
                magnetLevels[i].color = tmpColor;
            }

            if (i <= nitruslvl)
            {
                Color tmpColor = nitrusLevels[i].color;
                tmpColor.a = 1;
                nitrusLevels[i].color = tmpColor;
            }
            else
            {
                Color tmpColor = nitrusLevels[i].color;
                tmpColor.a = 0.3f;
                nitrusLevels[i].color = tmpColor;
            }

            if (i <= dscorelvl)
            {
                Color tmpColor = doubleScoreLevels[i].color;
                tmpColor.a = 1;
                doubleScoreLevels[i].color = tmpColor;
            }
            else
            {
                Color tmpColor = doubleScoreLevels[i].color;
                tmpColor.a = 0.3f;
                doubleScoreLevels[i].color = tmpColor;
            }

            if (i <= dcoinlvl)
            {
                Color tmpColor = doubleCoinsLevels[i].color;
                tmpColor.a = 1;
                doubleCoinsLevels[i].color = tmpColor;
            }
            else
            {
                Color tmpColor = doubleCoinsLevels[i].color;
                tmpColor.a = 0.3f;
                doubleCoinsLevels[i].color = tmpColor;
            }


            if (i <= shieldlvl)
            {
                Color tmpColor = shieldLevels[i].color;
                tmpColor.a = 1;
                shieldLevels[i].color = tmpColor;
            }
            else
            {
                Color tmpColor = shieldLevels[i].color;
                tmpColor.a = 0.3f;
                shieldLevels[i].color = tmpColor;
            }
        }

    }

    void InitializeUpgradeButtons()
    {
        
        // Each upgrade has three outcomes: locked with an unlock level shows that level, locked
        // with -1 shows Full, and unlocked shows the current price. The same pattern repeats below
        // for indices 1 to 4.
        if (SaveManager.getGameData().playerUpgrades[0].GetIsLocked())
        {
            int unlockAt = SaveManager.getGameData().playerUpgrades[0].GetUnlocksAtLevel();
            if (unlockAt != -1)
            {
                magnetTxt.text = "Unlock At Level " + unlockAt;
                magnetBtn.sprite = lockedState;
            }
            else
            {
                //Already PURCHASED
                magnetTxt.text = "Full";
                magnetBtn.sprite = lockedState;
            }
        }
        else
        {
            magnetBtn.sprite = unlockedState;
            // Concatenating with an empty string turns the integer price into text.
            magnetTxt.text = "" + SaveManager.getGameData().playerUpgrades[0].GetCurrentUnlockPrice();
        }

        if (SaveManager.getGameData().playerUpgrades[1].GetIsLocked())
        {
            int unlockAt = SaveManager.getGameData().playerUpgrades[1].GetUnlocksAtLevel();
            if (unlockAt != -1)
            {
                nitrusTxt.text = "Unlock At Level " + unlockAt;
                nitrusBtn.sprite = lockedState;
            }
            else
            {
                //Already PURCHASED
                nitrusTxt.text = "Full";
                nitrusBtn.sprite = lockedState;
            }
        }
        else
        {
            nitrusBtn.sprite = unlockedState;
            nitrusTxt.text = "" + SaveManager.getGameData().playerUpgrades[1].GetCurrentUnlockPrice();
        }

        if (SaveManager.getGameData().playerUpgrades[2].GetIsLocked())
        {
            int unlockAt = SaveManager.getGameData().playerUpgrades[2].GetUnlocksAtLevel();
            if (unlockAt != -1)
            {
                shieldTxt.text = "Unlock At Level " + unlockAt;
                shieldBtn.sprite = lockedState;
            }
            else
            {
                //Already PURCHASED
                shieldTxt.text = "Full";
                shieldBtn.sprite = lockedState;
            }
        }
        else
        {
            shieldBtn.sprite = unlockedState;
            shieldTxt.text = "" + SaveManager.getGameData().playerUpgrades[2].GetCurrentUnlockPrice();
        }

        if (SaveManager.getGameData().playerUpgrades[3].GetIsLocked())
        {
            int unlockAt = SaveManager.getGameData().playerUpgrades[3].GetUnlocksAtLevel();
            if (unlockAt != -1)
            {
                scoreTxt.text = "Unlock At Level " + unlockAt;
                doubleScoreBtn.sprite = lockedState;
            }
            else
            {
                //Already PURCHASED
                scoreTxt.text = "Full";
                doubleScoreBtn.sprite = lockedState;
            }
        }
        else
        {
            doubleScoreBtn.sprite = unlockedState;
            scoreTxt.text = "" + SaveManager.getGameData().playerUpgrades[3].GetCurrentUnlockPrice();
        }

        if (SaveManager.getGameData().playerUpgrades[4].GetIsLocked())
        {
            int unlockAt = SaveManager.getGameData().playerUpgrades[4].GetUnlocksAtLevel();
            if (unlockAt != -1)
            {
                coinTxt.text = "Unlock At Level " + unlockAt;
                doubleCoinBtn.sprite = lockedState;
            }
            else
            {
                //Already PURCHASED
                coinTxt.text = "Full";
                doubleCoinBtn.sprite = lockedState;
            }
        }
        else
        {
            doubleCoinBtn.sprite = unlockedState;
            coinTxt.text = "" + SaveManager.getGameData().playerUpgrades[4].GetCurrentUnlockPrice();
        }
    }

    void Start()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// type is a playerUpgrades index from 0 to 4, as wired on each button. A locked upgrade is
    /// ignored with no sound or message. When UpgradeItem returns true, the pips and buttons are
    /// redrawn, a sound plays and the title top bar re-reads the coin count. Any false result shows
    /// the not-enough-coins panel.
    /// </summary>
    public void OnUpgrade(int type)
    {
        if (!SaveManager.getGameData().playerUpgrades[type].GetIsLocked())
        {
            if (SaveManager.UpgradeItem(SaveManager.getGameData().playerUpgrades[type]))
            {
                //Success
                UpdateUpgradeStates();
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.ONUPGRADE);
                TitleHandler.getInstance.UpdateTopBar();
            }
            else
            {
                //Fail
                TitleHandler.getInstance.ShowNotEnoughCoins();
            }
        }
    }
}
