using UnityEngine;

public class TouchToDeactive : MonoBehaviour {
    MainMenuUI mmUI;
	void Start () {
        mmUI = FindObjectOfType(typeof(MainMenuUI)) as MainMenuUI;
	}

    /// <summary>
    /// Opens the settings panel through the MainMenuUI found in Start.
    /// </summary>
    void OnPointrDown() {
        Debug.Log("touch");
        mmUI.OpenPanel("SettingsPanel");
    }
}
