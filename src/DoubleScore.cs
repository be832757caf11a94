/*
 * Double-score powerup reading its duration from saved upgrade slot 3 at construction; Activate
 * marks it active, shows its indicator and enables it in CarController, then immediately hands
 * type, duration and itself to CarController.DeactivatePowerup.
 */
using UnityEngine;

public class DoubleScore : Powerup
{
    public float duration;

    public DoubleScore(){
        powerupType = PICKABLE.DOUBLESCORE;
        duration = SaveManager.getGameData().playerUpgrades[3].GetDuration();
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
