/*
 * Drives a dress-up guest through a timed status cycle: it waits, asks Lua for an outfit, slides
 * in with a dialog bubble and waits for the player. After that it either slides out or plays a
 * bag-packing animation. The StoryGuestStatus setter passes the previous value to
 * StoryGuestStatusChanged, which reacts only to specific from-to pairs. Update counts CurTime in
 * the Delay, WaitOperate and WaitSlide states. SetSpritesPath parses an outfit string, and
 * LoadDecoSprite loads its sprites through a named coroutine queue before the status is set from
 * GameDataManager's flags.
 */
using System;
using System.Collections.Generic;
using AssetBundleBrowser.AssetBundlePacker;
using DG.Tweening;
using TORVILOR;
using Spine.Unity;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StoryGuest : MonoBehaviour
{
    /// <summary>
    /// Backing field: writing it directly skips both change handlers that the property runs.
    /// </summary>
    public EStoryGuestStatus StoryGuestStatusValue = EStoryGuestStatus.None;

    public EStoryGuestStatus StoryGuestStatus
    {
        get
        {
            return StoryGuestStatusValue;
        }
        set
        {
            // Assigning the current value does nothing, so handlers run only on a real change.
            if (value != StoryGuestStatusValue)
            {
                this.StoryGuestStatusWillChange(value);
                var currentValueHistory = StoryGuestStatusValue;
                StoryGuestStatusValue = value;
                // The handler gets the old value and reads the new one from the property; for
                // example, Setted to Operated starts the packing path.
                this.StoryGuestStatusChanged(currentValueHistory);
            }
        }
    }
    
    /// <summary>
    /// Invoked from Update each time the status moves to WaitSet.
    /// </summary>
    public System.Action CallLuaSetStoryGuest;
    public System.Action OnPackBagEnd;
    /// <summary>
    /// Fired once the dialog finishes fading in, from SlideIn or from the WaitOperate branch of the
    /// status handler.
    /// </summary>
    public System.Action OnDialogShowed;
    public System.Action OnClickStoryGuest;
    
    /// <summary>
    /// Indexed by (int)EScreenSize: 0 for wide screens, 1 for narrow.
    /// </summary>
    public Vector3[] SlideStartLocalPoses = new Vector3[2];
    public Vector3[] SlideEndLocalPoses = new Vector3[2];
    
    /// <summary>
    /// The Dress renderers' positions at Awake; each Dress load places its renderer at an offset
    /// from these.
    /// </summary>
    public Vector3[] DressOriginLocalPoses = new Vector3[2];

    public SpriteRenderer Model;
    public SpriteRenderer Dress;
    public SpriteRenderer Dress_s;
    public DynamicAsset Dress_DA;
    public DynamicAsset Dress_DA_s;
    public SpriteRenderer Clothes;
    public SpriteRenderer Clothes_s;
    public SpriteRenderer Pants;
    public SpriteRenderer Pants_s;
    public SpriteRenderer Coat;
    public SpriteRenderer Coat_s;
    public SpriteRenderer Shoes;
    public SpriteRenderer Hair;
    public SpriteRenderer Hair_s;
    public SpriteRenderer Headwear;
    public SpriteRenderer Headwear_s;
    public SpriteRenderer Handwear;
    public SpriteRenderer Handwear_s;
    public SpriteRenderer Necklace;
    public SpriteRenderer Earring;
    public SpriteRenderer Makeup;

    public SkeletonAnimation PackBagSkeletonAnimation;
    
    public float DelayTime;
    public float WaitOperateTime;
    public float SlideInterval;
    
    /// <summary>
    /// Filled by SetSpritesPath; the n-th path of a type goes to the n-th renderer of that type.
    /// </summary>
    public Dictionary<GameDataManager.EItemType, List<string>> DecoSpritePathDic = new Dictionary<GameDataManager.EItemType, List<string>>();
    
    public CanvasGroup DialogCanvasGroup;
    public SwitchObjectByLanguage DialogTxt;
    public Button DialogFrameBtn;
    public Button DialogYesBtn;
    public Button DialogNoBtn;

    /// <summary>
    /// Seconds counted in the current timed state. It is reset to 0 at each timed transition and by
    /// the No button.
    /// </summary>
    public float CurTime;
    
    /// <summary>
    /// Two-renderer types pair a main renderer with its _s twin, which take the first and second
    /// paths.
    /// </summary>
    private Dictionary<GameDataManager.EItemType, SpriteRenderer[]> spriteRendererDic = new Dictionary<GameDataManager.EItemType, SpriteRenderer[]>();
    /// <summary>
    /// Parallel to the Dress entry of spriteRendererDic: index 0 is Dress_DA and index 1 is
    /// Dress_DA_s.
    /// </summary>
    private DynamicAsset[] dressDynamicAssets = new DynamicAsset[2];
    
    protected TouchEventTrigger touchEventTrigger;
    
    private EScreenSize screenSize;
    
    public void Awake()
    {
        // The order within each array is fixed; LoadDecoSprite matches renderer index to path
        // index.
        this.spriteRendererDic.Add(GameDataManager.EItemType.Dress, new SpriteRenderer[] { this.Dress, this.Dress_s });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Clothes, new SpriteRenderer[] { this.Clothes, this.Clothes_s });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Pants, new SpriteRenderer[] { this.Pants, this.Pants_s });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Coat, new SpriteRenderer[] { this.Coat, this.Coat_s });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Shoes, new SpriteRenderer[] { this.Shoes });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Hair, new SpriteRenderer[] { this.Hair, this.Hair_s });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Headwear, new SpriteRenderer[] { this.Headwear, this.Headwear_s });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Handwear, new SpriteRenderer[] { this.Handwear, this.Handwear_s });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Necklace, new SpriteRenderer[] { this.Necklace });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Earring, new SpriteRenderer[] { this.Earring });
        this.spriteRendererDic.Add(GameDataManager.EItemType.Makeup, new SpriteRenderer[] { this.Makeup });

        this.dressDynamicAssets[0] = this.Dress_DA;
        this.dressDynamicAssets[1] = this.Dress_DA_s;
        
        DressOriginLocalPoses[0] = Dress.transform.localPosition;
        DressOriginLocalPoses[1] = Dress_s.transform.localPosition;
        
        this.PackBagSkeletonAnimation.gameObject.SetActive(false);
        
        touchEventTrigger = TouchEventTrigger.Get(gameObject);
        // Clicks are forwarded to OnClickStoryGuest only while the trigger is enabled. SlideIn and
        // the WaitOperate branch enable it, while SlideOut, SlideIn's start and the Operated
        // branch disable it.
        touchEventTrigger.onClick = (sender, data) =>
        {
            OnClickStoryGuest?.Invoke();
        };

        DialogCanvasGroup.alpha = 0;
        DialogFrameBtn.interactable = false;
        DialogNoBtn.interactable = false;
        DialogYesBtn.interactable = false;
        // No ends the wait early: CurTime resets and the guest slides out, ending in WaitSlide.
        DialogNoBtn.onClick.AddListener((() =>
        {
            CurTime = 0;
            SlideOut();
        }));

        // At or below this height-to-width ratio the screen counts as Wide and the guest is drawn
        // at 0.8 scale. For example, 2048x1536 gives 1.333 and is Wide, while 1920x1080 gives
        // 1.778 and is Narrow.
        if ((float)Screen.height / (float)Screen.width <= 1.3339844f)
        {
            transform.localScale = Vector3.one * 0.8f;
            screenSize = EScreenSize.Wide;
            return;
        }
        transform.localScale = Vector3.one;
        screenSize = EScreenSize.Narrow;
    }

    public void SetSpritesPath(string str)
    {
        // The two clauses together hold exactly when IsEnterDressScene is true, whatever
        // IsOperatedStoryGuest is. In that case the guest is placed at its end point at once
        // instead of sliding in.
        if (GameDataManager.Instance.IsOperatedStoryGuest && GameDataManager.Instance.IsEnterDressScene ||
            !GameDataManager.Instance.IsOperatedStoryGuest && GameDataManager.Instance.IsEnterDressScene)
        {
            transform.localPosition = SlideEndLocalPoses[(int)screenSize];
        }
        
        // Each '|' entry's type is read from the text after its first ':', and its paths are the
        // pieces after its first '#'. A type given twice throws on Add.
        var strs = str.Split('|');
        DecoSpritePathDic.Clear();
        for (int i = 0; i < strs.Length; i++)
        {
            GameDataManager.EItemType eItemType = GameDataManager.Instance.GetEItemTypeByString(strs[i].Split(':')[1]);
            DecoSpritePathDic.Add(eItemType, new List<string>());
            
            var strs2 = strs[i].Split('#');
            for (int j = 1; j < strs2.Length; j++)
            {
                DecoSpritePathDic[eItemType].Add(strs2[j]);
            }
        }
        // The status changes only after loading ends. When the previous status is WaitSet, setting
        // Setted runs SlideIn inside the handler before the flag checks below.
        this.LoadDecoSprite(() =>
        {
            this.StoryGuestStatus = EStoryGuestStatus.Setted;
            if (GameDataManager.Instance.IsOperatedStoryGuest && GameDataManager.Instance.IsEnterDressScene)
            {
                this.StoryGuestStatus = EStoryGuestStatus.Operated;
            }
            else if (!GameDataManager.Instance.IsOperatedStoryGuest && GameDataManager.Instance.IsEnterDressScene)
            {
                this.StoryGuestStatus = EStoryGuestStatus.WaitOperate;
            }

            // Both flags are cleared, so later loads take neither branch above unless something
            // sets them again.
            GameDataManager.Instance.IsOperatedStoryGuest = false;
            GameDataManager.Instance.IsEnterDressScene = false;
        });
    }
    
    public void SetSkinPath(string str)
    {
        // Loads asynchronously; a failed load logs the path and leaves the current sprite in
        // place.
        ResourcesManager.LoadByRelativePathPromise(typeof(Sprite), str).Then((resource) => 
        { 
            Model.sprite = resource as Sprite;
        }, (ex) =>
        {
            Debug.LogError(string.Format("Load {0} failed\r\n{1}", str, ex));
        });
    }
    
    private void StoryGuestStatusWillChange(EStoryGuestStatus futureStatus)
    {
            
    }
    
    /// <summary>
    /// Reacts only to four from-to pairs; any other change, such as to SlideIn or WaitSlide, does
    /// nothing here.
    /// </summary>
    private void StoryGuestStatusChanged(EStoryGuestStatus historyStatus)
    {
        if (this.StoryGuestStatus == EStoryGuestStatus.Operated && historyStatus == EStoryGuestStatus.Setted)
        {
            touchEventTrigger.enabled = false;
            // Turns off the scene's EventSystem so UI input stops during packing;
            // PlayPackBagAnimation disables it again as well.
            FindObjectOfType<EventSystem>().enabled = false;
            this.transform.localPosition = this.SlideEndLocalPoses[(int)screenSize];
            Sequence sequence = DOTween.Sequence();
            sequence.AppendInterval(1);
            sequence.AppendCallback(() =>
            {
                PlayPackBagAnimation();
            });
        }
        else if (this.StoryGuestStatus == EStoryGuestStatus.WaitOperate && historyStatus == EStoryGuestStatus.Setted)
        {
            touchEventTrigger.enabled = true;
            
            Sequence sequence = DOTween.Sequence();
            sequence.AppendInterval(1);
            sequence.AppendCallback(() =>
            {
                CurTime = 0;
                // Before the fade-in, the bubble text is emptied and the Yes and No buttons are
                // hidden.
                DialogTxt.GetTargetLanguageObject("BubbleTxt").GetComponent<TMP_Text>().text = string.Empty;
                DialogNoBtn.gameObject.SetActive(false);
                DialogYesBtn.gameObject.SetActive(false);
                DialogNoBtn.targetGraphic.color = DialogNoBtn.targetGraphic.color;
                DialogYesBtn.targetGraphic.color = DialogYesBtn.targetGraphic.color;

                GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:popup");
                // OnDialogShowed fires when the 0.5 s fade completes.
                DialogCanvasGroup.DOFade(1, 0.5f).onComplete = () =>
                {
                    OnDialogShowed?.Invoke();
                };
            });
        }
        else if (this.StoryGuestStatus == EStoryGuestStatus.Delay && historyStatus == EStoryGuestStatus.None)
        {
            // Entering Delay puts the guest at its slide start point while Update counts toward
            // DelayTime.
            this.transform.localPosition = this.SlideStartLocalPoses[(int)screenSize];
        }
        else if (this.StoryGuestStatus == EStoryGuestStatus.Setted && historyStatus == EStoryGuestStatus.WaitSet)
        {
            //设置完成后,因为是Delay状态过来的,要执行一下动画
            this.SlideIn();
        }
    }
    
    /// <summary>
    /// Moves from the start point to the end point over 1 s with an OutBack ease (overshoot 1.2).
    /// It then enters WaitOperate, resets the bubble and makes both button graphics transparent,
    /// fades the dialog in and fires OnDialogShowed.
    /// </summary>
    public void SlideIn()
    {
        this.StoryGuestStatus = EStoryGuestStatus.SlideIn;
        
        this.transform.localPosition = this.SlideStartLocalPoses[(int)screenSize];
        touchEventTrigger.enabled = false;

        Sequence sequence = DOTween.Sequence();
        sequence.Append(this.transform.DOLocalMove(this.SlideEndLocalPoses[(int)screenSize], 1f).SetEase(Ease.OutBack, 1.2f));
        sequence.AppendCallback(() =>
            {
                // The previous status here is SlideIn, so the handler's WaitOperate branch does
                // not run a second fade. Update now counts toward WaitOperateTime and then calls
                // SlideOut.
                this.StoryGuestStatus = EStoryGuestStatus.WaitOperate;
                touchEventTrigger.enabled = true;
                
                DialogTxt.GetTargetLanguageObject("BubbleTxt").GetComponent<TMP_Text>().text = string.Empty;
                DialogNoBtn.gameObject.SetActive(false);
                DialogYesBtn.gameObject.SetActive(false);
                Color color = DialogNoBtn.targetGraphic.color;
                DialogNoBtn.targetGraphic.color = new Color(color.r, color.g, color.b, 0);
                color = DialogYesBtn.targetGraphic.color;
                DialogYesBtn.targetGraphic.color = new Color(color.r, color.g, color.b, 0);
                
                GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:popup");
            });
        
        sequence.Append(DialogCanvasGroup.DOFade(1, 0.5f));
        
        sequence.AppendCallback(() =>
        {
            OnDialogShowed?.Invoke();
        });
    }
    
    /// <summary>
    /// Snaps to the end point, hides the dialog at once and tweens back to the start point over 1
    /// s. WaitSlide then starts Update's SlideInterval countdown toward the next
    /// CallLuaSetStoryGuest.
    /// </summary>
    public void SlideOut()
    {
        this.StoryGuestStatus = EStoryGuestStatus.SlideOut;
        
        this.transform.localPosition = this.SlideEndLocalPoses[(int)screenSize];
        touchEventTrigger.enabled = false;
        
        GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:close");
        DialogCanvasGroup.alpha = 0;
        DialogFrameBtn.interactable = false;
        DialogNoBtn.interactable = false;
        DialogYesBtn.interactable = false;
        
        Sequence sequence = DOTween.Sequence();
        sequence.Append(this.transform.DOLocalMove(this.SlideStartLocalPoses[(int)screenSize], 1f));
        sequence.AppendCallback(() =>
        {
            this.StoryGuestStatus = EStoryGuestStatus.WaitSlide;
        });
    }
    
    /// <summary>
    /// Plays the packing Spine animation once and waits for its length, found by name in the
    /// skeleton data. It then fires OnPackBagEnd and hides the animation object.
    /// </summary>
    private void PlayPackBagAnimation()
    {
        FindObjectOfType<EventSystem>().enabled = false;
        this.PackBagSkeletonAnimation.gameObject.SetActive(true);
        this.PackBagSkeletonAnimation.loop = false;
        this.PackBagSkeletonAnimation.AnimationName = "";
        Sequence sequence = DOTween.Sequence();
        sequence.AppendCallback(() =>
        {
            this.PackBagSkeletonAnimation.loop = false;
            this.PackBagSkeletonAnimation.AnimationName = "ani_clothingPackaging";
        });
        sequence.AppendInterval(this.PackBagSkeletonAnimation.SkeletonDataAsset.GetSkeletonData(true).animations.Find(a => a.Name == "ani_clothingPackaging").Duration);
        sequence.AppendCallback(() =>
        {
            OnPackBagEnd?.Invoke();
            this.PackBagSkeletonAnimation.gameObject.SetActive(false);
        });
    }
    
    /// <summary>
    /// Loads sprites for every type in DecoSpritePathDic and clears renderers of types not listed.
    /// onLoaded fires after every requested path that has a renderer has loaded, at once when
    /// there is none.
    /// </summary>
    private void LoadDecoSprite(Action onLoaded = null)
    {
        int loadedCount = 0;
        int needLoadCount = 0;
        foreach (var eType in this.DecoSpritePathDic.Keys)
        {
            // Only paths that have a renderer of their type are loaded, so only those are counted.
            if (this.spriteRendererDic.ContainsKey(eType))
            {
                // A type with three paths but two renderers counts 2; a type with no renderer
                // entry counts nothing.
                needLoadCount += Mathf.Min(this.DecoSpritePathDic[eType].Count, this.spriteRendererDic[eType].Length);
            }
        }
        
        // This call's steps go into the same named queue that is cleared here and in OnDestroy.
        CoroutineManager.Instance.ClearQueue("LoadStoryGuestDecoSprite");
        foreach (var type in this.spriteRendererDic.Keys)
        {
            if (this.DecoSpritePathDic.ContainsKey(type))
            {
                // All of one type's loads run inside one queued action; foreach gives each
                // iteration its own copy of type for the lambda.
                CoroutineManager.Instance.QueueAction("LoadStoryGuestDecoSprite", () =>
                {
                    for (int j = 0; j < this.spriteRendererDic[type].Length; j++)
                    {
                        // j is shared by the whole for loop, so k keeps each async callback
                        // pointed at its own renderer index.
                        int k = j;
                        if (this.DecoSpritePathDic[type].Count > j)
                        {
                            string path = this.DecoSpritePathDic[type][j];
                            if (type != GameDataManager.EItemType.Dress)
                            {
                                ResourcesManager.LoadByRelativePathPromise(typeof(Sprite), path).Then((resource) => 
                                { 
                                    this.spriteRendererDic[type][k].sprite = resource as Sprite;
                                    
                                    // Only successful loads are counted, so a failed load keeps
                                    // loadedCount below needLoadCount and onLoaded never fires.
                                    loadedCount++;
                                    if (loadedCount == needLoadCount)
                                    {
                                        onLoaded?.Invoke();
                                    }
                                }, (ex) =>
                                {
                                    Debug.LogError(string.Format("Load {0} failed\r\n{1}", path, ex));
                                });
                            }
                            else
                            {
                                ResourcesManager.LoadByRelativePathPromise(typeof(DynamicAssetData), path).Then((resource) => 
                                { 
                                    DynamicAssetData d = resource as DynamicAssetData;
                                    dressDynamicAssets[k].dynamicAssetData = d;
                                    // The first sprite in the loaded data is the one shown.
                                    dressDynamicAssets[k].spriteName = d.sprites[0].name;
                                    dressDynamicAssets[k].LoadTexture(true);
                                    // Offsets the Dress renderer from its Awake position by the
                                    // trim center offset divided by 100: an offset of (50, -20)
                                    // moves it by (0.5, -0.2).
                                    this.spriteRendererDic[type][k].transform.localPosition = new Vector3(DressOriginLocalPoses[k].x + d.trimInfo.GetCenterOffset().x / 100, DressOriginLocalPoses[k].y + d.trimInfo.GetCenterOffset().y / 100, this.spriteRendererDic[type][k].transform.localPosition.z);
                                    
                                    loadedCount++;
                                    if (loadedCount == needLoadCount)
                                    {
                                        onLoaded?.Invoke();
                                    }
                                    
                                    
                                }, (ex) =>
                                {
                                    Debug.LogError(string.Format("Load {0} failed\r\n{1}", path, ex));
                                });
                            }
                        }
                        else
                        {
                            // Renderers beyond the number of listed paths are emptied; Dress also
                            // drops its DynamicAsset data.
                            if (type != GameDataManager.EItemType.Dress)
                            {
                                this.spriteRendererDic[type][k].sprite = null;
                            }
                            else
                            {
                                dressDynamicAssets[k].assetData = null;
                                this.spriteRendererDic[type][k].sprite = null;
                            }
                        }
                    }
                });
            }
            else
            {
                // Types missing from the outfit are emptied at once rather than through the queue.
                if (type != GameDataManager.EItemType.Dress)
                {
                    for (int j = 0; j < this.spriteRendererDic[type].Length; j++)
                    {
                        this.spriteRendererDic[type][j].sprite = null;
                    }
                }
                else
                {
                    for (int j = 0; j < this.spriteRendererDic[type].Length; j++)
                    {
                        this.dressDynamicAssets[j].assetData = null;
                        this.spriteRendererDic[type][j].sprite = null;
                    }
                }
            }
        }

        // With nothing to load the outfit is already set.
        if (needLoadCount == 0)
        {
            // This runs before the call returns, so SetSpritesPath sets the status synchronously
            // in this case.
            onLoaded?.Invoke();
        }
    }

    /// <summary>
    /// The three timed states share CurTime. Each one returns early while counting, and at its
    /// limit resets CurTime and moves on: Delay and WaitSlide go to WaitSet and call Lua, while
    /// WaitOperate goes to SlideOut.
    /// </summary>
    private void Update()
    {
        if (this.StoryGuestStatus == EStoryGuestStatus.Delay)
        {
            if (this.CurTime < this.DelayTime)
            {
                this.CurTime += Time.deltaTime;
                return;
            }

            this.CurTime = 0;
            // The handler has no branch for Delay to WaitSet, so only the Lua call follows; the
            // Setted that loading later sets from WaitSet triggers SlideIn.
            this.StoryGuestStatus = EStoryGuestStatus.WaitSet;
            CallLuaSetStoryGuest?.Invoke();
        }

        if (this.StoryGuestStatus == EStoryGuestStatus.WaitOperate)
        {
            if (this.CurTime < this.WaitOperateTime)
            {
                this.CurTime += Time.deltaTime;
                return;
            }

            this.CurTime = 0;
            SlideOut();
        }

        if (this.StoryGuestStatus == EStoryGuestStatus.WaitSlide)
        {
            if (this.CurTime < this.SlideInterval)
            {
                this.CurTime += Time.deltaTime;
                return;
            }
            
            this.CurTime = 0;
            this.StoryGuestStatus = EStoryGuestStatus.WaitSet;
            CallLuaSetStoryGuest?.Invoke();
        }
    }

    private void OnDestroy()
    {
        // Clears the same queue name that LoadDecoSprite fills.
        CoroutineManager.Instance.ClearQueue("LoadStoryGuestDecoSprite");
    }
    
    public enum EStoryGuestStatus
    {
        None,
        Delay,
        WaitSlide,
        WaitSet,
        Setted,
        SlideIn,
        WaitOperate,
        Operated,
        SlideOut,
    }
    
    /// <summary>
    /// Used as indexes into SlideStartLocalPoses and SlideEndLocalPoses, so Wide must stay 0 and
    /// Narrow 1.
    /// </summary>
    private enum EScreenSize
    {
        Wide,//4:3
        Narrow,//<4:3
    }
}
