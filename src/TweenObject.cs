/*
 * Slides the attached RectTransform's anchored Y to zero over one second.
 */
using UnityEngine;
using DG.Tweening;

public class TweenObject : MonoBehaviour {

    public Ease ease;

    public void InOutGoalText()
    {
        GetComponent<RectTransform>().DOAnchorPosY(0, 1);
    }
}
