/*
 * Enlarges the orthographic size when the screen is wider than the target aspect.
 */
using UnityEngine;

public class CameraAspectRatio : MonoBehaviour {

	public float targetAspectWidth;
	public float targetAspectHeight;

	private float targetAspect;

	// Use this for initialization
	void Start () {
		targetAspect = targetAspectWidth / targetAspectHeight;

		float windowAspect = (float)Screen.width / (float)Screen.height;

		// Example: a 4:3 target (1.33) on a 16:9 screen (1.78) gives 0.75, so a size of 5 becomes
		// about 6.67.
		float scaleHeight = targetAspect / windowAspect;

		Camera camera = GetComponent<Camera>();

		if(scaleHeight < 1.0f)
		{  
			camera.orthographicSize = camera.orthographicSize / scaleHeight;
		}
	}

}
