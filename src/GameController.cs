/*
 * Runs the end of each round and the tournament progress kept in PlayerPrefs. GoalDetection raises
 * the static gameOver flag, and Update then slows time to 0.2 and schedules BallThroughAgain.
 * BallThroughAgain reloads the scene for another round unless a team has reached goalCountToWin.
 * GameOver shows the result panel and the winner's image. A left-team win also moves the
 * tournament to its next stage, and winning the Final unlocks the next league.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour 
{
	
	
	/// <summary>
	/// Static, so it is shared with GoalDetection, which sets it, and keeps its value across scene
	/// reloads; Start clears it for that reason.
	/// </summary>
	static public bool gameOver = false;
	public GameObject gameOverPanel;
	public GameObject rematchBtn;
	public Image redWinImage;
	public Image blueWinImage;
	private bool gameOverCall;
	private bool slowMotion;
	private ScoreManager sm;

	public float slowDownTime = 5f;	

	void Start()
	{
		// Time.timeScale carries across scene loads, so without this the next round would stay at
		// the 0.2 slow motion.
		Time.timeScale = 1f;
		gameOver = false;
		sm = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
		gameOverPanel.SetActive (false);
		rematchBtn.SetActive (true);
	}
	

	void Update () 
	{
		if(!gameOverCall)
		{
			if(gameOver)
			{
				// gameOverCall is never cleared, so slow motion starts at most once per loaded
				// scene even if gameOver is raised again.
				gameOverCall = true;
				gameOver = false;
                slowMotion = true;
                Time.timeScale = 0.2f;
			}
		}
       
        if(slowMotion)
        {
            slowMotion = false;
            // Invoke counts scaled time, so at a time scale of 0.2 this one-second delay lasts
            // about five real seconds.
            Invoke("BallThroughAgain", 1);
        }
	}

	public void GameOver(ScoreManager.Team winTeam)
	{
		gameOverPanel.SetActive (true);

		// In a tournament only the menu route stays open, so a lost match can't simply be
		// replayed.
		if(PlayerPrefsX.GetBool("Tournament"))
		{
			rematchBtn.SetActive(false);
            
		}
		
		switch(winTeam)
		{
		case ScoreManager.Team.left:
			redWinImage.gameObject.SetActive(true);
			blueWinImage.gameObject.SetActive(false);
            // The tournament advances only when the left team wins; a right-team win leaves the
            // stage unchanged.
            TournamentCheck();
			break;
		case ScoreManager.Team.right:
			blueWinImage.gameObject.SetActive(true);
			redWinImage.gameObject.SetActive(false);
			break;
		default:
			Debug.Log("NOTHING");
			break;
		}
	}

    public void BallThroughAgain()
    {
        // The round restarts only while neither score equals the winning count; otherwise the
        // scene stays put with the GameOver panel.
        if(ScoreManager.GetLeftTeamScore != ScoreManager.goalCountToWin && ScoreManager.GetRightTeamScore != ScoreManager.goalCountToWin)
        {
            SceneManager.LoadScene(Application.loadedLevel);
        }
    }

	public void BackToMain()
	{
		SceneManager.LoadScene("MainMenu");
	}

	public void Rematch()
	{
		// Scores are reset before the reload so the rematch starts from zero.
		sm.InitiallizedGamePlay();
		SceneManager.LoadScene(Application.loadedLevel);
	}

    void TournamentCheck()
    {
		Debug.Log ("Tournament Check Call");
        if(PlayerPrefsX.GetBool("Tournament"))
        {
            Debug.Log("Tournament Check working");
            string state = PlayerPrefs.GetString("TournamentState");
            // Stages cycle QuarterFinal, SemiFinal, Final, then back to QuarterFinal. Any other
            // value, including an empty one, restarts at QuarterFinal.
            if(state == "QuarterFinal")
            {
                PlayerPrefs.SetString("TournamentState", "SemiFinal");
            }
            else if(state == "SemiFinal")
            {
                PlayerPrefs.SetString("TournamentState", "Final");
            }
            else if(state =="Final")
            {
                PlayerPrefs.SetString("TournamentState", "QuarterFinal");
                //Unlocked New League
                UnlockLeague();
            }

            else
            {
                PlayerPrefs.SetString("TournamentState", "QuarterFinal");
            }
        }
    }
    void UnlockLeague()
    {
        // BronzeCup unlocks SilverCup (index 1) and SilverCup unlocks GoldCup (index 2), each
        // written only the first time. Any other league only logs.
        if(PlayerPrefs.GetString("CurrentLeague")=="BronzeCup")
        {
            if ( PlayerPrefsX.GetBool("SilverCup") == false)
            {
                PlayerPrefsX.SetBool("SilverCup", true);
                PlayerPrefs.SetInt("UnlockedLeague", 1);
            }
        }
        else if(PlayerPrefs.GetString("CurrentLeague")=="SilverCup")
        {
            if ( PlayerPrefsX.GetBool("GoldCup") == false)
            {
                PlayerPrefsX.SetBool("GoldCup", true);
                PlayerPrefs.SetInt("UnlockedLeague", 2);
            }
        }
        else
        {
            Debug.Log("Bronze League Unlocked");
        }
    }
}
