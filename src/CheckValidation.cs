/*
 * Enables the attached Select button with a white image once a player team is stored; otherwise it
 * disables the button and greys it. Runs on Awake and whenever called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckValidation : MonoBehaviour {

    void Awake()
    {
        Validation();
    }

    // Validation check for Select button
    public void Validation()
    {
        if (PlayerPrefs.GetString("PlayerTeam") == string.Empty)
        {
            GetComponent<Button>().interactable = false;
            GetComponent<Image>().color = Color.gray;
        }
        else 
        {
            GetComponent<Button>().interactable = true;
            GetComponent<Image>().color = Color.white;
        }
    }
}
