/*
 * Prepares the mannequin dressing scene. Awake takes the mannequin selected in GameDataManager,
 * maps each item type to its sprite renderers, and blanks every renderer so dressing starts from
 * an empty mannequin. The dress slots also record their DynamicAsset and initial local position
 * before being cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class P003Scene : MonoBehaviour
{
    public Transform DecoratableMannequin;
    public Transform UISideBar_MannequinDecorate;
    public Transform MannequinPreviewScrollView;
    public Button BackBtn;
    public Button LeftBtn;
    public Button RightBtn;
    public Button ComfirmBtn;
    public SpriteRenderer Sprite;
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

    /// <summary>
    /// Index 0 is Dress and index 1 is Dress_s, the same order used in SpriteRendererDic and
    /// DressDynamicAssets.
    /// </summary>
    public Vector3[] DressOriginLocalPoses = new Vector3[2];
    /// <summary>
    /// Most item types have a main renderer and an _s renderer; Shoes, Necklace, Earring and Makeup
    /// have only one.
    /// </summary>
    public Dictionary<GameDataManager.EItemType, SpriteRenderer[]> SpriteRendererDic = new Dictionary<GameDataManager.EItemType, SpriteRenderer[]>();
    public DynamicAsset[] DressDynamicAssets = new DynamicAsset[2];

    public MannequinData CurSelectedMannequinData;
    public void Awake()
    {
        CurSelectedMannequinData = GameDataManager.Instance.CurSelectedMannequinData;

        SpriteRendererDic.Add(GameDataManager.EItemType.Dress, new SpriteRenderer[] { Dress, Dress_s });
        SpriteRendererDic.Add(GameDataManager.EItemType.Clothes, new SpriteRenderer[] { Clothes, Clothes_s });
        SpriteRendererDic.Add(GameDataManager.EItemType.Pants, new SpriteRenderer[] { Pants, Pants_s });
        SpriteRendererDic.Add(GameDataManager.EItemType.Coat, new SpriteRenderer[] { Coat, Coat_s });
        SpriteRendererDic.Add(GameDataManager.EItemType.Shoes, new SpriteRenderer[] { Shoes });
        SpriteRendererDic.Add(GameDataManager.EItemType.Hair, new SpriteRenderer[] { Hair, Hair_s });
        SpriteRendererDic.Add(GameDataManager.EItemType.Headwear, new SpriteRenderer[] { Headwear, Headwear_s });
        SpriteRendererDic.Add(GameDataManager.EItemType.Handwear, new SpriteRenderer[] { Handwear, Handwear_s });
        SpriteRendererDic.Add(GameDataManager.EItemType.Necklace, new SpriteRenderer[] { Necklace });
        SpriteRendererDic.Add(GameDataManager.EItemType.Earring, new SpriteRenderer[] { Earring });
        SpriteRendererDic.Add(GameDataManager.EItemType.Makeup, new SpriteRenderer[] { Makeup });

        DressDynamicAssets[0] = Dress_DA;
        DressDynamicAssets[1] = Dress_DA_s;

        // Captured from the scene's initial layout, before any sprite is cleared.
        DressOriginLocalPoses[0] = Dress.transform.localPosition;
        DressOriginLocalPoses[1] = Dress_s.transform.localPosition;

        // Starts at 1, so enum value 0 is skipped. Every type from 1 up to Overflow-1 must be in
        // SpriteRendererDic, or the lookup throws.
        for (int i = 1; i < (int)GameDataManager.EItemType.Overflow; i++)
        {
            GameDataManager.EItemType itemType = (GameDataManager.EItemType)i;

            for (int j = 0; j < SpriteRendererDic[itemType].Length; j++)
            {
                if(itemType != GameDataManager.EItemType.Dress)
                {
                    SpriteRendererDic[itemType][j].sprite = null;
                }
                else
                {
                    // For Dress, j indexes both the renderer array and DressDynamicAssets, which
                    // hold two entries in the same order, so each slot's dynamic asset data is
                    // cleared along with its sprite.
                    DressDynamicAssets[j].assetData = null;
                    SpriteRendererDic[itemType][j].sprite = null;
                }
            }
        }
    }
}
