/*
 * Plays the splash animation and then opens the MainMenu scene, with each DOTween completion
 * callback starting the next step. The brand text slides to local x 0, then locoText scales to 1
 * while moving to local y 50. When that move ends, a coroutine waits delayTime seconds before
 * loading.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour {
    public GameObject locoText;
    public GameObject brandText;
    public float delayTime;
    public float locoDelayTiome;
    public float brandDelayTiome;


	// Use this for initialization
	void Start () {
        ObjectInPosition1();
	}

    void ObjectInPosition1()
    {
        brandText.transform.DOLocalMoveX(0, brandDelayTiome)
            .SetEase(Ease.InOutFlash)
            .OnComplete(ObjectInPosition2);
    }

    void ObjectInPosition2()
    {
        locoText.transform.DOScale(1, locoDelayTiome);
        locoText.transform.DOLocalMoveY(50, locoDelayTiome)
            .SetEase(Ease.OutBack)
            .OnComplete(LoadNextScene);
    }

    void LoadNextScene()
    {
        StartCoroutine(WaitForVisibilityTime());
    }

    IEnumerator WaitForVisibilityTime()
    {
        yield return new WaitForSeconds(delayTime);
        SceneManager.LoadScene("MainMenu");
    }
}
