/*
 * Car selection panel: next and previous move currentCar through the Cars display list, and
 * UpdateCar redraws the sprite, name, stat bars and buy or select button from SaveManager's
 * allCars entry at the same index. OnSelectORBuyCar selects an owned car or tries to buy it, then
 * redraws the panel and refreshes the title bar.
 */
using UnityEngine;

public class CarPanelHandler : MonoBehaviour
{
    public GameObject LockedImage;
    public UnityEngine.UI.Text unlockatTxt;
    public UnityEngine.UI.Image carImage;
    public Animator nextBtn, previousBtn;
    public UnityEngine.UI.Image  topSpeedBar;
    public UnityEngine.UI.Image  accelBar;
    public UnityEngine.UI.Image  handlingBar;
    public UnityEngine.UI.Image  fuelBar;
    public GameObject            buyBtn;
    public UnityEngine.UI.Text   buyBtnTxt;
    public UnityEngine.UI.Text   carNameTxt;
    
    /// <summary>
    /// Display data by index; UpdateCar reads this and allCars with the same index, so their orders
    /// must line up.
    /// </summary>
    public  GameCar[] Cars;
    public  int       currentCar;
    
    /// <summary>
    /// Redraws the current car each time the panel opens; the arrows are only refreshed after a
    /// step.
    /// </summary>
    private void OnEnable()
    {
        UpdateCar();        
    }
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void OnClickNext()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        // Stops at the last entry of Cars, while ResetButtons hides the arrow based on
        // Constants.TotalCars.
        if(currentCar<(Cars.Length-1))
        {
            currentCar++;
            UpdateCar();
            ResetButtons();
        }
        
    }

    public void OnClickPrevious()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        if(currentCar>0)
        {
            currentCar--;
            UpdateCar();
            ResetButtons();
        }
    }

    public void OnSelectORBuyCar()
    {
        // Owned cars are selected; others go through PurchaseCar, and a false result shows the
        // not-enough-coins message. In every case the panel and coin bar are then redrawn.
        if(SaveManager.getGameData().allCars[currentCar].isPurchased)
        {
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
            SaveManager.SelectCar(currentCar);
            
        }
        else
        {
            if(SaveManager.PurchaseCar(currentCar))
            {
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
            }
            else
            {
                TitleHandler.getInstance.ShowNotEnoughCoins();
            }
        }
        UpdateCar();
        TitleHandler.getInstance.UpdateTopBar();
    }
    void ResetButtons()
    {
        int last  = Constants.TotalCars - 1;
        int first = 0;

        if (currentCar == first)
        {
            previousBtn.gameObject.SetActive(false);
        }
        else
        {
            previousBtn.gameObject.SetActive(true);
        }

        if (currentCar == last)
        {
            nextBtn.gameObject.SetActive(false);
        }
        else
        {
            nextBtn.gameObject.SetActive(true);
        }
    }

    void UpdateCar()
    {
        carImage.sprite                     = Cars[currentCar].carSprite;
        // Stats are shown as fractions of fixed maxima: top speed 250, acceleration 130, handling
        // 100, fuel 300. Example: a top speed of 200 fills 0.8 of its bar.
        topSpeedBar.fillAmount              = SaveManager.getGameData().allCars[(currentCar)].topSpeed/250f ;
        accelBar.fillAmount                 = SaveManager.getGameData().allCars[(currentCar)].acceleration/130f;
        handlingBar.fillAmount              = SaveManager.getGameData().allCars[(currentCar)].handling/100f;
        fuelBar.fillAmount                  = SaveManager.getGameData().allCars[(currentCar)].fuelCapacity/300f;
        carNameTxt.text                     = Cars[currentCar].carName;
        LockedImage.SetActive(false);
        // Owned and selected hides the button; owned shows Select; unowned within the player's
        // level shows the price; above that level shows the lock, the required level and the
        // locked sprite.
        if(SaveManager.getGameData().allCars[currentCar].isPurchased)
        {
            if(SaveManager.getGameData().allCars[(currentCar)].isSelected)
            {
                buyBtn.SetActive(false);
            }
            else
            {
                buyBtn.SetActive(true);
                buyBtnTxt.text = "Select";
            }
        }
        else
        {
            if(SaveManager.getGameData().allCars[(currentCar)].unlockAtLevel <= SaveManager.getGameData().GetPlayerLevel())
            {
                buyBtn.SetActive(true);
                buyBtnTxt.text = SaveManager.getGameData().allCars[(currentCar)].cost.ToString()+" Coins";
            }
            else
            {
                buyBtn.SetActive(false); 
                LockedImage.SetActive(true);
                unlockatTxt.text                 = "Unlock At Level "+SaveManager.getGameData().allCars[(currentCar)].unlockAtLevel;
                carImage.sprite                  = Cars[currentCar].carLockedSprite;
               
            }
           
        }

    }
}
