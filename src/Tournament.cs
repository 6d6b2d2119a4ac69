/*
 * Runs the tournament bracket screen: it tracks the stage, keeps the player's team and earlier
 * opponents in PlayerPrefs, and draws a new opponent from teams not yet faced. It also fills the
 * bracket flag images, and the team list comes from the names of the flags sprites. SetAgainstFlag
 * uses whatever stage InitilizedTournamentState last read, so that call needs to come before
 * RandomTeamSelect. PlayTournament then starts the game scene in tournament mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Tournament : MonoBehaviour {

    public enum TournamentState { QuarterFinal = 0,SemiFinal, Final};
    public TournamentState state;

    [SerializeField]
    Image[] playerTeamFlag;

    [SerializeField]
    Image[] againstTeamFlag;

    [SerializeField]
    Sprite[] flags;

    [SerializeField]
    GameObject[] panelSelectors;

    /// <summary>
    /// Holds candidate opponents and is rebuilt on each SetPlayerTeam call.
    /// </summary>
    List<string> teams = new List<string>();
    public void InitilizedTournamentState()
    {
        // Any stored value other than Final or SemiFinal, including a missing key, starts the
        // bracket at QuarterFinal.
        var storedState = PlayerPrefs.GetString("TournamentState");
        if(storedState == "Final")
            state = TournamentState.Final;
        else if(storedState == "SemiFinal")
            state = TournamentState.SemiFinal;
        else
            state = TournamentState.QuarterFinal;
    }

    public void SetLeague(string leagueName)
    {
        PlayerPrefs.SetString("CurrentLeague" , leagueName);
    }

	public void SetPlayerTeam(string playerTeam){
        teams = new List<string>();
        // Flag sprite names serve as team names: the player's own team is saved and every other
        // team becomes a candidate.
        foreach (Sprite flag in flags)
        {
            if (flag.name == playerTeam)
            {
                PlayerPrefs.SetString("PlayerTeam", flag.name);
            }
            else
            {
                teams.Add(flag.name);
            }
        }

        // Teams met in earlier rounds are removed so they cannot be drawn again. Example: with
        // flags Argentina, Brazil, Natherland and Nigeria, player Brazil and quarter-final
        // opponent Nigeria, the semi-final candidates are Argentina and Natherland.
        if( PlayerPrefs.GetString("TournamentState") == "Final") { 
            teams.Remove(PlayerPrefs.GetString("AgainstFlagInSemiFinal"));
            teams.Remove(PlayerPrefs.GetString("AgainstFlagInQuarterFinal"));
        }
         
        if( PlayerPrefs.GetString("TournamentState") == "SemiFinal") { 
           teams.Remove(PlayerPrefs.GetString("AgainstFlagInQuarterFinal"));
        }
        
    }
	public void RandomTeamSelect(){
        var playerTeam = PlayerPrefs.GetString("PlayerTeam");
        

        SetPlayerTeam(playerTeam);
        
        if(teams.Count != 0) { 
            // The drawn opponent is saved as AgainstTeam, which Spawner reads in tournament mode
            // to fill the right side.
            int randIndex = Random.Range(0 , teams.Count);
            string vsTeam = teams[randIndex];
            PlayerPrefs.SetString("AgainstTeam" , vsTeam);
            SetAgainstFlag(vsTeam);
        }
        else 
        {
            PlayerPrefs.SetString("AgainstTeam" , teams[0]);
        }
        
	}
    void SetAgainstFlag(string vsTeam)
    {
        // Each stage shows its bracket slot, and quarter- and semi-final opponents are also stored
        // so later stages can exclude and redraw them.
        switch (state)
        {
            case TournamentState.QuarterFinal:
                PlacedFlag(0 , vsTeam);
                PlayerPrefs.SetString("AgainstFlagInQuarterFinal",vsTeam);
                break;
            case TournamentState.SemiFinal:
                PlacedFlag(1, vsTeam);
                PlayerPrefs.SetString("AgainstFlagInSemiFinal",vsTeam);
                break;
            case TournamentState.Final:
                PlacedFlag(2, vsTeam);
                break;
            default:
                break;
        }
    }
    void PlacedFlag(int stateStatus,string vsTeam){
        // Only the selector panel for the current stage index, 0 to 2, stays active.
        for (int i = 0; i < 3; i++)
        {
            if (i == stateStatus)
                panelSelectors[i].SetActive(true);
            else
                panelSelectors[i].SetActive(false);
        }
        string playerTeam = PlayerPrefs.GetString("PlayerTeam");
        
        foreach (Sprite flag in flags)
        {
            if (flag.name == playerTeam)
            {
                playerTeamFlag[stateStatus].sprite = flag;

                // Later stages also refill the player's flag in every earlier slot.
                if( stateStatus == 2 )
                { 
                    playerTeamFlag[1].sprite = flag;
                    playerTeamFlag[0].sprite = flag;
                    
                }
                
                if ( stateStatus == 1 ) 
                { 
                    playerTeamFlag[0].sprite = flag;
                }
            }
            
            if (flag.name == vsTeam)
            { 
                againstTeamFlag[stateStatus].sprite = flag;
            }

            // In the semi-final and final, earlier slots get their opponents back from the names
            // stored by SetAgainstFlag.
            if ( stateStatus == 2 )
            {
                if( flag.name == PlayerPrefs.GetString("AgainstFlagInQuarterFinal") )
	            {
	                againstTeamFlag[0].sprite = flag;
	            }
	            if( flag.name == PlayerPrefs.GetString("AgainstFlagInSemiFinal") )
	            {
	                againstTeamFlag[1].sprite = flag;
	            }   
            }
           
            if( stateStatus == 1  )
            {
                if( flag.name == PlayerPrefs.GetString("AgainstFlagInQuarterFinal") )
                {
                    againstTeamFlag[0].sprite = flag;
                }
            }
        }
    }




    void SemiAndFinalBlank()
    {
    }


    public void PlayTournament(){
        // Setting Tournament to true makes Spawner use the stored team names instead of random
        // teams.
        PlayerPrefsX.SetBool("Tournament", true);
        PlayerPrefsX.SetBool("Playing", false);
		Application.LoadLevel("MainGame");
	}
}
