/*
 * Binds a UI button to Kick on the player found by tag, after a 0.01 second delay, and destroys
 * the button once the game is over.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSetup : MonoBehaviour {

	public enum PlayerTag{lGK, lStriker, rGK, rStriker};
	public PlayerTag playerTag;

	private PlayerController playerController;

	// Use this for initialization
	void Start () {
		Invoke ("ConfigButtonEvent", 0.01f);
	}

	void Update () {
		if (GameController.gameOver) {
			Destroy (gameObject);
		}
	}

	void ConfigButtonEvent () {
		switch (playerTag) {
		case(PlayerTag.lGK):
			playerController = GameObject.FindGameObjectWithTag ("lGK").GetComponent<PlayerController> ();
			SetButtonFunction ();
			break;
		case(PlayerTag.lStriker):
			playerController = GameObject.FindGameObjectWithTag ("lStriker").GetComponent<PlayerController> ();
			SetButtonFunction ();
			break;
		// Right-side buttons are hidden when their player is AI-controlled, so only
		// human-controlled right players get a listener.
		case(PlayerTag.rGK):
			playerController = GameObject.FindGameObjectWithTag ("rGK").GetComponent<PlayerController> ();
			if (playerController.AI) {
				gameObject.SetActive (false);
			} else {
				SetButtonFunction ();
			}
			break;
		case(PlayerTag.rStriker):
			playerController = GameObject.FindGameObjectWithTag ("rStriker").GetComponent<PlayerController> ();
			if (playerController.AI) {
				gameObject.SetActive (false);
			} else {
				SetButtonFunction ();
			}
			break;
		}
	}

	/// <summary>
	/// Each call adds another listener, so running it twice on one button would call Kick twice per
	/// click.
	/// </summary>
	void SetButtonFunction (){
		GetComponent<Button> ().onClick.AddListener (delegate {
			playerController.Kick();
		});
	}
}
