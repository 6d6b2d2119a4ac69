using UnityEngine;
using DG.Tweening;

public class CameraController : MonoBehaviour {

	public GameObject targetBall;
	private Camera cam;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0, 0, -10);
		cam = Camera.main;
	}

	// Update is called once per frame
	void Update () {
		// While the game is over, new tweens start every frame, each aiming at the ball's current
		// x.
		if (GameController.gameOver) {
			cam.DOOrthoSize (2, 0.2f);
			targetBall = GameObject.FindGameObjectWithTag ("Ball");
			transform.DOMoveX (targetBall.transform.position.x, 0.2f);
		}
	}
}
