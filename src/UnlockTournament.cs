/*
 * Enables and whitens league buttons from index 0 up to the stored UnlockedLeague value, and
 * disables and greys the rest. Example: a value of 1 with four entries enables 0 and 1 and greys 2
 * and 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockTournament : MonoBehaviour {

    [SerializeField]
    GameObject[] LeagueIDs;

    void Start()
    {
        Unlock();
    }
	
    void Unlock()
    {
        int LastUnlockLeagueID = PlayerPrefs.GetInt("UnlockedLeague");

        for (int i = 0; i <= LastUnlockLeagueID; i++)
        {
            LeagueIDs[i].GetComponent<Button>().interactable = true;
            LeagueIDs[i].GetComponent<Image>().color = Color.white;
        }
        for (int i = LastUnlockLeagueID + 1; i < LeagueIDs.Length; i++)
        {
            LeagueIDs[i].GetComponent<Button>().interactable = false;
            LeagueIDs[i].GetComponent<Image>().color = Color.gray;
        }
    }
}
