using UnityEngine;

public class UGUITools
{
    // 渲染UI的摄像机: the camera of the first canvas that has one, null when no canvas has.
    public static Camera UICamera()
    {
        foreach (Canvas canvas in Object.FindObjectsOfType<Canvas>())
        {
            if (canvas.worldCamera != null)
            {
                return canvas.worldCamera;
            }
        }
        return null;
    }
}
