/*
 * Shows the stored player team on the selection screen. It sets the defender and striker portraits
 * from that team's sprite array and lights the FlagHighlighter child only on the matching flag
 * object. It then asks the fight button's CheckValidation to refresh its enabled state, and does
 * nothing when no team is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectionChecker : MonoBehaviour {

    public GameObject[] teams;
    public Image defenderImage;
    public Image strikerImage;
    public Sprite[] argentina;
    public Sprite[] brazil;
    public Sprite[] natherland;
    public Sprite[] nigeria;
    public GameObject fightButton;
    public Image[,] playerImages = new Image[4 , 2];
	// Use this for initialization
	void Start () {
        CheckTeamSelection();
	}
	
    public void CheckTeamSelection()
    {

        if (PlayerPrefs.GetString("PlayerTeam") != string.Empty)
        {
            string playerName = PlayerPrefs.GetString("PlayerTeam");
            SetPlayerImages(playerName);
            foreach (GameObject go in teams)
            {
                // Flag objects are matched by name as the team name plus Flag, so Brazil matches
                // BrazilFlag; each one needs a FlagHighlighter child.
                if (go.name == playerName + "Flag")
                {
                    go.transform.FindChild("FlagHighlighter").gameObject.SetActive(true);
                }
                else
                {
                    go.transform.FindChild("FlagHighlighter").gameObject.SetActive(false);
                }
            }
        }
    }

    void SetPlayerImages(string teamName) { 
        // Each sprite array holds the defender sprite at index 0 and the striker at 1. An unknown
        // name leaves both images unchanged but still refreshes the fight button.
        if(teamName == "Argentina"){
            defenderImage.sprite = argentina[0];
            strikerImage.sprite = argentina[1];
        }
        else if (teamName == "Brazil"){
            defenderImage.sprite = brazil[0];
            strikerImage.sprite = brazil[1];
        }
        else if (teamName == "Natherland"){
            defenderImage.sprite = natherland[0];
            strikerImage.sprite = natherland[1];
        }
        else if (teamName == "Nigeria"){
            defenderImage.sprite = nigeria[0];
            strikerImage.sprite = nigeria[1];
        }
        else
        {
            Debug.Log("No Team Image");
        }

        //activating the fight button
        SetFightButtonActive();
    }

    //Fightbutton Checker
    void SetFightButtonActive()
    {
        fightButton.GetComponent<CheckValidation>().Validation();
    }
}
