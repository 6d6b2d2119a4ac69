/*
 * Shows one of two sprite pairs on an on/off toggle button and writes the state back to the
 * preference named after the game object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSprite : MonoBehaviour {

	public Sprite primaryTargetSprite;
	public Sprite primaryPressedSprite;
	public Sprite secondaryTargetSprite;
	public Sprite secondaryPressedSprite;

    private Image imageScript;
    private Button buttonScript;

	bool on = true;

   
    void Awake () {
        imageScript = GetComponent<Image> ();
        buttonScript = GetComponent<Button> ();
		CheckSound ();
    }

	/// <summary>
	/// Only objects named Music or SoundFX load a saved state. Any other name keeps the default of
	/// on, and SetSprite then stores true under that name.
	/// </summary>
	void CheckSound(){
		if (PlayerPrefsX.GetBool ("Music") == true && gameObject.name == "Music") {
			on = true;
		}
		if (PlayerPrefsX.GetBool ("Music") == false && gameObject.name == "Music") {
			on = false;
		}
		if (PlayerPrefsX.GetBool ("SoundFX") == true && gameObject.name == "SoundFX") {
			on = true;
		}
		if (PlayerPrefsX.GetBool ("SoundFX") == false && gameObject.name == "SoundFX") {
			on = false;
		}
		SetSprite ();
	}

	public void OnOff () {
		on = !on;
		SetSprite ();
	}

	/// <summary>
	/// SpriteState is a struct, so the pressed sprite is set on a copy and then reassigned to the
	/// button. Changing the copy alone would not affect the button.
	/// </summary>
	void SetSprite (){
		if (on == true) {
			imageScript.sprite = primaryTargetSprite;
			SpriteState ss = buttonScript.spriteState;
			ss.pressedSprite = primaryPressedSprite;
			buttonScript.spriteState = ss;
			PlayerPrefsX.SetBool (gameObject.name, true);
		} 
		if (on == false) {
			imageScript.sprite = secondaryTargetSprite;
			SpriteState ss = buttonScript.spriteState;
			ss.pressedSprite = secondaryPressedSprite;
			buttonScript.spriteState = ss;
			PlayerPrefsX.SetBool (gameObject.name, false);
		}
	}
    
}
