/*
 * Level-up panel: on enable it locks Done, shows the saved level, coins and XP bar, clears the
 * rewards text and starts AddRewardsEarned a second later. That coroutine first adds and saves a
 * coin reward, then appends one line per reward from GetRewardsForLevel at half-second intervals,
 * and only then unlocks Done, which hides the panel 0.33 s after the tap sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI ;
using UnityEngine.SceneManagement ;

public class LevelUpHandler : MonoBehaviour
{
    public Text playerLevel;
    public Text totalCoins;
    public Image xpBar;
    public Text rewards ;
    public Button doneBtn;
    
    void OnEnable()
    {
        doneBtn.interactable = false;
        UpdateUI();
    }

    private void Awake(){
        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void UpdateUI(){
        playerLevel.text = SaveManager.getGameData().GetPlayerLevel().ToString();
        totalCoins.text = SaveManager.getGameData().GetPlayerCoins().ToString();
        rewards.text = string.Empty;

        // calculate xp bar value
        float xpfillvalue = 0f;
        // Zero XP leaves the bar empty.
        if (SaveManager.getGameData().GetPlayerXP() > 0)
        {
            xpfillvalue = (float)SaveManager.getGameData().GetPlayerXP() / (float)SaveManager.getGameData().GetRequiredXPForCurrentLevel();
        }
        xpBar.fillAmount = xpfillvalue;

        Invoke("StartCounters", 1f);

    }

    private void StartCounters(){
        StartCoroutine(AddRewardsEarned());
    }

    IEnumerator AddRewardsEarned(){
        
        int startInd = 0;
        // The coin reward scales with the new level, e.g. level 4 gives 200 coins.
        int coinsReward = SaveManager.getGameData().GetPlayerLevel() * 50;
        List<LevelUpReward> rewardsList = SaveManager.getGameData().GetRewardsForLevel(SaveManager.getGameData().GetPlayerLevel());

        // startInd 0 runs the coin step, any other value lists the rewards, and -1 ends the loop,
        // so it makes exactly two passes.
        while(startInd != -1){
           if(startInd == 0){
               startInd++;
               AudioManager.getInstance.PlayEffect(SOUNDEFFECT.ITEMUNLOCKED);
               rewards.text = "+"+coinsReward +" Coins";
               // Coins are saved before the total is redrawn, so the text shows the new balance.
               SaveManager.AddCoins(coinsReward);
               totalCoins.text = SaveManager.getGameData().GetPlayerCoins().ToString();
               yield return new WaitForSeconds(0.5f);
           }
           else{
               foreach (var reward in rewardsList)
               {
                   // Cars show only their level; other items show their type and level.
                   if(reward.item.itemType == ITEMTYPE.CAR){
                       rewards.text += "\n Car"+ reward.item.itemLevel + " Unlocked";
                   }
                   else
                   {
                        rewards.text += "\n "+ reward.item.itemType +" Level"+reward.item.itemLevel+ " Unlocked";
                   }
                   AudioManager.getInstance.PlayEffect(SOUNDEFFECT.ITEMUNLOCKED);
                   yield return new WaitForSeconds(0.5f);
               }
               startInd = -1;
           }
        }
        doneBtn.interactable = true;
        yield return null;
    }

    public void OnClickDone(){
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        Invoke("GoBack", 0.33f);
    }

    private void GoBack(){
        gameObject.SetActive(false);
    }

}
