/*
 * Social menu buttons: each click plays the UI tap sound, and the leaderboard button also opens
 * leaderboards through AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;


public class SocialHandler : MonoBehaviour 
{	
	public Button leaderboardsBtn;
	public Button achivementsBtn;
	public Button missionsBtn;
	public Button freeLivesBtn;
	// Use this for initialization
	void Awake () 
	{
		// On the Tizen player all four buttons are made non-interactable in Awake, so their click
		// handlers are not triggered there.
		if( Application.platform == RuntimePlatform.TizenPlayer )
		{
			leaderboardsBtn.interactable = false;
			achivementsBtn.interactable = false;
			missionsBtn.interactable = false;
			freeLivesBtn.interactable = false;
		}
	}
	
	void Start () 
	{
		
	}
	
	void Update()
	{
		
	}
	
	public void OnClickLeaderboards()
	{
		AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);

		AdsManager.getInstance.ShowPlayGameLeaderboards();
	}
	
	public void OnClickAchievements()
	{
		AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
	}

	public void OnClickMissions()
	{
		AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
	}

	public void OnClickFreeLives()
	{
		AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
	}
}
