/*
 * Double-coins powerup whose duration is read from saved upgrade slot 4 when constructed; Activate
 * sets the flag, shows its indicator, turns it on in CarController, then at once passes its
 * duration to CarController.DeactivatePowerup.
 */
using UnityEngine;

public class DoubleCoins : Powerup
{
    public float duration;

    public DoubleCoins(){
        powerupType = PICKABLE.DOUBLECOINS;
        duration = SaveManager.getGameData().playerUpgrades[4].GetDuration();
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
