/*
 * Parses serialized point lists into named polygon outlines at Awake and lets callers replace the
 * PolygonCollider2D shape with one of them by key. Each entry of PointsKeyValueList becomes one
 * Vector2 array in PointsDic, so SetPoints only finds keys after Awake has run.
 */
using System.Collections.Generic;
using System.Globalization;
using AssetBundleBrowser.AssetBundlePacker;
using UnityEngine;

public class Collider2DPoints : MonoBehaviour
{
    public SpriteRenderer SpriteRenderer;
    public PolygonCollider2D PolygonCollider2D;
    
    public List<string> PointsKeyValueList = new List<string>();
    public Dictionary<string, Vector2[]> PointsDic = new Dictionary<string, Vector2[]>();
    
    public int DropAlpha;
    public int Offset;
    private Dictionary<int, List<Vector2>> heightCornerDic = new Dictionary<int, List<Vector2>>();
    private List<Vector2> cornerList = new List<Vector2>();
    private List<int> heightList = new List<int>();
    private int canSplitCount;
    private int remainCount;
    private int curReadedHeight;

    void Awake()
    {
        for (int i = 0; i < PointsKeyValueList.Count; i++)
        {
            // Expected format is "key|x,y#x,y#...". Floats are read with '.' as the decimal
            // point, and a repeated key throws.
            var keyAndPoints = PointsKeyValueList[i].Split('|');
            string key = keyAndPoints[0];
            var pointStrs = keyAndPoints[1].Split('#');
            // Each '#'-separated segment becomes one vertex in order, so three segments give a
            // three-point path.
            Vector2[] points = new Vector2[pointStrs.Length];
            for (int j = 0; j < pointStrs.Length; j++)
            {
                var coords = pointStrs[j].Split(',');
                points[j] = new Vector2(float.Parse(coords[0], CultureInfo.InvariantCulture), float.Parse(coords[1], CultureInfo.InvariantCulture));
            }
            PointsDic.Add(key, points);
        }
    }

    /// <summary>
    /// Replaces every existing path with a single path. An unknown key throws KeyNotFoundException
    /// after pathCount has already been set to 1.
    /// </summary>
    public void SetPoints(string configKey)
    {
        this.PolygonCollider2D.pathCount = 1;
        this.PolygonCollider2D.SetPath(0, this.PointsDic[configKey]);
    }
}
