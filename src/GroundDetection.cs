/*
 * Tracks whether the body it sits on is touching ground; PlayerController reads isGrounded before
 * letting a kick add lift.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour 
{
    public bool isGrounded;

	// Update is called once per frame
	void Update () 
	{
		
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        // Touching a player also counts as grounded, but only leaving Land clears the flag, so it
        // can stay true after leaving a player.
        if(col.collider.tag == "Land" || col.collider.tag == "Player")
        {
            isGrounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.collider.tag == "Land")
        {
            isGrounded = false;
        }
    }
}
