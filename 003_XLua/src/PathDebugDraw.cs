/*
 * Draws the path held in a Lua behaviour as green gizmo lines while the object is selected in the
 * editor. Awake finds the LuaBehaviour whose script is FindPath. The draw method reads that
 * script's m_Path table and joins consecutive Vector2 points at this object's z.
 */
using UnityEngine;

public class PathDebugDraw : MonoBehaviour
{
    private LuaBehaviour m_FindPathLuaBehaviour;

    private void Awake()
    {
        var luaBehaviours = GetComponents<LuaBehaviour>();
        foreach (var luaBehaviour in luaBehaviours)
        {
            // The ".lua" suffix is stripped so the name matches with or without it.
            if (luaBehaviour.luaScript.name.Replace(".lua", "") == "FindPath")
            {
                m_FindPathLuaBehaviour = luaBehaviour;
                break;
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (m_FindPathLuaBehaviour == null) return;
        var scriptInstance = m_FindPathLuaBehaviour.GetTable();
        if (scriptInstance == null) return;
        var pathTable = scriptInstance.Get<XLua.LuaTable>("m_Path");
        if (pathTable == null) return;
        Gizmos.color = Color.green;
        // Lua arrays start at 1 and each step joins i and i+1. Example: four points give three
        // lines; fewer than two give none.
        for (int i = 1; i < pathTable.Length; i++)
        {
            pathTable.Get(i, out Vector2 p1);
            pathTable.Get(i + 1, out Vector2 p2);
            var p1Vec3 = new Vector3(p1.x, p1.y, transform.position.z);
            var p2Vec3 = new Vector3(p2.x, p2.y, transform.position.z);
            Gizmos.DrawLine(p1Vec3, p2Vec3);
        }
    }
}
