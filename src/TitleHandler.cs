/*
 * Drives the title screen. On enable it refreshes the top bar (coins, level, XP fill and best
 * score) from save data and schedules an interstitial two seconds later. It also listens for
 * completed rewarded videos, which grant 20 coins and refresh the bar. A static instance, set in
 * Awake or found lazily, lets other screen handlers refresh the bar or show the not-enough-coins
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleHandler : MonoBehaviour
{
    /// <summary>
    /// Returns the instance Awake stored, or searches the scene if Awake has not yet run.
    /// </summary>
    public static TitleHandler getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<TitleHandler>();
            }
            return _instance;
        }
    }

    public GameObject notEnoughCoins;
    public Text playerCoins;
    public Text playerLevel;
    public Text bestScoreTxt;
    public Image xpBar;

    void OnEnable()
    {
        notEnoughCoins.SetActive(false);
        UpdateTopBar();
        // Invoke finds the method by its name string, so renaming ShowChartboostWithDelay stops
        // the call without any compile error.
        Invoke("ShowChartboostWithDelay", 2f);
        // Each OnEnable adds one handler and OnDisable removes it, so toggling the screen never
        // stacks duplicate 20-coin rewards.
        AdsManager.OnCompleteRewardVideo += OnCompleteRewardedVideo;
    }

    void ShowChartboostWithDelay()
    {
        AdsManager.getInstance.ShowChartboostInterstitial();
    }

    private void OnDisable()
    {
        AdsManager.OnCompleteRewardVideo -= OnCompleteRewardedVideo;
    }
    

    void OnCompleteRewardedVideo()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.CLAIMCOINS);
        SaveManager.AddCoins(20);
        UpdateTopBar();
    }

    public void UpdateTopBar()
    {
        playerCoins.text = SaveManager.getGameData().GetPlayerCoins().ToString();
        playerLevel.text = SaveManager.getGameData().GetPlayerLevel().ToString();

        // A tiny nonzero default is used when XP is zero; otherwise the fill is the ratio, e.g. 50
        // of 200 required XP gives 0.25.
        float value = 0.0001f;

        if (SaveManager.getGameData().GetPlayerXP() > 0)
        {
            value = (float)SaveManager.getGameData().GetPlayerXP() / (float)SaveManager.getGameData().GetRequiredXPForCurrentLevel();
        }
        xpBar.fillAmount = value;
        bestScoreTxt.text = "Best Score \n" + PlayerPrefs.GetInt("bestscore", 0);
    }

    // Use this for initialization
    void Awake()
    {
        _instance = this;
        // Awake runs before OnEnable on the same object, so save data is touched here before
        // UpdateTopBar reads it.
        SaveManager.getGameData();
        
        Application.targetFrameRate = 60;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClickPlay()
    {
        AudioManager.getInstance.ChangeMusic(1);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.STARTENGINE);
        SceneManager.LoadScene(1);
    }

    public void ShowNotEnoughCoins()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.NOCOINS);
        notEnoughCoins.SetActive(true);
    }

    public void OnClickWatchVideo()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        AdsManager.getInstance.ShowRewarededVideo();
    }

    public void OnClickPrivacyPolicy()
    {
        Application.OpenURL("http://game-studio.example/privacy-policy.html");
        
    }

    static TitleHandler _instance = null;
}
