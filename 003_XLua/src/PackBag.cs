/*
 * Controls a bag object that stays hidden until PackAndFlyToNormalGuest shows it, plays a Spine
 * packing animation, moves it to a local target and then destroys it. One DOTween sequence orders
 * the steps: start the animation, wait its length, start the move, wait FlyDuration, then hide the
 * bag, invoke the caller's callback and destroy the object.
 */
using System;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class PackBag : MonoBehaviour
{
    public SkeletonAnimation SkeletonAnimation;
    public Vector3 TargetLocalPoint;
    public float FlyDuration;
    public float FlyEndScale;
    
    public P001Scene P001Scene;
    
    private void Awake()
    {
        // Throws if no object named "PBase" exists or it has no P001Scene.
        P001Scene = GameObject.Find("PBase").GetComponent<P001Scene>();
        
        gameObject.SetActive(false);
    }
    
    public void PackAndFlyToNormalGuest(Vector3 targetLocalPoint, Action onEndFlyCallback)
    {
        gameObject.SetActive(true);

        TargetLocalPoint = targetLocalPoint;
        
        Sequence sequence = DOTween.Sequence();
        sequence.AppendCallback(() =>
        {
            // Unity's == treats a destroyed object as null, so each step stops if the bag was
            // destroyed before the sequence reached it.
            if (this == null)
                return;
            
            SkeletonAnimation.loop = false;
            SkeletonAnimation.AnimationName = "ani_clothingPackaging";
        });
        // The wait equals the packing animation's length, looked up by name in the skeleton data,
        // so the move begins as the animation ends.
        sequence.AppendInterval(SkeletonAnimation.SkeletonDataAsset.GetSkeletonData(true).FindAnimation("ani_clothingPackaging").Duration);
        sequence.AppendCallback(() =>
        {
            if (this == null)
                return;
            
            transform.DOLocalMove(TargetLocalPoint, FlyDuration);
        });
        sequence.AppendInterval(FlyDuration);
        sequence.AppendCallback(() =>
        {
            if (this == null)
                return;
            
            SkeletonAnimation.loop = false;
            SkeletonAnimation.AnimationName = "";
            gameObject.SetActive(false);
            
            // The callback runs while the object still exists; Destroy only removes it at the end
            // of the frame.
            onEndFlyCallback?.Invoke();
            
            Destroy(gameObject);
        });
    }
}
