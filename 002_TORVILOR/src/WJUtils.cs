using UnityEngine;

public class WJUtils
{
    // 点是否在多边形内(奇偶规则): a ray from the point along +x crosses the edges an odd number of times.
    public static bool IsPointInPoly(Vector2 point, Vector2[] poly)
    {
        bool inside = false;
        for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
        {
            if ((poly[i].y > point.y) != (poly[j].y > point.y) &&
                point.x < (poly[j].x - poly[i].x) * (point.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
            {
                inside = !inside;
            }
        }
        return inside;
    }

    // 线段ab上离point最近的点, and its distance to point.
    public static void ClosestPointOnLine(Vector2 a, Vector2 b, Vector2 point, out Vector2 closest, out float distance)
    {
        Vector2 ab = b - a;
        float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01(Vector2.Dot(point - a, ab) / ab.sqrMagnitude) : 0;
        closest = a + ab * t;
        distance = (point - closest).magnitude;
    }
}
