/*
 * Inspector-editable display data for one car: its name, unlocked sprite and locked sprite.
 */
using UnityEngine;

[System.Serializable]
public class GameCar
{
    public string       carName;
    public Sprite       carSprite;
    public Sprite       carLockedSprite;
    
    
}
