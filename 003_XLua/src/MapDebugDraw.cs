/*
 * Draws a grid over this object's 2D collider bounds while the object is selected in the editor.
 * Cell values come from a Lua table: cells holding 0 get yellow outlines and cells holding 1 get
 * red ones. At Awake it finds the collider and the LuaBehaviour whose script is named "Map". Each
 * gizmo pass asks that table to refresh and return its data, then reads gridRowCount from it.
 * Cells are square, sized from the bounds height divided by the row count, and laid out rightward
 * and downward from the top-left of the bounds.
 */
using UnityEngine;
using XLua;

public class MapDebugDraw: MonoBehaviour
{
    private Collider2D m_MapCollider;
    private LuaBehaviour m_MapLuaBehaviour;

    private void Awake()
    {
        m_MapCollider = GetComponent<Collider2D>();
        LuaBehaviour[] luaBehaviours = GetComponents<LuaBehaviour>();
        foreach (var luaBehaviour in luaBehaviours)
        {
            // Only the first matching component is kept, and the loop stops there; if none
            // matches, m_MapLuaBehaviour stays null.
            if (luaBehaviour.luaScript.name.Replace(".lua", "") == "Map")
            {
                m_MapLuaBehaviour = luaBehaviour;
                return;
            }
        }
    }

    /// <summary>
    /// Draws the four edges of the rect from (x, y) to (x + width, y + height), all at this
    /// object's z.
    /// </summary>
    private void DrawRect(Rect rect, Color color)
    {
        Vector3 topLeft = new Vector3(rect.x, rect.y, transform.position.z);
        Vector3 bottomLeft = new Vector3(rect.x, rect.y + rect.height, transform.position.z);
        Vector3 bottomRight = new Vector3(rect.x + rect.width, rect.y + rect.height, transform.position.z);
        Vector3 topRight = new Vector3(rect.x + rect.width, rect.y, transform.position.z);
        
        Gizmos.color = color;
        Gizmos.DrawLine(topLeft, bottomLeft);
        Gizmos.DrawLine(bottomLeft, bottomRight);
        Gizmos.DrawLine(bottomRight, topRight);
        Gizmos.DrawLine(topLeft, topRight);
    }

    private void OnDrawGizmosSelected()
    {
        if (m_MapCollider == null)
        {
            return;
        }
        
        LuaTable curLuaTable = m_MapLuaBehaviour.GetTable();
        if (curLuaTable == null)
        {
            return;
        }
        
        // Both Lua functions get the table itself as their first argument, as a colon call would
        // pass self. RefreshData runs before GetData, so each redraw reads current values.
        curLuaTable.Get<LuaFunction>("RefreshData").Call(curLuaTable);
        // GetData's first return value is used as a 1-based table of rows, each row a table of
        // column values.
        LuaTable data = ((object[])curLuaTable.Get<LuaFunction>("GetData").Call(curLuaTable))[0] as LuaTable;
        int gridRowCount = curLuaTable.Get<int>("gridRowCount");

        Bounds bounds = m_MapCollider.bounds;
        // Cells are square: bounds 10 units tall with gridRowCount 5 give gridSize 2.
        var gridSize = bounds.size.y / gridRowCount;
        
        data.Get(1, out LuaTable column);
        // The column count comes from the length of row 1 alone and is applied to every row.
        int gridColumnCount = column.Length;

        // Lower-left corner of the top-left cell: with bounds.max.y 10 and gridSize 2, y is 8.
        Vector3 leftTop = new Vector3(bounds.min.x, bounds.max.y - gridSize, transform.position.z);
        
        // 可以移动的区域
        for (int i = 1; i <= gridColumnCount; i++)
        {
            for (int j = 1; j <= gridRowCount; j++)
            {
                data.Get(j, out LuaTable row);
                row.Get(i, out int value);
                if (value == 0)
                {
                    // Lua indexes start at 1, hence the -1: with leftTop (0, 8) and gridSize 2,
                    // cell i=3, j=2 starts at x 4, y 6.
                    float x = leftTop.x + (i - 1) * gridSize;
                    float y = leftTop.y - (j - 1) * gridSize;
                    
                    Rect rect = new Rect(x, y, gridSize, gridSize);
                    DrawRect(rect, Color.yellow);
                }
            }
        }
        // 可以移动的区域
        
        // 不可移动的区域
        for (int i = 1; i <= gridColumnCount; i++)
        {
            for (int j = 1; j <= gridRowCount; j++)
            {
                data.Get(j, out LuaTable row);
                row.Get(i, out int value);
                if (value == 1)
                {
                    float x = leftTop.x + (i - 1) * gridSize;
                    float y = leftTop.y - (j - 1) * gridSize;
                    
                    Rect rect = new Rect(x, y, gridSize, gridSize);
                    DrawRect(rect, Color.red);
                }
            }
        }
        // 不可移动的区域
    }
}
