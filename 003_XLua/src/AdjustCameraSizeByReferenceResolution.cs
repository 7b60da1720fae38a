/*
 * Sets the attached camera's orthographic half-height from the reference resolution at 100 pixels
 * per world unit, once in Awake; with matchWidth it instead keeps the reference width visible on
 * any aspect ratio.
 */
using UnityEngine;

public class AdjustCameraSizeByReferenceResolution : MonoBehaviour
{
    public Vector2 referenceResolution = new Vector2(1366, 768);
    public bool matchWidth = false;

    private Camera m_Camera;

    private void Awake()
    {
        m_Camera = GetComponent<Camera>();
        Adjust();
    }

    public void Adjust()
    {
        if (matchWidth)
        {
            float gameplayRatio = referenceResolution.y / referenceResolution.x;
            float ratio = (float)Screen.height / (float)Screen.width / gameplayRatio;
            // Example: reference 1366x768 on a 1080x1920 screen gives a ratio of about 3.16 and a
            // size of about 12.14, so the visible width is 13.66 units.
            m_Camera.orthographicSize = referenceResolution.y * 0.01f / 2f * ratio;
        }
        else
        {
            m_Camera.orthographicSize = referenceResolution.y * 0.01f / 2f;
        }
    }
}
