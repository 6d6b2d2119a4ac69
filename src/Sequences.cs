using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;


public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        //first mission: Sequentially execute tweens one after the other
        var s = DOTween.Sequence();
        s.Append(target.DOMoveY(2, 1));
        s.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        s.Append(target.DOScaleY(0.2f, 1));
        //second mission: Execute all tweens at the same time
        s.Insert(0, target.DOMoveX(4, s.Duration()).SetRelative());
        //loop our sequence
        s.SetLoops(4, LoopType.Yoyo);

    }
}
