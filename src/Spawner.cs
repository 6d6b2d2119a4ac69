/*
 * Picks the left and right team prefab sets, spawns their goalkeeper and striker players, then
 * drops a random ball two seconds later. Awake loads ball and team prefabs from Resources and
 * reads PlayerPrefs to decide whether the right side is AI-controlled. Start then chooses teams
 * either from the stored tournament names or at random, and both paths end in TeamPlayerSpawn.
 * Left-side players are always human-controlled, and right-side ones follow playWithAI.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
    public Transform spawnPointLeftGK;
    public Transform spawnPointLeftStriker;
    public Transform spawnPointRightGK;
    public Transform spawnPointRightStriker;
    public GameObject[] lStrikerButtons;
    public Transform[] spawnPointsBall;
	public GameObject[] teamL;
	public GameObject[] teamR;
    public GameObject selectedBall;


    /// <summary>
    /// Holds every prefab under Resources/BallPrefabs; BallSpawn picks one at random.
    /// </summary>
    private GameObject[] ballAll;


	// Individual teams
	private GameObject[] team0;
	private GameObject[] team1;
	private GameObject[] team2;
	private GameObject[] team3;


    // Total team in every league
    private int totalTeam = 4;

    // Play With AI
    bool playWithAI;


    void Awake()
    {
        ballAll = Resources.LoadAll<GameObject>("BallPrefabs");
        team0 = Resources.LoadAll<GameObject>("Teams/team0");
        team1 = Resources.LoadAll<GameObject>("Teams/team1");
        team2 = Resources.LoadAll<GameObject>("Teams/team2");
        team3 = Resources.LoadAll<GameObject>("Teams/team3");
        // In tournament mode the right side is always AI. Otherwise a stored Player value of 1
        // hides the first left striker button, shows the second and makes the right side AI, while
        // 2 hides the second and leaves the right side human. Any other value changes no buttons
        // and leaves playWithAI false.
        if (PlayerPrefsX.GetBool("Tournament") == false)
        {
            if (PlayerPrefs.GetInt("Player") == 1)
            {
                lStrikerButtons[0].SetActive(false);
                lStrikerButtons[1].SetActive(true);
                playWithAI = true;
            }
            if (PlayerPrefs.GetInt("Player") == 2)
            {
                lStrikerButtons[1].SetActive(false);
                playWithAI = false;
            }
        }
        else
        {
            lStrikerButtons[0].SetActive(false);
            lStrikerButtons[1].SetActive(true);
            playWithAI = true;
        }

    }

	void Start () {
        if (PlayerPrefsX.GetBool("Tournament") == true)
        {
            SetTournamentTeam();
        }
        else
        {
            RandomTeamSelect();
        }
	}
    

    

    // Player Spawn
    public void TeamPlayerSpawn()
    {

		// Only prefabs tagged as goalkeeper or striker for their side are spawned, each at its
		// side's spawn point; other tags are skipped. Each spawned prefab needs a
		// PlayerController.
		foreach(GameObject player in teamL)
        {
			if(player.tag == "lGK" ){
				GameObject g = Instantiate(player, spawnPointLeftGK.position, Quaternion.identity) as GameObject;
				g.GetComponent<PlayerController>().AI = false;
			}
			if(player.tag == "lStriker" ){
				GameObject g = Instantiate(player, spawnPointLeftStriker.position, Quaternion.identity) as GameObject;
				g.GetComponent<PlayerController>().AI = false;
			}
        }
		foreach(GameObject player in teamR)
        {
			if(player.tag =="rGK"){
				GameObject g = Instantiate(player, spawnPointRightGK.position, Quaternion.identity) as GameObject;
				g.GetComponent<PlayerController>().AI = playWithAI;
			}
			if(player.tag =="rStriker"){
				GameObject g = Instantiate(player, spawnPointRightStriker.position, Quaternion.identity) as GameObject;
				g.GetComponent<PlayerController>().AI = playWithAI;
			}
        }

            // Invoke calls BallSpawn by name, so the ball appears two seconds after the players.
            Invoke("BallSpawn", 2);
    }


    // ball spawn
    public void BallSpawn()
    {
        // Spawn point and ball prefab are drawn independently; the integer Random.Range excludes
        // its upper bound, so both indices stay in range.
        int rand = Random.Range(0, spawnPointsBall.Length);
        int rand2 = Random.Range(0, ballAll.Length);
        selectedBall = Instantiate(ballAll[rand2], spawnPointsBall[rand].position, Quaternion.identity) as GameObject;
    }


    // Random Team Select 
    public void RandomTeamSelect()
    {

        int randomSelectTeamLeft = Random.Range(0, totalTeam);
        int randomSelectTeamRight = Random.Range(0, totalTeam);

        // Re-rolls the right team until it differs from the left. Example: left 2 and right 2,
        // then a re-roll of 0 makes the match 2 against 0.
        if (randomSelectTeamRight == randomSelectTeamLeft)
        {
            do {
                randomSelectTeamRight = Random.Range(0, totalTeam);
            } while (randomSelectTeamRight == randomSelectTeamLeft);
        }

		if (randomSelectTeamLeft == 0) {
			teamL = team0;
		}
		if (randomSelectTeamLeft == 1) {
			teamL = team1;
		}
		if (randomSelectTeamLeft == 2) {
			teamL = team2;
		}
		if (randomSelectTeamLeft == 3) {
			teamL = team3;
		}
		if (randomSelectTeamRight == 0) {
			teamR = team0;
		}
		if (randomSelectTeamRight == 1) {
			teamR = team1;
		}
		if (randomSelectTeamRight == 2) {
			teamR = team2;
		}
		if (randomSelectTeamRight == 3) {
			teamR = team3;
		}

        TeamPlayerSpawn();
    }

    //Tournament Team Select
    void SetTournamentTeam()
    {
        string playerTeam = PlayerPrefs.GetString("PlayerTeam");
        string aiTeam = PlayerPrefs.GetString("AgainstTeam");
		// Team names map to the same prefab sets as the random indices. A name matching none
		// leaves that side's array as set in the Inspector.
		if (playerTeam == "Natherland") {
			teamL = team0;
		}
		if (playerTeam == "Nigeria") {
			teamL = team1;
		}
		if (playerTeam == "Argentina") {
			teamL = team2;
		}
		if (playerTeam == "Brazil") {
			teamL = team3;
		}


		if (aiTeam == "Natherland") {
			teamR = team0;
		}
		if (aiTeam == "Nigeria") {
			teamR = team1;
		}
		if (aiTeam == "Argentina") {
			teamR = team2;
		}
		if (aiTeam == "Brazil") {
			teamR = team3;
		}
        TeamPlayerSpawn();
    }
}
