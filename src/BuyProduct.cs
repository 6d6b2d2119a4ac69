/*
 * Disables its button when the RemoveAds preference is already set, and forwards clicks to the
 * store manager's no-ads purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class BuyProduct : MonoBehaviour {

	void Awake() {
		RemoveAdsRecheck ();
	}

	void RemoveAdsRecheck(){
		if (PlayerPrefsX.GetBool ("RemoveAds") == true) {
			//button NoAds
			gameObject.GetComponent<Button> ().interactable = false;
		}
		Debug.Log ("RemoveAd : " + PlayerPrefsX.GetBool ("RemoveAds"));
	}

	public void BuyNoAds() {
		UnityIAPManager.Instance.BuyNoAds ();
	}

	public void RestoreNoAds() {
		UnityIAPManager.Instance.BuyNoAds ();
	}
}
