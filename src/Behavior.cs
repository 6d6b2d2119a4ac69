/*
 * Drives a player's kick: the spacebar (only when keyBoard is set) or Kick spins the leg and
 * pushes the body upward in its local frame.
 */
using UnityEngine;

public class Behavior : MonoBehaviour {

	public Rigidbody2D legL;
	public Rigidbody2D centerOfMass;
	public bool lTeam;
	public bool rTeam;

	public bool keyBoard;

	private GroundDetection groundDetection;

	// Use this for initialization
	void Start () {
		groundDetection = centerOfMass.GetComponent<GroundDetection> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space) && keyBoard) {
			legL.AddTorque (50);
			centerOfMass.AddRelativeForce (new Vector2(0f, 8000));
		}

	}

	/// <summary>
	/// The left team spins the leg with positive torque and the right team with negative torque.
	/// The 8000 upward push applies only while grounded, unlike on the spacebar path.
	/// </summary>
	public void Kick(){
		if (lTeam) {
			legL.AddTorque (15f);
			if (groundDetection.isGrounded) {
				centerOfMass.AddRelativeForce (new Vector2(0f, 8000));
			} 
		}
		if (rTeam) {
			legL.AddTorque (-15f);
			if (groundDetection.isGrounded) {
				centerOfMass.AddRelativeForce (new Vector2(0f, 8000));
			}
		}
	}
}
