/*
 * Switches between five title-screen panels and highlights the matching tab image through its
 * alpha. Awake builds the highlighted and dimmed colors from the upgrades image's color and opens
 * the race panel. SetCurrentScreen hides every panel and dims every tab, then shows the one panel
 * and tab for the given index: 0 upgrades, 1 cars, 2 race, 3 social, 4 settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleScreensHandler : MonoBehaviour
{
    public GameObject racePanel;
    public GameObject carPanel;
    public GameObject upgradePanel;
    public GameObject socialPanel;
    public GameObject settingsPanel;

    public Image upgrades;
    public Image cars;
    public Image race;
    public Image social;
    public Image settings;

   
    Color disabledColor;
    Color enabledColor;
	/// <summary>
	/// Starts at 2 to match the race panel that Awake opens.
	/// </summary>
	int currentScreen = 2;
	// Use this for initialization
	void Awake ()
    {
		// Both colors keep the upgrades image's RGB and differ only in alpha (1 for the selected
		// tab, 0 for the rest), so every tab takes that tint once recolored.
		enabledColor = upgrades.color;
        disabledColor = enabledColor;
        enabledColor.a = 1f;
        disabledColor.a = 0f;

        DisableAllButtons();
        EnableButton(race);

        upgradePanel.SetActive(false);
        carPanel.SetActive(false);
        socialPanel.SetActive(false);
        racePanel.SetActive(true);
        settingsPanel.SetActive(false);
	}

    void DisableAllButtons()
    {
        upgrades.color = disabledColor;
        cars.color = disabledColor;
        race.color = disabledColor;
        social.color = disabledColor;
        settings.color = disabledColor;
    }

    void EnableButton(Image button)
    {
        button.color = enabledColor;
    }

    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetCurrentScreen(int screenIndex)
    {
        upgradePanel.SetActive(false);
        carPanel.SetActive(false);
        socialPanel.SetActive(false);
        racePanel.SetActive(false);
        settingsPanel.SetActive(false);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        DisableAllButtons();
        currentScreen = screenIndex;
        // Any index outside 0 to 4 matches no case, which leaves every panel hidden and no tab
        // highlighted while currentScreen still records the index.
        switch(currentScreen)
        {
        
            case 0:
                upgradePanel.SetActive(true);
                EnableButton(upgrades);
                break;
            case 1:
                carPanel.SetActive(true);
                EnableButton(cars);
                break;
            case 2:
                racePanel.SetActive(true);
                EnableButton(race);
                break;
            case 3:
                socialPanel.SetActive(true);
                EnableButton(social);
                break;
            case 4:
                settingsPanel.SetActive(true);
                EnableButton(settings);
                break;
        }


    }

}
