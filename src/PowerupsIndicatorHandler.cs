/*
 * Shows active powerups as icons in a fixed set of UI slots, plus overlay objects for magnet and
 * shield. ActivatePowerupIndicatorOfType fills the first free slot with the type's icon and spark
 * sprites unless that type already holds a slot in use, and DeactivatePowerupIndicatorOfType hides
 * the overlay and frees the slot. OnEnable frees and hides every slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerupsIndicatorHandler : MonoBehaviour
{
    public GameObject magnetOverlay;
    public GameObject shieldOverlay;

    /// <summary>
    /// Array order is the fill order for new icons.
    /// </summary>
    public PowerupIndicator[] slots;
    public Sprite magnet;
    public Sprite doublescore;
    public Sprite doublecoins;
    public Sprite shield;

    public Sprite magnetSpark;
    public Sprite doublescoreSpark;
    public Sprite doublecoinsSpark;
    public Sprite shieldSpark;

    private void OnEnable() {
        foreach (var slot in slots)
        {
            slot.isFree = true;
            slot.slot.gameObject.SetActive(false);
        }

        magnetOverlay.SetActive(false);
        shieldOverlay.SetActive(false);
    }

    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ActivatePowerupIndicatorOfType(PICKABLE ptype){
        PowerupIndicator slotToActivate = null;
        bool alreadyActivated = false;
        // Takes the first free slot and also checks whether a slot in use already holds this type.
        foreach (var slot in slots)
        {
            if(slot.isFree && slotToActivate == null){
                slotToActivate = slot;
            }
            // A freed slot keeps its old type, so only a slot in use counts.
            if(slot.type == ptype && !slot.isFree){
                alreadyActivated = true;
            }
        }

        // E.g. with MAGNET in slot 0, another magnet changes nothing and a shield takes slot 1;
        // when no slot is free the new type gets no icon.
        if(slotToActivate != null && !alreadyActivated){
            slotToActivate.isFree = false;
            slotToActivate.type = ptype;
            switch (ptype)
            {
                case PICKABLE.DOUBLECOINS:
                   slotToActivate.slot.sprite = this.doublecoins;
                   slotToActivate.spark.sprite = this.doublecoinsSpark;
                    break;
                case PICKABLE.DOUBLESCORE:
                   slotToActivate.slot.sprite = this.doublescore;
                   slotToActivate.spark.sprite = this.doublescoreSpark;
                    break;
                case PICKABLE.MAGNET:
                   slotToActivate.slot.sprite = this.magnet ;
                   slotToActivate.spark.sprite = this.magnetSpark;
                   magnetOverlay.SetActive(true);
                    break;
                case PICKABLE.SHIELD:
                    shieldOverlay.SetActive(true);
                   slotToActivate.slot.sprite = this.shield;
                   slotToActivate.spark.sprite = this.shieldSpark;
                    break;
            }
            slotToActivate.slot.gameObject.SetActive(true);
        }
    }

    public void DeactivatePowerupIndicatorOfType(PICKABLE ptype){
       // Overlays are cleared by type even when no slot matches.
       if(ptype == PICKABLE.MAGNET){
            magnetOverlay.SetActive(false);
        }
        else if(ptype == PICKABLE.SHIELD){
            shieldOverlay.SetActive(false);
        }
        foreach (var slot in slots)
        {
            // Matches on type alone and frees only the first such slot.
            if(slot.type == ptype){
                slot.isFree = true;
                slot.slot.gameObject.SetActive(false);
                break;
            }
        }
    }
}

/// <summary>
/// Serializable so slots can be set up in the Inspector; isFree and type record whether the slot is
/// in use and for what.
/// </summary>
[System.Serializable]
public class PowerupIndicator
{
    public Image slot;
    public Image spark;
    public PICKABLE type;
    public bool isFree;
}   
