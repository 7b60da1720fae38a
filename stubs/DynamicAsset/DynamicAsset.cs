// Stand-in for the dynamic-asset library's DynamicAsset: LoadTexture shows the named sprite of its
// data on the object's SpriteRenderer; assetData is what it shows (null clears it).
using UnityEngine;

public partial class DynamicAsset : MonoBehaviour
{
    public DynamicAssetData dynamicAssetData;
    public string spriteName;
    public DynamicAssetData assetData;

    public void LoadTexture(bool force)
    {
        assetData = dynamicAssetData;
        SpriteRenderer r = GetComponent<SpriteRenderer>();
        if (r != null) r.sprite = dynamicAssetData.sprites.Find(s => s.name == spriteName);
    }
}
