/*
 * Runs the main shop scene. Awake links the scroll rect to the objects that move with it, indexes
 * the GameUI and AnchorUI children by screen position, and loads the decoration tool
 * asynchronously. Update spawns guests on a timer, picking a random guest prefab and a target
 * mannequin. Each guest gets a purchase callback that spends a suit, adds coins and saves. While
 * decorating, every live guest is disposed each frame and the timer does not advance.
 * NormalGuestDic is filled by each guest's Awake and emptied by its Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssetBundleBrowser.AssetBundlePacker;
using UnityEngine;
using UnityEngine.UI;

public class P001Scene : MonoBehaviour
{
    public enum EUINodeType
    {
        GameUI,
        AnchorUI,
    }

    public enum EUINodeInnerNodeType
    {
        Screen_Left,
        Screen_Right,
        Screen_Top,
        Screen_Bottom,
        Screen_Center,
        Screen_TopLeft,
        Screen_TopRight,
        Screen_BottomLeft,
        Screen_BottomRight,
    }

    public Transform GameUI;
    public Transform AnchorUI;
    public Transform DragAreaTop;
    public Transform DragAreaBottom;
    public Transform DragAreaLeft;
    public Transform DragAreaRight;
    public Transform FollowScrollViewObjects;
    public Transform FollowCameraObjects;
    public CustomScrollRect ScrollRect;
    public RectTransform ScrollContent;
    public Button DecorateBtn;
    public Button ExitDecorateBtn;
    public Button ConfirmDecorateBtn;
    public Button SettingBtn;
    public Button ManageBtn;
    public Button GetBonusBtn;
    public Text ManageBtnTxt;
    public Button GetAllCoinBtn;
    public GameObject MoreGameBigButton;
    public CoinTab CoinTab;
    public Transform UISideBar_Decorate;

    public Decoration Ground;
    public Decoration Wall;
    public Transform MovableDecorationPool;
    /// <summary>
    /// Filled by GetUINode, which maps each child by its index into EUINodeInnerNodeType.
    /// </summary>
    public Dictionary<EUINodeType, Dictionary<EUINodeInnerNodeType, Transform>> UINodeDic = new Dictionary<EUINodeType, Dictionary<EUINodeInnerNodeType, Transform>>();
    /// <summary>
    /// Looked up by MannequinData when a guest's target is picked, so each mannequin's data has to
    /// be a key here.
    /// </summary>
    public Dictionary<MovableDecorationData, MovableDecoration> MovableDecorationDic = new Dictionary<MovableDecorationData, MovableDecoration>();
    public Dictionary<NormalGuestData, NormalGuest> NormalGuestDic = new Dictionary<NormalGuestData, NormalGuest>();
    public StoryGuest StoryGuest;

    public DecorationTool DecorationTool;
    public string[] NormalGuestPrefabPath;
    public float AfterLoadedSceneCreateNormalGuestWaitTime;
    public float CreateNormalGuestInterval;
    /// <summary>
    /// Counts seconds, first toward the start-up wait and then toward each spawn interval.
    /// </summary>
    public float CurTimeOfCreateNormalGuest;
    public bool IsThroughLoadedSceneCreateNormalGuestWaitTime;
    public int MannequinMaxCount = 0;

    public int MovableDecorationMaxCount = 0;
    /// <summary>
    /// Skin index of the most recently created guest, read and written by NormalGuest.Awake.
    /// </summary>
    public int PreSkinIndex;

    public void Awake()
    {
       ScrollRect.FollowScrollViewObjects = FollowScrollViewObjects;
       GetUINode();
       
       string decorationToolPrefabPath = "Contents/P001Main/Prefabs/DecorationTool.prefab";
       ResourcesManager.LoadByRelativePathPromise(typeof(GameObject), decorationToolPrefabPath).Then(obj =>
       {
           // The tool is placed under the GameUI centre node, so GetUINode has to have run before
           // this callback.
           GameObject decorationToolObj = Instantiate(obj as GameObject, UINodeDic[EUINodeType.GameUI][EUINodeInnerNodeType.Screen_Center], false);
           DecorationTool = decorationToolObj.GetComponent<DecorationTool>();
           DecorationTool.Hide();
       }, ex =>
       {
           Debug.LogError($"Load {decorationToolPrefabPath} failed\r\n{ex}");
       });

       // DecorationTool is set only when the async prefab load completes. A click before that, or
       // after a failed load, has no tool to reset.
       ScrollRect.OnClickDown = () =>
       {
           if (DecorationTool != null)
           {
               DecorationTool.ResetDecorationTool();
           }
       };
    }

    private void GetUINode()
    {
        UINodeDic.Add(EUINodeType.GameUI, new Dictionary<EUINodeInnerNodeType, Transform>());
        UINodeDic.Add(EUINodeType.AnchorUI, new Dictionary<EUINodeInnerNodeType, Transform>());

        // Children are mapped by index, not by name: child i becomes enum value i. A name mismatch
        // is only logged, and the child is still added under that index.
        for (int i = 0; i < GameUI.childCount; i++)
        {
            Transform child = GameUI.GetChild(i);
            if (child.gameObject.name != ((EUINodeInnerNodeType)i).ToString())
            {
                Debug.LogError($"Game UI节点的排列顺序和脚本预设的不一致");
            }

            UINodeDic[EUINodeType.GameUI].Add((EUINodeInnerNodeType)i, child);
        }

        for (int i = 0; i < AnchorUI.childCount; i++)
        {
            Transform child = AnchorUI.GetChild(i);
            if (child.gameObject.name != ((EUINodeInnerNodeType)i).ToString())
            {
                Debug.LogError($"Anchor UI节点的排列顺序和脚本预设的不一致");
            }

            UINodeDic[EUINodeType.AnchorUI].Add((EUINodeInnerNodeType)i, child);
        }
    }

    private void Update()
    {
        if (GameDataManager.Instance.IsDecorating)
        {
            if(NormalGuestDic.Count > 0)
            {
                // Keys are copied first because Dispose removes its own entry from NormalGuestDic,
                // which would break direct enumeration of the dictionary.
                List<NormalGuestData> normalGuestDataList = NormalGuestDic.Keys.ToList();
                for(int i = 0; i < normalGuestDataList.Count; i++)
                {
                    NormalGuestDic[normalGuestDataList[i]].Dispose();
                }
            }

            // Returning here freezes the spawn timer for as long as decorating lasts.
            return;
        }

        // Start-up phase: time accumulates until AfterLoadedSceneCreateNormalGuestWaitTime is
        // reached.
        if(CurTimeOfCreateNormalGuest < AfterLoadedSceneCreateNormalGuestWaitTime && !IsThroughLoadedSceneCreateNormalGuestWaitTime)
        {
            CurTimeOfCreateNormalGuest += Time.deltaTime;
        }
        else if(!IsThroughLoadedSceneCreateNormalGuestWaitTime)
        {
            // Setting the counter to the full interval makes the first guest spawn in this same
            // frame. With a 2 s wait and a 5 s interval, the first guest comes at about 2 s and
            // then one every 5 s.
            CurTimeOfCreateNormalGuest = CreateNormalGuestInterval;
            IsThroughLoadedSceneCreateNormalGuestWaitTime = true;
        }

        if(IsThroughLoadedSceneCreateNormalGuestWaitTime)
        {
            if (CurTimeOfCreateNormalGuest < CreateNormalGuestInterval)
            {
                CurTimeOfCreateNormalGuest += Time.deltaTime;
                return;
            }

            // The timer restarts when the load is requested, not when it completes.
            CurTimeOfCreateNormalGuest = 0;

            string randomPrefabPath = NormalGuestPrefabPath[UnityEngine.Random.Range(0, NormalGuestPrefabPath.Length)];
            ResourcesManager.LoadByRelativePathPromise(typeof(GameObject), randomPrefabPath).Then(resource =>
            {
                GameObject normalGuestObj = Instantiate(resource as GameObject, FollowScrollViewObjects, false);
                NormalGuest guest = normalGuestObj.GetComponent<NormalGuest>();

                // Mannequins with decorations are preferred. If none has any, any mannequin may be
                // chosen, and with no mannequins the guest gets a null target and wanders.
                List<MannequinData> tmpList = GameDataManager.Instance.MannequinDataList.Count > 0 ? GameDataManager.Instance.MannequinDataList.Where(data => data.DecoConfigKeyDic.Count > 0).ToList() : null;
                tmpList = tmpList != null && tmpList.Count > 0 ? tmpList : GameDataManager.Instance.MannequinDataList;
                guest.SetTarget(GameDataManager.Instance.MannequinDataList.Count > 0 ? MovableDecorationDic[tmpList[UnityEngine.Random.Range(0, tmpList.Count)]] as Mannequin : null, () =>
                {
                    // Invoked from NormalGuest.Buy. A suit is spent and coins are added only while
                    // suits remain.
                    if (guest.Target.MannequinData.RemainedSuitCount > 0)
                    {
                        guest.Target.MannequinData.RemainedSuitCount--;
                        int getCoin = GameDataManager.Instance.CalculateGetCoin(guest.Target.MannequinData);
                        guest.Target.MannequinData.RemainedCoinCount += getCoin;
                        guest.Target.MannequinData.SaveDataTemporarily();
                        GameDataManager.Instance.SaveDecorationData();
                        GameDataManager.Instance.CallLuaPlaySoundEffect?.Invoke("Common:button");
                        // The coin area is the coin touch collider's box relative to the mannequin
                        // node: x and y are the collider centre minus half its size, which gives
                        // the lower-left corner.
                        CoinTab.CreateCoin(guest.Target.transform, getCoin, new Rect(guest.Target.Node.transform.localPosition.x + guest.Target.CoinTouchAreaCollider2D.transform.localPosition.x - guest.Target.CoinTouchAreaCollider2D.size.x / 2, guest.Target.Node.transform.localPosition.y + guest.Target.CoinTouchAreaCollider2D.transform.localPosition.y - guest.Target.CoinTouchAreaCollider2D.size.y / 2, guest.Target.CoinTouchAreaCollider2D.size.x, guest.Target.CoinTouchAreaCollider2D.size.y), createdCoinList =>
                        {
                            guest.Target.CoinList.AddRange(createdCoinList);
                        });
                    }

                    // Once no suits remain, the mannequin is stripped: its decorations and
                    // magnificence are cleared, the data is saved, and the sprite returns to the
                    // main one.
                    if (guest.Target.MannequinData.RemainedSuitCount == 0)
                    {
                        guest.Target.MannequinData.DecoConfigKeyDic.Clear();
                        guest.Target.MannequinData.Magnificence = 0;
                        guest.Target.MannequinData.SaveDataTemporarily();
                        GameDataManager.Instance.SaveDecorationData();
                        guest.Target.SetSpritePath(guest.Target.GetMainSpritePath());
                        guest.Target.GuestBuyRemoveAllDecoSprites();
                    }
                });

                // Init comes after SetTarget because it branches on Target.
                guest.Init();
            }, ex =>
            {
                Debug.LogError($"Load {randomPrefabPath} failed\r\n{ex}");
            });
        }
    }
}
