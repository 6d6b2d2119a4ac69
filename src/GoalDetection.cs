/*
 * Trigger zone at one goal. The first ball to enter it plays a sound, may show an ad, and scores
 * for the opposite team. It then raises the inherited static gameOver flag that GameController
 * watches.
 */
using UnityEngine;

public class GoalDetection : GameController 
{

	public enum GoalPost
	{
		left, right
	}

	public GoalPost goalPost;
	private ScoreManager sManager;
	private AudioManager am;
	/// <summary>
	/// Cleared after the first goal, so this post scores at most once per loaded scene.
	/// </summary>
	private bool goalTrigger = true;

	// Use this for initialization
	void Start () 
	{
		sManager = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
		am = GameObject.Find ("AudioManager").GetComponent<AudioManager>();
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Ball" && goalTrigger) 
		{
			am.PlayGoalSound ();
			ScoreManager.numberOfAdsShown ++;
			// The counter is static and survives reloads, so an ad shows on every second goal
			// overall, e.g. on goals 2, 4 and 6.
			if (ScoreManager.numberOfAdsShown % 2 == 0) {
				AdmobAdManager.instance.ShowVideoInterstitial ();
				Debug.Log ("Show Ads");
			}
			switch(goalPost)
			{
			case GoalPost.left:
				// A ball in the left post is a point for the right team.
				sManager.UpdateScore(ScoreManager.Team.right);
				goalTrigger = false;
                gameOver = true;
				break;
			case GoalPost.right:
				sManager.UpdateScore(ScoreManager.Team.left);
				goalTrigger = false;
                gameOver = true;
				break;
			default:
				break;
			}
		}
	}
}
