// Stand-in for the dynamic-asset library's DynamicAssetData: an atlas's sprites and the trim of
// its image (the offset of the trimmed image's centre, in pixels).
using System.Collections.Generic;
using UnityEngine;

public partial class DynamicAssetData : ScriptableObject
{
    public List<Sprite> sprites = new List<Sprite>();
    public TrimInfo trimInfo = new TrimInfo();

    public partial class TrimInfo
    {
        public Vector2 centerOffset;
        public Vector2 GetCenterOffset() { return centerOffset; }
    }
}
