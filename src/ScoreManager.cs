using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps both sides' goals, shows them and ends the match at goalCountToWin. The scores are static
/// so that they last over the reload after each goal.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public enum Team { left, right }

    public static int goalCountToWin = 3;
    public static int numberOfAdsShown;

    static int leftTeamScore;
    static int rightTeamScore;

    public static int GetLeftTeamScore { get { return leftTeamScore; } }
    public static int GetRightTeamScore { get { return rightTeamScore; } }

    public Text leftScoreText;
    public Text rightScoreText;

    void Start()
    {
        // A new match starts at 0-0; a reload during a match keeps the score.
        if (PlayerPrefsX.GetBool("Playing") == false)
        {
            InitiallizedGamePlay();
        }
        ShowScores();
    }

    public void UpdateScore(Team team)
    {
        if (team == Team.left)
        {
            leftTeamScore++;
        }
        else
        {
            rightTeamScore++;
        }
        ShowScores();

        int score = team == Team.left ? leftTeamScore : rightTeamScore;
        if (score == goalCountToWin)
        {
            GetComponent<GameController>().GameOver(team);
        }
    }

    public void InitiallizedGamePlay()
    {
        leftTeamScore = 0;
        rightTeamScore = 0;
        PlayerPrefsX.SetBool("Playing", true);
    }

    void ShowScores()
    {
        leftScoreText.text = leftTeamScore.ToString();
        rightScoreText.text = rightTeamScore.ToString();
    }
}
