/*
 * Drives one player's kicks and jumps. A kick turns the leg with torque and, only when
 * GroundDetection reports ground, pushes the body upward and plays a sound. Keyboard control jumps
 * on Space. For AI players, a timer keeps firing KickAI at random intervals.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{

    public Rigidbody2D legL;
    public Rigidbody2D centerOfMass;
    public bool keyBoard;
    public bool lTeam;
    public bool rTeam;

    GroundDetection groundDetection;

	public bool forcedKick;
	public bool AI;

	/// <summary>
	/// Seconds left until the next AI kick; counted down in Update only while readyForKick is
	/// false.
	/// </summary>
	private float readyForKickTime = 2;	
	private bool readyForKick = true;

	private AudioManager am;

	void Awake () 
	{
	}

    void Start()
    {
		groundDetection = centerOfMass.GetComponent<GroundDetection>();
		am = GameObject.Find ("AudioManager").GetComponent<AudioManager> ();
		if(AI)
		{
			// AI players begin their kick loop two seconds after the scene starts.
			Invoke("StartAIBehave", 2);
		}
    }

	void FixedUpdate () 
	{
		
	}
		
	void Update () 
	{
		// Key-down holds for one frame only, so it is read here and not in the physics step.
		if (Input.GetKeyDown(KeyCode.Space) && keyBoard)
		{
			// Unlike Kick, the Space jump does not check isGrounded, so it can also push the
			// player while airborne.
			legL.AddTorque(50);
			centerOfMass.AddRelativeForce(new Vector2(0,8000));
		}

		// readyForKick starts true, so this countdown runs only after StartAIBehave has cleared
		// it; for non-AI players it never runs.
		if(!readyForKick)
		{
			readyForKickTime -= Time.deltaTime;
			if(readyForKickTime <= 0)
			{
				readyForKick = true;
				StartAIBehave();
			}
		}
	}


	void StartAIBehave()
	{
		// The integer overload excludes the upper bound, so the next kick waits 1, 2 or 3 seconds.
		readyForKickTime = Random.Range(1,4);
		readyForKick = false;
		KickAI();
	}


    public void Kick()
    {

        // The two teams use opposite torque signs so mirrored players swing their legs the same
        // way relative to their facing.
        if (lTeam)
        {
			legL.AddTorque (45);
			if(groundDetection.isGrounded)
			{
				centerOfMass.AddRelativeForce(new Vector2(0,8000));
				am.PlayKickSound();
			}
        }
        if (rTeam)
        {
			legL.AddTorque(-45);
			if(groundDetection.isGrounded)
			{
				centerOfMass.AddRelativeForce(new Vector2(0,8000));
				am.PlayKickSound();
			}
        }
    }


    public void KickAI()
    {

        if (lTeam)
        {
			legL.AddTorque (45);
			if(groundDetection.isGrounded)
			{
				// Compared with Kick, the AI adds a sideways push of 2000, with the sign flipped
				// for the other team.
				centerOfMass.AddRelativeForce(new Vector2(2000,8000));
				am.PlayKickSound();
			}
        }
        if (rTeam)
        {
			legL.AddTorque(-45);
			if(groundDetection.isGrounded)
			{
				centerOfMass.AddRelativeForce(new Vector2(-2000,8000));
				am.PlayKickSound();
			}
        }
    }
}
