/*
 * Base for powerups holding type and active flag; the default Activate and Deactivate only log.
 */
using UnityEngine;


public abstract class Powerup {
    public PICKABLE powerupType;
    public bool isActivated;

    public virtual void Activate(){
        Debug.Log("power up Activated");
    }

    public virtual void Deactivate(Powerup powerup){
        Debug.Log("power up deactivated");
    }
}
