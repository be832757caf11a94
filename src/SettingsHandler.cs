/*
 * Settings panel that shows three PlayerPrefs flags, "touch", "sfx" and "music", as sprite swaps
 * on four images; a missing key reads as 1. Awake caches the sprites set in the editor as the
 * normal look. OnEnable redraws from the stored flags, and each button handler plays a tap sound,
 * writes its flag and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsHandler : MonoBehaviour 
{
	public Image	TouchImg;
	public Image	AcceleroImg;
	public Image	SFX;
	public Image	Music;
	
	public Sprite	touchSelected;
	public Sprite	acceleroSelected;
	Sprite	touchNormal;
	Sprite	acceleroNormal;

	public Sprite	SfxOff;
	public Sprite	MusicOff;
	Sprite	SfxNormal;
	Sprite	MusicNormal;
	
	// Use this for initialization
	void Awake () 
	{	
		// Must run before the first UpdateSettings, which overwrites these sprites. Unity calls
		// Awake before OnEnable, so the original sprites are captured first.
		SfxNormal = SFX.sprite;
		MusicNormal = Music.sprite;
		
		touchNormal = TouchImg.sprite;
		acceleroNormal = AcceleroImg.sprite;
		
		AcceleroImg.gameObject.GetComponent<Button>().interactable = true;
	}

	void OnEnable()
	{		
		UpdateSettings();
	}

	void UpdateSettings()
	{
		//controls
		if(PlayerPrefs.GetInt("touch", 1) == 1)
		{
			TouchImg.sprite = touchSelected;
			AcceleroImg.sprite = acceleroNormal;
		}
		else
		{
			TouchImg.sprite = touchNormal;
			AcceleroImg.sprite = acceleroSelected;
		}

		
		//sfx

		if(PlayerPrefs.GetInt("sfx", 1) == 1)
			SFX.sprite = SfxNormal;
		else					
			SFX.sprite = SfxOff;
		
		//music
		if(PlayerPrefs.GetInt("music", 1) == 1)
			Music.sprite = MusicNormal;
		else					
			Music.sprite = MusicOff;
	}
	
	public void OnSelectControls(int type)
	{
		AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
				
		// Any value other than 1 selects accelerometer control by storing 0.
		if(type == 1)
			PlayerPrefs.SetInt("touch",  1);
		else
			PlayerPrefs.SetInt("touch",  0);

		UpdateSettings();
	}
	
	public void OnSelectSfx()
	{
		AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
		
		if(PlayerPrefs.GetInt("sfx", 1) == 1)
			PlayerPrefs.SetInt("sfx",  0);
		else
			PlayerPrefs.SetInt("sfx",  1);
		
		UpdateSettings();
	}

	public void OnSelectMusic()
	{
		AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);

		if (PlayerPrefs.GetInt ("music", 1) == 1)
		{
			// Music is switched in AudioManager as well as stored; the sfx toggle above only
			// changes the stored flag.
			AudioManager.getInstance.UpdateMusic (false);
			PlayerPrefs.SetInt ("music", 0);
		}else{
			AudioManager.getInstance.UpdateMusic (true);
			PlayerPrefs.SetInt ("music", 1);
		}
		
		UpdateSettings();
	}
}
