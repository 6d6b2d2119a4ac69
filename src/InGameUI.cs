/*
 * Loads the MainMenu scene when BackToMain is called.
 */
using UnityEngine;

public class InGameUI : MonoBehaviour 
{

	//UI things

	public void BackToMain()
	{
		Application.LoadLevel("MainMenu");
	}
}
