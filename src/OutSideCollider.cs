/*
 * Reloads the current scene whenever the ball or a player leaves this trigger area, which restarts
 * the round.
 */
using UnityEngine;

public class OutSideCollider : MonoBehaviour 
{
	
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Ball")
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		if(col.tag == "Player")
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
