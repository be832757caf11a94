/*
 * Shield powerup using saved upgrade slot 2 for its duration; Activate flags it, shows the
 * indicator, enables it in CarController and then immediately passes type, duration and itself to
 * CarController.DeactivatePowerup.
 */
using UnityEngine;

public class Shield : Powerup
{
    public float duration;

    public Shield(){
        powerupType = PICKABLE.SHIELD;
        duration = SaveManager.getGameData().playerUpgrades[2].GetDuration();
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
