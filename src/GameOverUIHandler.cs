/*
 * Game-over panel that animates the run's results when enabled. OnEnable resets the counters and
 * locks the buttons, and UpdateUI fills the static texts and schedules StartCounters one second
 * later, which starts UpdateCoins. That coroutine counts up to CollectedCoins and then chains
 * UpdateXP, which counts up to gainedXpPoints, saves the XP, shows the level-up panel on a level
 * gain, unlocks the buttons and shows an interstitial ad. Score must be set before enabling, while
 * CollectedCoins and gainedXpPoints are read once counting starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameOverUIHandler : MonoBehaviour
{
    public GameObject levelUpUI;
    public Text playerLevel;
    public Text totalCoins;
    public Image xpBar;
    /// <summary>
    /// Set only after a level-up; Update then rewrites the total coins text every frame so it
    /// follows later changes to the saved coin count.
    /// </summary>
    bool startContinuousUpdate;

    public Text currentScoretxt;
    public Text BestScoretxt ;
    public Text coinsCollectedtxt;
    public Text xpGainedTxt ;

    public int CollectedCoins;
    public int Score ;
    public int gainedXpPoints;
    private int coinsCounter;
    
    public Button replayBtn;
    public Button homeBtn;
    private int xpCounter;
    
    void OnEnable()
    {
        startContinuousUpdate = false;
        levelUpUI.SetActive(false);
        coinsCounter = 0;
        xpCounter = 0;
        UpdateUI();
        
        replayBtn.interactable = false;
        homeBtn.interactable = false;
    } 

    private void Awake(){
        
    }

    private void UpdateUI(){
        playerLevel.text = SaveManager.getGameData().GetPlayerLevel().ToString();
        totalCoins.text = SaveManager.getGameData().GetPlayerCoins().ToString();

        // calculate xp bar value
        float xpfillvalue = 0.0001f;
        // The bar stays at a tiny non-zero fill when saved XP is zero; otherwise it is saved XP
        // over the requirement, e.g. 30 of 120 gives 0.25.
        if (SaveManager.getGameData().GetPlayerXP() > 0)
        {
            xpfillvalue = (float)SaveManager.getGameData().GetPlayerXP() / (float)SaveManager.getGameData().GetRequiredXPForCurrentLevel();
        }
        xpBar.fillAmount = xpfillvalue;

        currentScoretxt.text = "Score : " + Score;
        BestScoretxt.text = "Best Score : "+ PlayerPrefs.GetInt("bestscore");
        coinsCollectedtxt.text = "Coins Collected : 0";
        xpGainedTxt.text = "XP : 0"; 


        Invoke("StartCounters", 1f);
    }

    private void StartCounters(){
        // The panel may have been hidden during the one-second delay; no counting starts then.
        if(gameObject.activeSelf){
            StartCoroutine(UpdateCoins());
        }
    }

    IEnumerator UpdateCoins(){
        // Steps of 50, 10, 5 or 1 never overshoot the target; e.g. 73 goes 50, 60, 70, 71, 72, 73,
        // each step with a sound and a 0.01 s wait.
        while(coinsCounter < CollectedCoins){
            int difference = CollectedCoins - coinsCounter;
            if (difference > 50)
            {
                coinsCounter += 50;
            }
            else if (difference > 10)
            {
                coinsCounter += 10;
            }
            else if (difference > 5)
            {
                coinsCounter += 5;
            }
            else
            {
                coinsCounter++;
            }
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.ADDCOIN);
            coinsCollectedtxt.text = "Coins Collected : " + coinsCounter.ToString();
            yield return new WaitForSeconds(0.01f);
        }
        
        if(gameObject.activeSelf){
            StartCoroutine(UpdateXP());
        }
        yield return null;
    }

    IEnumerator UpdateXP(){
        while(xpCounter < gainedXpPoints){
            int difference = gainedXpPoints - xpCounter;
            if (difference > 50)
            {
                xpCounter += 50;
            }
            else if (difference > 10)
            {
                xpCounter += 10;
            }
            else if (difference > 5)
            {
                xpCounter += 5;
            }
            else
            {
                xpCounter++;
            }
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.ADDXP);
            xpGainedTxt.text = "XP : " + xpCounter.ToString();
            // The bar shows saved XP plus the counted gain over the current requirement, e.g.
            // saved 40, gained 60, required 200 gives 0.5.
            float xpfillvalue = (float)xpCounter / (float)SaveManager.getGameData().GetRequiredXPForCurrentLevel();
            xpfillvalue += (float)SaveManager.getGameData().GetPlayerXP() / (float)SaveManager.getGameData().GetRequiredXPForCurrentLevel();
            xpBar.fillAmount = xpfillvalue;
            yield return new WaitForSeconds(0.01f);
        }

        // The gain is saved only after the animation, so the saved XP read in the loop above is
        // still the pre-gain value.
        bool islevelup =  SaveManager.AddPlayerXP(xpCounter);
         if(islevelup){
            xpBar.fillAmount = 0f;
            playerLevel.text = SaveManager.getGameData().GetPlayerLevel().ToString();
            levelUpUI.SetActive(true);
            startContinuousUpdate = true;
        }

        replayBtn.interactable = true;
        homeBtn.interactable = true;
        AdsManager.getInstance.ShowAdmobInterstitial();
        yield return null;
    }


    private void Update(){
        if(startContinuousUpdate){
            totalCoins.text = SaveManager.getGameData().GetPlayerCoins().ToString();
        }
    }

    public void OnClickReplay(){
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        Invoke("ReplayGame", 0.33f);
    }

    private void ReplayGame(){
        gameObject.SetActive(false);
        CarController.getInstance.ReplayGame();
    }

    public void OnClickHome(){
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        AudioManager.getInstance.ChangeMusic(0);
         Invoke("GotoHome", 0.33f);
    }

    private void GotoHome(){
        SceneManager.LoadScene(0);
    }
    
}
