/*
 * Continue offer shown after a crash. On enable it prices the continue from
 * CarController.continueCounter, enables the coin button only if the saved balance covers it, and
 * after one second counts down from 3. If nothing is clicked by 0, it swaps itself for the game
 * over panel; paying coins hides it and calls ContinueGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ContinueUIHandler : MonoBehaviour
{
    public GameObject gameOverUI;
    public UnityEngine.UI.Text counter;
    public UnityEngine.UI.Button continueWithCoinsBtn;
    public UnityEngine.UI.Button watchVideoBtn;
    public UnityEngine.UI.Text   continueWithCoins;
    private bool    isClicked;
    private bool    isVideoAvailable;
    private int     count           = 3;
    private int     requireCoins    = 100;

    void OnEnable()
    {
        isClicked = false;
        UpdateUI();
        Invoke("StartCounter", 1);
    }

    void UpdateUI()
    {
        count                 = 3;
        counter.text          = count.ToString();
        // Price by attempt: 1 costs 100, 2 costs 500, then (n - 2) * 1000, so attempt 3 costs 1000
        // and attempt 4 costs 2000.
        if(CarController.getInstance.continueCounter < 3)
        {
            if(CarController.getInstance.continueCounter==1)
            {
                requireCoins = 100;
            }
            else if(CarController.getInstance.continueCounter==2)
            {
                requireCoins = 500;
            }
        }
        else
        {
            requireCoins = ((CarController.getInstance.continueCounter - 2)*1000);
        }
        continueWithCoins.text= requireCoins+" Coins";
        if(SaveManager.getGameData().GetPlayerCoins() < requireCoins)
        {
            continueWithCoinsBtn.interactable = false;
        }
        else
        {
            continueWithCoinsBtn.interactable = true;
        }
        if(isVideoAvailable)
        {
            watchVideoBtn.interactable        = true;
        }
        else
        {
            watchVideoBtn.interactable        = false;
        }
    }

    void StartCounter()
    {
        // Skips the countdown if the panel was hidden during the one-second delay, since a
        // coroutine cannot start on an inactive object.
        if(this.gameObject.activeSelf)
        {
            StartCoroutine(CountDown());
        }
    }
    IEnumerator CountDown()
    {
        while(count>0)
        {
            // A click freezes the count, and the loop then ends only when the panel is
            // deactivated.
            if(!isClicked)
            {
                count--;
                counter.text = count.ToString();
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COUNTDOWN);
            }
            yield return new WaitForSeconds(1) ;
        }
        if(!isClicked)
        {
            this.gameObject.SetActive(false);
            gameOverUI.SetActive(true);
        }
        yield return null;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Deactivating the panel stops the countdown; ContinueGame then raises continueCounter, so the
    /// next offer costs more.
    /// </summary>
    public void OnClickContinueWithCoins()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        isClicked = true;
        SaveManager.DeductCoins(requireCoins);
        this.gameObject.SetActive(false);
        CarController.getInstance.ContinueGame();
    }

    public void OnClickWatchVideo()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        isClicked = true;
    }
}
