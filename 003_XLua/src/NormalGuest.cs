/*
 * Drives one passer-by in the shop scene. Awake registers the guest in the scene's guest
 * dictionary and picks a skin. The scene then calls SetTarget and Init, and Init places the guest
 * at a screen edge and starts a walk coroutine. With a target mannequin the guest walks to one of
 * its reach points and then buys or refuses; without one it walks to a random spot and looks
 * confused. The buy, refuse and confused paths each start WalkOutCoroutine once their steps
 * finish, and that coroutine walks back to the start point and calls Dispose.
 */
using System.Collections;
using AssetBundleBrowser.AssetBundlePacker;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class NormalGuest : MonoBehaviour
{
    public enum ENormalGuestType
    {
        None,
        Skinny,
        Fatty,
    }

    public enum EWalkDirectionType
    {
        Left, // 从左走到右
        Right, // 从右走到左
    }

    public P001Scene P001Scene;
    /// <summary>
    /// None makes Init return at once, so the guest is never placed and never walks.
    /// </summary>
    public ENormalGuestType NormalGuestType;
    public SkeletonAnimation SkeletonAnimation;
    public Mannequin Target;
    public Transform BagPoint;
    public string PackBagPrefabPath;
    [Header("行走速度")]
    public float WalkSpeed;
    [Header("从右边进入的本地坐标X值")] 
    public float EnterRightPosX;
    [Header("从左边进入的本地左边X值")] 
    public float EnterLeftPosX;
    [Header("本地Y值为0时的Scale值")]
    public float StandardScale;
    [Header("Y值每变化1Scale变化多少")] 
    public float PerPosYScaleChange;
    
    /// <summary>
    /// Set by Init. It is where the walk in begins and also the x that the walk out returns to
    /// before Dispose.
    /// </summary>
    public Vector3 WalkStartLocalPos;
    /// <summary>
    /// Where WalkToTargetCoroutine stops. With a target it is the chosen reach point, scaled by the
    /// mannequin's x scale and added to the mannequin's position.
    /// </summary>
    public Vector3 WalkEndLocalPos;
    public EWalkDirectionType WalkDirectionType;
    public NormalGuestData NormalGuestData;
    /// <summary>
    /// Set only after a purchase loads its bag prefab; Dispose destroys it together with the guest.
    /// </summary>
    public PackBag PackBag;

    /// <summary>
    /// Stored by SetTarget and invoked by Buy when the success animation starts, before the bag
    /// prefab has loaded.
    /// </summary>
    public System.Action OnBuyCallback;

    private void Awake()
    {
        // Registering here lets the scene find and dispose every live guest by its data key.
        P001Scene = GameObject.Find("PBase").GetComponent<P001Scene>();
        NormalGuestData = new NormalGuestData();
        P001Scene.NormalGuestDic.Add(NormalGuestData, this);

        // The roll below covers 1 to Length-1 inclusive, so skin index 0 is never chosen.
        Spine.Skin[] skins = SkeletonAnimation.skeletonDataAsset.GetSkeletonData(true).skins.Items;

       int randomSkinIndex = Random.Range(1, skins.Length); 
        // A roll equal to the previous guest's skin is redrawn. With 5 skins: a repeat of 1
        // redraws from 2..4, a repeat of 4 redraws from 1..3, and a repeat of 3 becomes either 1
        // or 4.
        if (randomSkinIndex == P001Scene.PreSkinIndex) 
        { 
            if (randomSkinIndex == 1) 
            { 
                randomSkinIndex = Random.Range(2, skins.Length); 
            } 
            else if (randomSkinIndex == skins.Length - 1) 
            { 
                randomSkinIndex = (Random.Range(1, skins.Length - 1));
            } 
            else if (randomSkinIndex > 1 && randomSkinIndex < (skins.Length - 1)) 
            { 
                randomSkinIndex = Random.Range(0, 2) == 0 ? 1 : (skins.Length - 1); 
            } 
        }

        SkeletonAnimation.initialSkinName = skins[randomSkinIndex].name;

        // Stored so the next guest's Awake can avoid repeating this index.
        P001Scene.PreSkinIndex = randomSkinIndex; 
    }

    public void SetTarget(Mannequin target, System.Action onBuyCallback = null)
    {
        Target = target;
        // Mirrors the target into the data object, so code holding only NormalGuestData can reach
        // the mannequin's data; a null target clears it.
        NormalGuestData.Target = Target != null ? target.MannequinData : null;
        OnBuyCallback = onBuyCallback;
    }

    /// <summary>
    /// Must run after SetTarget, because the branch taken depends on Target.
    /// </summary>
    public void Init()
    {
        if(NormalGuestType == ENormalGuestType.None)
        {
            return;
        }

        // Range(0, 2) yields 0 or 1, so Left and Right are equally likely.
        WalkDirectionType = (EWalkDirectionType)Random.Range(0, 2);
        
        if (Target != null)
        {
            // This first position only feeds CalculateScaleByLocalPos. Its y, taken from the
            // mannequin's indication point, sets the guest's scale, and the next line replaces the
            // position.
            transform.localPosition = new Vector3((WalkDirectionType == EWalkDirectionType.Left ? EnterLeftPosX : EnterRightPosX), Target.transform.localPosition.y + Target.Indication.localPosition.y * Target.transform.localScale.z, Target.transform.localPosition.z);
            CalculateScaleByLocalPos();
            // The walk starts at the edge x but at the height of the reach point for the chosen
            // side, which equals WalkEndLocalPos.y, so the walk loop only changes x. The z is
            // reset to the mannequin's z, overwriting the z that CalculateScaleByLocalPos set.
            transform.localPosition = WalkStartLocalPos = new Vector3(transform.localPosition.x, Target.transform.localPosition.y + (WalkDirectionType == EWalkDirectionType.Left ? Target.LeftGuestReachPos.localPosition.y : Target.RightGuestReachPos.localPosition.y) * Target.transform.localScale.x, Target.transform.localPosition.z);
            // Speed is in local units per frame and shrinks with scale, so a guest at half size
            // covers half the distance per frame.
            WalkSpeed *= transform.localScale.x;

            WalkEndLocalPos = Target.transform.localPosition + (WalkDirectionType == EWalkDirectionType.Left ? Target.LeftGuestReachPos.localPosition : Target.RightGuestReachPos.localPosition) * Target.transform.localScale.x;

            // For the same direction, Skinny and Fatty use opposite rotations: a Skinny guest
            // entering from the left keeps 0°, while a Fatty one gets 180°.
            if ((NormalGuestType == ENormalGuestType.Skinny && WalkDirectionType == EWalkDirectionType.Left) || (NormalGuestType == ENormalGuestType.Fatty && WalkDirectionType == EWalkDirectionType.Right))
            {
                transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            }
            else if ((NormalGuestType == ENormalGuestType.Skinny && WalkDirectionType == EWalkDirectionType.Right) || (NormalGuestType == ENormalGuestType.Fatty && WalkDirectionType == EWalkDirectionType.Left))
            {
                transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            }

            StartCoroutine(WalkToTargetCoroutine(() =>
            {
                // Range(0, 11) gives 0 to 10, so 7 of 11 rolls pass; a mannequin without
                // decorations never sells.
                NormalGuestData.WillBuyGoods = Random.Range(0, 11) <= 6 && Target.MannequinData.DecoConfigKeyDic.Count > 0; 
                if(NormalGuestData.WillBuyGoods){
                   Buy();
                }
                else
                {
                    NotBuy();
                }

            }));
        }
        else
        {
            // Without a target, the guest enters at a random height between -3 and 1 and walks to
            // a random x between -3 and 3 at that height.
            transform.localPosition = WalkStartLocalPos = new Vector3((WalkDirectionType == EWalkDirectionType.Left ? EnterLeftPosX : EnterRightPosX), Random.Range(1f, -3f), transform.localPosition.z);
            CalculateScaleByLocalPos();
            WalkSpeed *= transform.localScale.x;
            WalkEndLocalPos = new Vector3(Random.Range(3f, -3f), transform.localPosition.y, transform.localPosition.z);
            
            if ((NormalGuestType == ENormalGuestType.Skinny && WalkDirectionType == EWalkDirectionType.Left) || (NormalGuestType == ENormalGuestType.Fatty && WalkDirectionType == EWalkDirectionType.Right))
            {
                transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            }
            else if ((NormalGuestType == ENormalGuestType.Skinny && WalkDirectionType == EWalkDirectionType.Right) || (NormalGuestType == ENormalGuestType.Fatty && WalkDirectionType == EWalkDirectionType.Left))
            {
                transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            }

            StartCoroutine(WalkToTargetCoroutine(() =>
            {
                Confuse();
            }));
        }
    }

    /// <summary>
    /// Moves WalkSpeed along x each frame until the end x is reached or passed. It then snaps to
    /// WalkEndLocalPos to drop the overshoot before the callback runs.
    /// </summary>
    private IEnumerator WalkToTargetCoroutine(System.Action onWalkToTargetCallback)
    {
        SkeletonAnimation.loop = true;
        SkeletonAnimation.AnimationName = "ani_npcWalk_01";
        
        if (WalkDirectionType == EWalkDirectionType.Left)
        {
            while (this.transform.localPosition.x < WalkEndLocalPos.x)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x + WalkSpeed, this.transform.localPosition.y, this.transform.localPosition.z);
                yield return null;
            }
        }
        else
        {
            while (this.transform.localPosition.x > WalkEndLocalPos.x)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x - WalkSpeed, this.transform.localPosition.y, this.transform.localPosition.z);
                yield return null;
            }
        }

        this.transform.localPosition = WalkEndLocalPos;
        onWalkToTargetCallback?.Invoke();
    }

    private IEnumerator WalkOutCoroutine()
    {
        SkeletonAnimation.loop = true;
        // Walk 02 is used for a guest leaving without buying, and walk 03 for one who bought.
        SkeletonAnimation.AnimationName = Target == null || !NormalGuestData.WillBuyGoods ? "ani_npcWalk_02" : "ani_npcWalk_03";
        // Turning 180 degrees from the entering rotation makes the guest face back toward its
        // start edge.
        transform.localRotation = Quaternion.Euler(0f, transform.localRotation.eulerAngles.y - 180, 0f);

        // The direction is the reverse of the walk in, so a Left guest now moves toward smaller x
        // until it passes its start x.
        if (WalkDirectionType == EWalkDirectionType.Left)
        {
            while (this.transform.localPosition.x > WalkStartLocalPos.x)
            {
                if(this == null)
                {
                    yield return null;
                }

                this.transform.localPosition = new Vector3(this.transform.localPosition.x - WalkSpeed, this.transform.localPosition.y, this.transform.localPosition.z);
                yield return null;
            }
        }
        else
        {
            while (this.transform.localPosition.x < WalkStartLocalPos.x)
            {
                if (this == null)
                {
                    yield return null;
                }

                this.transform.localPosition = new Vector3(this.transform.localPosition.x + WalkSpeed, this.transform.localPosition.y, this.transform.localPosition.z);
                yield return null;
            }
        }

        Dispose();
    }

    public void Dispose()
    {
        this.gameObject.SetActive(false);
        // The guest's sequences are killed with it, so none acts or sells for a removed guest.
        DOTween.Kill(this);
        P001Scene.NormalGuestDic.Remove(NormalGuestData);
        if(PackBag != null)
        {
            PackBag.gameObject.SetActive(false);
            Destroy(PackBag.gameObject);
        }
        Destroy(this.gameObject);
    }

    private void Confuse()
    {
        // SetId(this) ties the sequence to the guest, so DOTween.Kill(this) in Dispose stops it.
        Sequence sequence = DOTween.Sequence().SetId(this);
        sequence.AppendCallback(() =>
        {
            SkeletonAnimation.loop = false;
            SkeletonAnimation.AnimationName = "ani_npcLookAround";
        });
        // Each interval is the clip's length from the skeleton data, so the next step starts as
        // the non-looping clip ends.
        sequence.AppendInterval(SkeletonAnimation.SkeletonDataAsset.GetSkeletonData(true).FindAnimation("ani_npcLookAround").Duration);
        sequence.AppendCallback(() =>
        {
            SkeletonAnimation.loop = false;
            SkeletonAnimation.AnimationName = "ani_npcFail";
        });
        sequence.AppendInterval(SkeletonAnimation.SkeletonDataAsset.GetSkeletonData(true).FindAnimation("ani_npcFail").Duration);
        sequence.AppendCallback(() =>
        {
            StartCoroutine(WalkOutCoroutine());
        });
    }

    private void Buy()
    {
        Sequence sequence = DOTween.Sequence().SetId(this);
        sequence.AppendCallback(() =>
        {
            SkeletonAnimation.loop = false;
            SkeletonAnimation.AnimationName = "ani_npcChoose";
        });
        sequence.AppendInterval(SkeletonAnimation.SkeletonDataAsset.GetSkeletonData(true).FindAnimation("ani_npcChoose").Duration);
        sequence.AppendCallback(() =>
        {
            // Success loops because it plays until the bag arrives. The next callback runs in the
            // same step, since no interval separates them.
            SkeletonAnimation.loop = true;
            SkeletonAnimation.AnimationName = "ani_npcSuccess";
        });
        sequence.AppendCallback(() =>
        {
            OnBuyCallback?.Invoke();
            ResourcesManager.LoadByRelativePathPromise(typeof(GameObject), PackBagPrefabPath).Then(resource =>
            {
                GameObject instanceObj = Instantiate(resource as GameObject, transform, false);
                // Mannequin positions are local to FollowScrollViewObjects, so the point above the
                // mannequin (offset scaled by its size) is converted to world space. The bag is
                // parented to the guest but starts at the mannequin.
                instanceObj.transform.position = P001Scene.FollowScrollViewObjects.TransformPoint(Target.transform.localPosition + new Vector3(-0.25f, 5, 0) * Target.transform.localScale.x);
                PackBag = instanceObj.GetComponent<PackBag>();
                // The bag flies to the BagPoint local position, and the walk out starts only when
                // its completion callback fires.
                PackBag.PackAndFlyToNormalGuest(BagPoint.localPosition, () =>
                {
                    StartCoroutine(WalkOutCoroutine());
                });
            }, ex =>
            {
                Debug.LogError($"Load {PackBagPrefabPath} failed\r\n{ex}");
            });
        });
    }

    private void NotBuy()
    {
        Sequence sequence = DOTween.Sequence().SetId(this);
        sequence.AppendCallback(() =>
        {
            SkeletonAnimation.loop = false;
            SkeletonAnimation.AnimationName = "ani_npcChoose";
        });
        sequence.AppendInterval(SkeletonAnimation.SkeletonDataAsset.GetSkeletonData(true).FindAnimation("ani_npcChoose").Duration);
        sequence.AppendCallback(() =>
        {
            SkeletonAnimation.loop = false;
            SkeletonAnimation.AnimationName = "ani_npcFail";
        });
        sequence.AppendInterval(SkeletonAnimation.SkeletonDataAsset.GetSkeletonData(true).FindAnimation("ani_npcFail").Duration);
        sequence.AppendCallback(() =>
        {
            // A destroyed component compares equal to null in Unity, so a guest already destroyed
            // does not start its walk out.
            if(this == null)
            {
                return;
            }

            StartCoroutine(WalkOutCoroutine());
        });
    }

    private void CalculateScaleByLocalPos()
    {
        float localYPos = transform.localPosition.y;
        // Scale falls as y rises. With StandardScale 1 and PerPosYScaleChange 0.1, y = -2 gives
        // 1.2 and y = 3 gives 0.7; results below 0 are clamped to 0.
        float curScale = StandardScale - localYPos * PerPosYScaleChange;
        curScale = curScale >= 0 ? curScale : 0;
        transform.localScale = Vector3.one * curScale;
        // z is set equal to y so depth follows height: a guest placed higher gets a larger z.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.y);
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
    }
}
