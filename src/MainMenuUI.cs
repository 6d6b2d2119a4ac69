/*
 * Controls the main menu. Awake writes default settings on the first run, sets up the tournament
 * and mutes or unmutes the camera's music. Start then opens the match tree mid-tournament or the
 * main menu otherwise. OpenPanel shows one panel by name, and SetTeam starts a non-tournament
 * match.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class MainMenuUI : MonoBehaviour 
{

	public GameObject[] panels;
	private AudioSource source;
	public Tournament tournament;
	CheckValidation validation;
	// Use this for initialization
	void Awake () 
	{
		if(PlayerPrefsX.GetBool("FirstPlay") == false)
		{
			//first Play
			PlayerPrefsX.SetBool("FirstPlay", true);
			//Music
			PlayerPrefsX.SetBool("Music", true);
			//soundFX
			PlayerPrefsX.SetBool("SoundFX", true);
			//unlock League Progress
			PlayerPrefs.SetInt("UnlockedLeague", 0);
			//tournament state
			PlayerPrefs.SetString("TournamentState", "QuarterFinal");


		}
		// After first-run seeding the state is never empty, so the tournament is looked up and
		// initialised on every launch after that.
		if(PlayerPrefs.GetString("TournamentState") != string.Empty)
		{
			tournament = FindObjectOfType(typeof(Tournament)) as Tournament;
			tournament.InitilizedTournamentState();
		}
		BackgroundSoundCheck();

	}

	void Start()
	{
		validation = FindObjectOfType(typeof(CheckValidation)) as CheckValidation;
		// A Final or SemiFinal stage means a tournament is in progress, so the menu goes straight
		// to the match tree and picks opponents.
		if(PlayerPrefs.GetString("TournamentState") == "Final" || 
		   PlayerPrefs.GetString("TournamentState") == "SemiFinal")
		{
			OpenPanel("MatchTreePanel");
			tournament.RandomTeamSelect();
		}
		else
		{
			OpenPanel("MainMenuPanel");
		}
		Debug.Log(PlayerPrefs.GetString("CurrentLeague") + " Current League");
		Debug.Log(PlayerPrefs.GetInt("UnlockedLeague") + " Unlocked League ID");
		
	}

	
	void BackgroundSoundCheck()
	{
		source = Camera.main.GetComponent<AudioSource>();

		if(PlayerPrefsX.GetBool("Music") == true)
							source.mute = false;
		else
							source.mute = true;
	}


	//UI things
	public void BackToMain()
	{
		OpenPanel("MainMenuPanel");
	}


	/// <summary>
	/// Clearing Tournament makes GameController show the rematch button and skip stage changes for
	/// this match.
	/// </summary>
	public void SetTeam(int player)
	{
		PlayerPrefs.SetInt("Player", player);
		PlayerPrefsX.SetBool("Playing", false);
        PlayerPrefsX.SetBool("Tournament", false);
		Application.LoadLevel("MainGame");
	}


	public void OpenPanel(string panelName)
	{
		// Every panel whose name differs is hidden. An unknown name hides them all, and panels
		// that share the name are all shown.
		foreach(GameObject g in panels)
		{
			if(g.name == panelName)
			{
				g.SetActive(true);
			}
			else
			{
				g.SetActive(false);
			}
		}
	}

	public void RateUs()
	{
		Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
	}
}
