/*
 * On each enable, tilts the popup by a random whole-degree angle from -20 to 19 and hides it again
 * 1.488 seconds later.
 */
using UnityEngine;

public class NotEnoughCoins : MonoBehaviour
{
    
    private void OnEnable() {
        RectTransform rTrans = GetComponent<RectTransform>();
        float randomAngle = Random.Range(-20,20);
        rTrans.eulerAngles = new Vector3(0,0,randomAngle);

        Invoke("SelfDestroy", 1.488f);
    }

    private void SelfDestroy(){
        gameObject.SetActive(false);
    }
}
