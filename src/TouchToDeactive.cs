/*
 * On a pointer press on this object, asks the MainMenuUI found at Start to open SettingsPanel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchToDeactive : MonoBehaviour, IPointerDownHandler {
    MainMenuUI mmUI;
	void Start () {
        mmUI = FindObjectOfType(typeof(MainMenuUI)) as MainMenuUI;
	}

    public void OnPointerDown(PointerEventData eventData) {
        Debug.Log("touch");
        mmUI.OpenPanel("SettingsPanel");
    }
}
