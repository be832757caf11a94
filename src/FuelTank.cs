/*
 * Fuel pickup whose Activate sets CarController's fuel bar fill to capacity, 1 meaning a full bar,
 * then Deactivate clears the active flag at once.
 */
using UnityEngine;

public class FuelTank : Powerup
{
    public float capacity;
    
    public FuelTank(){
        powerupType = PICKABLE.FUEL;
        capacity = 1f;
    }

    public override void Activate(){
        isActivated = true;

        CarController.getInstance.fuelBar.fillAmount = capacity;
        
        Deactivate(this);
    }

    public override void Deactivate(Powerup powerup){
        isActivated = false;
    }
}
