/*
 * Magnet powerup taking its duration from saved upgrade slot 0 when built; Activate shows the
 * indicator and enables the magnet through CarController, then straight away gives
 * CarController.DeactivatePowerup its type, duration and this instance.
 */
using UnityEngine;

public class Magnet : Powerup
{
   
    public float duration;

    public Magnet(){
        powerupType = PICKABLE.MAGNET;
        duration = SaveManager.getGameData().playerUpgrades[0].GetDuration();
    }
 
    public override void Activate(){
        isActivated = true;
        CarController.getInstance.powerupIndicator.ActivatePowerupIndicatorOfType(powerupType);
        CarController.getInstance.ActivatePowerup(powerupType);
        Deactivate(this);
    }

    public override void Deactivate(Powerup powerup){
        CarController.getInstance.DeactivatePowerup(powerupType, duration, powerup);
    }
}
