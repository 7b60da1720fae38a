/*
 * Renders the attached camera on demand into a RenderTexture owned by this component. Awake caches
 * the camera and creates the texture, either at screen size or at the set size. Snap renders one
 * frame with its own culling mask and target, then puts the camera's settings back.
 */
using UnityEngine;

public class CameraSnapshot : MonoBehaviour
{
    public LayerMask cullingMask;

    public bool renderTextureSizeFollowScreen = true;
    public int renderTextureWidth;
    public int renderTextureHeight;
    public RenderTexture renderTexture = null;

    private Camera m_Camera;

    private void Awake()
    {
        InitCamera();
        InitRenderTexture();
    }

    private void InitCamera()
    {
        Camera camera = GetComponent<Camera>();
        if (camera == null)
        {
            Debug.LogWarning("This GameObject doesn't have Camera component!");
            return;
        }

        m_Camera = camera;
    }

    private void InitRenderTexture()
    {
        if (renderTextureSizeFollowScreen)
        {
            SetRenderTextureSizeFollowScreen();
        }
        else
        {
            SetRenderTextureSize(renderTextureWidth, renderTextureHeight);
        }
    }

    /// <summary>
    /// Any old texture is destroyed and a new one is made with a 24-bit depth buffer. Screen size
    /// is read only when the follow-screen variant runs, not again on resize.
    /// </summary>
    public void SetRenderTextureSize(int width, int height)
    {
        renderTextureWidth = width;
        renderTextureHeight = height;

        if (renderTexture != null)
        {
            Destroy(renderTexture);
        }
        renderTexture = new RenderTexture(renderTextureWidth, renderTextureHeight, 24);

        renderTextureSizeFollowScreen = false;
    }

    public void SetRenderTextureSizeFollowScreen()
    {
        renderTextureWidth = Screen.width;
        renderTextureHeight = Screen.height;

        if (renderTexture != null)
        {
            Destroy(renderTexture);
        }
        renderTexture = new RenderTexture(renderTextureWidth, renderTextureHeight, 24);

        renderTextureSizeFollowScreen = true;
    }

    private void OnDestroy()
    {
        Destroy(renderTexture);
    }

    [ContextMenu("Snap")]
    public void Snap()
    {
        // The camera's own mask and target are saved and restored, so its normal rendering is
        // unchanged after the snapshot. m_Camera stays null if no Camera was found.
        int cullingMaskBak = m_Camera.cullingMask;
        RenderTexture renderTextureBak = m_Camera.targetTexture;

        m_Camera.cullingMask = cullingMask;
        m_Camera.targetTexture = renderTexture;
        m_Camera.Render();

        m_Camera.cullingMask = cullingMaskBak;
        m_Camera.targetTexture = renderTextureBak;
    }
}
