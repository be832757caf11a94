using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows and hides the reward panel by toggling this object rather than loading a scene.
/// </summary>
public class RewardSceneController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClickBack(){
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        // The tap sound plays before the panel is hidden, and there is no delay.
        gameObject.SetActive(false);
    }

    public void OnClickReward(){
        gameObject.SetActive(true);
    }

}
