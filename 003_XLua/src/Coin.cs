/*
 * A collectable coin that, when collected, adds one to the shared coin count, removes itself from
 * its CoinTab's list and destroys itself. It does this either at once or after flying to the
 * CoinTab's position. Awake looks up the P001Scene on the object named "PBase" to get the parent
 * used during flight. CoinTab, BreathTweener and the breath flag are set by CoinTab.CreateCoin,
 * which has to run before CollectCoin.
 */
using DG.Tweening;
using UnityEngine;

public class Coin : MonoBehaviour
{
    public float FlyDuration = 0.1f;
    
    public SpriteRenderer SpriteRenderer;
    public CoinTab CoinTab;
    
    public Tweener BreathTweener;
    public bool IsBreathTweenerPlaying = false;
    public Tweener FlyTweener;
    public bool IsFlyTweenerPlaying = false;

    private P001Scene p001Scene;

    public void Awake()
    {
        p001Scene = GameObject.Find("PBase").GetComponent<P001Scene>();
    }

    public void CollectCoin(bool withAnime)
    {
        if (withAnime)
        {
            if (IsBreathTweenerPlaying)
            {
                BreathTweener.Pause();
            }
            // The second argument true keeps the world position, so the coin does not jump when it
            // changes parent; the sorting change below draws it on the UI layer while it flies.
            transform.SetParent(p001Scene.FollowScrollViewObjects, true);
            SpriteRenderer.sortingLayerName = "AnchorUI"; 
            SpriteRenderer.sortingOrder = 1;
            // This is set before the tween starts so that CoinTab.Update leaves the coin active
            // even while decorating.
            IsFlyTweenerPlaying = true;
            GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:getheart");
            // The destination is the CoinTab's position at the moment of the call. The count rises
            // only when the flight completes.
            FlyTweener = transform
                .DOMove(CoinTab.transform.position, FlyDuration, false);
            FlyTweener.onComplete = () =>
            {
                GameDataManager.Instance.Coin++;
                IsFlyTweenerPlaying = false;
                CoinTab.CoinList.Remove(this);
                BreathTweener.Kill();
                Destroy(gameObject);
            };
            return;
        }
        GameDataManager.Instance.Coin++;
        IsFlyTweenerPlaying = false;
        CoinTab.CoinList.Remove(this);
        BreathTweener.Kill();
        Destroy(gameObject);
    }
}
