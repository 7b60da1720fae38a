/*
 * Turns a quad on this object into a paintable canvas built from three render textures: the canvas
 * holds committed strokes, the temp buffer holds the stroke in progress, and the draw buffer holds
 * the raw brush stamps. Each DrawLine call converts a world point into canvas pixel coordinates
 * and places evenly spaced stamps from the previous point. It draws them with GL into the buffer
 * the mode selects, then for Color and the scratch modes rebuilds the temp buffer from the draw
 * buffer. RenderTempToCanvas merges the temp buffer into the canvas and empties both stroke
 * buffers, and Update calls it whenever mode, brush color or scratch texture changes, so earlier
 * strokes keep their old settings. Awake builds the materials and calls Initialize, which must run
 * before any drawing because it creates the mesh, renderer reference and textures.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 绘画画布.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer),typeof(MeshFilter))]
[DisallowMultipleComponent]
public class Paint : MonoBehaviour
{

    /// <summary>
    /// 画布宽.
    /// </summary>
    public int canvasWidth = 512;

    /// <summary>
    /// 画布高.
    /// </summary>
    public int canvasHeight = 512;
    /// <summary>
    /// 画布大小是否跟随刮开纹理大小.
    /// </summary>
    public bool canvasSizeFollowClearTexture = true;
    /// <summary>
    /// 笔刷颜色.
    /// </summary>
    public Color brushColor = Color.black;
    /// <summary>
    /// 笔刷缩放比例.
    /// </summary>
    public float brushScale = 1f;

    public uint drawStep = 1;

    /// <summary>
    /// 插值绘制点之间的间隔大小.
    /// </summary>
    public uint drawSpacing = 1;

    /// <summary>
    /// Index of the last pattern texture used when patterns are not randomized; starting at -1
    /// makes the first stamp use index 0.
    /// </summary>
    private int m_PatternTexturesIndex = -1;
    /// <summary>
    /// 模式枚举.
    /// </summary>
    public enum Mode
    {
        
        /// <summary>
        /// Color stamps into the draw buffer and shows it through the temp buffer in the brush
        /// color.
        /// </summary>
        Color = 0,
        /// <summary>
        /// Erase stamps with the erase material straight onto the canvas texture.
        /// </summary>
        Erase = 1,
        /// <summary>
        /// Scratch stamps into the draw buffer and the temp buffer shows the scratch texture
        /// wherever stamps were drawn.
        /// </summary>
        Scratch = 2,
        /// <summary>
        /// ScratchCover works like Scratch but first erases the canvas under each stamp.
        /// </summary>
        ScratchCover = 3,
        /// <summary>
        /// Pattern stamps pattern textures straight into the temp buffer, with no scratch pass
        /// afterward.
        /// </summary>
        Pattern = 4
    }

    /// <summary>
    /// When true, Update draws along the mouse position every frame the left button is held.
    /// </summary>
    public bool debugDraw;
    /// <summary>
    /// 绘制模式.
    /// </summary>
    public Mode mode = Mode.Color;
    /// <summary>
    /// 绘制摄像机.
    /// </summary>
	public Camera drawCamera;
    /// <summary>
    /// 画笔贴图.
    /// </summary>
    public Texture brushTexture;
    /// <summary>
    /// 刮开贴图.
    /// </summary>
    public Texture scratchTexture;
    /// <summary>
    /// 图案贴图数组.
    /// </summary>
    public Texture[] patternTextures;
    /// <summary>
    /// 随机选中图案贴图数组.
    /// </summary>
    public bool randomizePatternTexures;
    #region Private
    private MeshFilter m_MeshFilter;
    private MeshRenderer m_MeshRenderer;

    /// <summary>
    /// Distance travelled past the last stamp, carried into the next segment so spacing stays even
    /// across DrawLine calls; reset to 0 on mouse press and release.
    /// </summary>
    private float m_DrawRemainder;
    /// <summary>
    /// Stroke points in canvas pixel coordinates, origin at the bottom-left; only the last two are
    /// read when interpolating.
    /// </summary>
    private List<Vector2> m_DrawPathInDrawTexture = new List<Vector2>();

    /// <summary>
    /// Holds the current stroke as it will be committed; the canvas material blends it over the
    /// canvas for display.
    /// </summary>
    private RenderTexture m_TempRt;
    private RenderTexture m_DrawRt;
    /// <summary>
    /// Render target the merge blit writes to, so the canvas is not read and written in the same
    /// blit; the result is then copied back into the canvas.
    /// </summary>
    private RenderTexture m_CanvasRt;
    private RenderTexture m_CanvasRt2;

    private Material m_DrawMat;
    private Material m_EraseMat;
    private Material m_ScratchMat;
    private Material m_RenderTempToCanvasMat;
    private Material m_ClearTexMat;

    /// <summary>
    /// The three last-seen values below are compared in Update to detect changes made from outside,
    /// such as in the inspector.
    /// </summary>
    private Mode m_LastMode;
    private Color m_LastBrushColor;
    private Texture m_LastScratchTexture;

    private RenderTexture m_LastActiveRt;
    /// <summary>
    /// White with zero alpha, used to empty the temp and draw buffers and as the default clear
    /// color.
    /// </summary>
    private Color m_ClearColor = new Color(1, 1, 1, 0);
    #endregion

    /// <summary>
    /// 起始清除颜色.
    /// </summary>
    public Color startCanvasColor = Color.white;
    /// <summary>
    /// 是否用刮开纹理清空画布.
    /// </summary>
    public bool startClearWithScratchTexture = true;

    /// <summary>
    /// 获取/设置排序图层名.
    /// </summary>
    public string sortingLayerName
    {
        // Only usable after Initialize has run, because m_MeshRenderer is assigned in
        // CreateCanvasMesh.
        get { return m_MeshRenderer.sortingLayerName; }
        set { m_MeshRenderer.sortingLayerName = value; }
    }
    /// <summary>
    /// 获取/设置排序层级.
    /// </summary>
    public int sortingOrder
    {
        get { return m_MeshRenderer.sortingOrder; }
        set { m_MeshRenderer.sortingOrder = value; }
    }

    private void Awake()
    {
        m_DrawMat = new Material(Shader.Find("Paint/Draw"));
        m_EraseMat = new Material(Shader.Find("Paint/Erase"));
        m_ScratchMat = new Material(Shader.Find("Paint/Scratch"));
        m_RenderTempToCanvasMat = new Material(Shader.Find("Paint/Canvas"));
        m_RenderTempToCanvasMat.SetFloat("_BlendSrc", 1);
        m_RenderTempToCanvasMat.SetFloat("_BlendDst", 0);
        m_ClearTexMat = new Material(Shader.Find("Paint/CoverTexture"));
        // Seeding the last-seen values with the current ones keeps Update from merging on the
        // first frame.
        m_LastMode = mode;
        m_LastBrushColor = brushColor;
        m_LastScratchTexture = scratchTexture;

        // 画笔贴图为空，根据资源名字查找指定文件夹下的指定画笔纹理.
        if (brushTexture == null)
        {
            brushTexture = Resources.Load<Texture>("Textures/Brush");
        }
        // 摄像机为空，取主摄像机.
        if (drawCamera == null)
        {
            drawCamera = Camera.main;
        }
        // SetMode runs before Initialize so a scratch mode can turn a black brush white before
        // anything is drawn.
        SetMode(mode);
        Initialize();
    }

    private void Update()
    {
        // 鼠标按下或者抬起清除绘制的路径.
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
        {
            // Resetting on both press and release keeps a new stroke from being joined to the end
            // of the previous one.
            m_DrawPathInDrawTexture.Clear();
            m_DrawRemainder = 0;
        }
        // 调试模式下左键绘制.
        if (debugDraw && Input.GetMouseButton(0))
        {
            // Input.mousePosition is in screen pixels, which DrawLineByScreenPosition projects
            // onto the canvas plane.
            DrawLineByScreenPosition(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
        }
        // 绘制模式修改，将当前Temp缓冲区绘制内容修改到Canvas缓冲区，然后设置绘制模式.
        if (mode != m_LastMode)
        {
            // The merge happens before SetMode so strokes still in the temp buffer are committed
            // as they were drawn under the old mode.
            RenderTempToCanvas();
            SetMode(mode);
        }

        // 绘制颜色修改，将当前Temp缓冲区绘制内容修改到Canvas缓冲区，然后修改绘制颜色.
        if (brushColor != m_LastBrushColor)
        {
            RenderTempToCanvas();
            m_LastBrushColor = brushColor;
        }

        // 刮开纹理修改，将当前Temp缓冲区绘制内容修改到Canvas缓冲区，并修改刮开纹理.
        if (scratchTexture != m_LastScratchTexture)
        {
            RenderTempToCanvas();
            m_LastScratchTexture = scratchTexture;
        }
    }
    /// <summary>
    /// 创建画布网格.(画布为长方形)
    /// </summary>
    /// <param name="width">画布宽.</param>
    /// <param name="height">画布高.</param>
    private void CreateCanvasMesh(int width, int height)
    {
        // Reads canvasWidth and canvasHeight rather than its parameters, so callers set those
        // fields first, as ClearWithNewSize does; a new mesh and material are created on every
        // call.
        m_MeshFilter = gameObject.GetComponent<MeshFilter>();
        if (m_MeshFilter == null)
            m_MeshFilter = gameObject.AddComponent<MeshFilter>();
        m_MeshRenderer = gameObject.GetComponent<MeshRenderer>();
        if (m_MeshRenderer == null)
            m_MeshRenderer = gameObject.AddComponent<MeshRenderer>();
        var meshFilter = m_MeshFilter;
        var meshRenderer = m_MeshRenderer;

        meshFilter.sharedMesh = new Mesh();
        meshRenderer.sharedMaterial = new Material(Shader.Find("Paint/Canvas"));

        var vertices = new Vector3[4];
        // Maps 100 pixels to one local unit, centered on the pivot; the half size uses integer
        // division, so 512 and 513 both give a half extent of 256 * 0.01 = 2.56.
        vertices[0] = new Vector3(-canvasWidth / 2 * 0.01f, -canvasHeight / 2 * 0.01f, 0);
        vertices[1] = new Vector3(-canvasWidth / 2 * 0.01f, canvasHeight / 2 * 0.01f, 0);
        vertices[2] = new Vector3(canvasWidth / 2 * 0.01f, canvasHeight / 2 * 0.01f, 0);
        vertices[3] = new Vector3(canvasWidth / 2 * 0.01f, -canvasHeight / 2 * 0.01f, 0);
        meshFilter.sharedMesh.vertices = vertices;

        // UVs follow the vertex order bottom-left, top-left, top-right, bottom-right, so texture
        // (0,0) sits at the bottom-left corner.
        var uv = new[]
        {
            new Vector2(0,0),
            new Vector2(0,1),
            new Vector2(1,1),
            new Vector2(1,0),
        };
        meshFilter.sharedMesh.uv = uv;

        var triangles = new[]
        {
            0,1,2,2,3,0
        };
        meshFilter.sharedMesh.triangles = triangles;
    }

    /// <summary>
    /// 创建渲染纹理数据.
    /// </summary>
    private void CreateRenderTextures()
    {
        // Each buffer's old temporary texture is released before a new one is taken at the current
        // canvas size; the new contents are then cleared by Clear in ClearWithNewSize.
        if (m_DrawRt != null)
            RenderTexture.ReleaseTemporary(m_DrawRt);
        m_DrawRt = RenderTexture.GetTemporary(canvasWidth, canvasHeight, 24, RenderTextureFormat.ARGB32);

        if (m_TempRt != null)
            RenderTexture.ReleaseTemporary(m_TempRt);
        m_TempRt = RenderTexture.GetTemporary(canvasWidth, canvasHeight, 24, RenderTextureFormat.ARGB32);

        if (m_CanvasRt != null)
            RenderTexture.ReleaseTemporary(m_CanvasRt);
        m_CanvasRt = RenderTexture.GetTemporary(canvasWidth, canvasHeight, 24, RenderTextureFormat.ARGB32);

        if (m_CanvasRt2 != null)
            RenderTexture.ReleaseTemporary(m_CanvasRt2);
        m_CanvasRt2 = RenderTexture.GetTemporary(canvasWidth, canvasHeight, 24, RenderTextureFormat.ARGB32);
    }

    /// <summary>
    /// 设置画布材质球的渲染纹理.
    /// </summary>
    private void SetRenderTexturesToCanvasMaterial()
    {
        // The canvas shader gets the canvas as its main texture plus the temp and draw buffers, so
        // strokes in progress show before they are merged.
        var meshRenderer = m_MeshRenderer;

        // 设置TempRt和DrawRt给画布材质球，给Canvas材质球提供混合API.
        meshRenderer.sharedMaterial.mainTexture = m_CanvasRt;
        meshRenderer.sharedMaterial.SetTexture("_TempTex", m_TempRt);
        meshRenderer.sharedMaterial.SetTexture("_DrawTex", m_DrawRt);
    }

    /// <summary>
    /// 清除渲染缓冲区到指定颜色.
    /// </summary>
    /// <param name="destTexture">目标渲染纹理.</param>
    /// <param name="color">清除的颜色.</param>
    private void ClearRenderTexture(RenderTexture destTexture, Color color)
    {
        // Saving and restoring the active render texture keeps the caller's render target
        // unchanged; both depth and color are cleared.
        var lastActive = RenderTexture.active;
        RenderTexture.active = destTexture;
        GL.PushMatrix();
        GL.Clear(true, true, color);
        GL.PopMatrix();
        RenderTexture.active = lastActive;
    }

    /// <summary>
    /// 将材质渲染到相应的缓冲区.
    /// </summary>
    /// <param name="dest">目标渲染纹理.</param>
    /// <param name="mat">材质.</param>
    /// <param name="pass">渲染Pass.</param>
    private void RenderToRenderTexture(RenderTexture dest, Material mat, int pass = 0)
    {
        // Blit uses the material's main texture as its source, so callers set mainTexture before
        // calling.
        Graphics.Blit(mat.mainTexture, dest, mat, pass);
    }
    /// <summary>
    /// 开始批量绘制.
    /// </summary>
    private void BeginDraw()
    {
        // LoadOrtho maps 0..1 to the target, which is why DrawPoint divides by the canvas size;
        // callers set the active render texture and call SetPass first, then close with EndDraw.
        GL.PushMatrix();
        GL.LoadOrtho();
        GL.Begin(GL.QUADS);
    }

    /// <summary>
    /// 绘制点.
    /// </summary>
    /// <param name="x">点X坐标.</param>
    /// <param name="y">点Y坐标.</param>
    /// <param name="brushTexture">绘制纹理.</param>
    /// <param name="scale">绘制纹理缩放.</param>
    private void DrawPoint(float x, float y, Texture brushTexture, float scale)
    {
        // 获取纹理四边.
        var rect = new Rect(x, y, brushTexture.width, brushTexture.height);
        // Builds a quad centered on the point, sized by the texture times scale; for a 32x32 brush
        // at scale 1 on a 512 canvas, point (256,256) spans 240..272 pixels, 0.46875..0.53125 in
        // ortho space.
        float left = (rect.xMin - (rect.width * scale / 2));
        float right = (rect.xMin + (rect.width * scale / 2));
        float top = (rect.yMin - (rect.height * scale / 2));
        float bottom = (rect.yMin + (rect.height * scale / 2));
        Vector4 tra = new Vector4(left / canvasWidth, top / canvasHeight, right / canvasWidth, bottom / canvasHeight);
        // Texture coordinate (0,0) goes to the corner with the smaller x and y, matching the
        // bottom-left origin of the canvas coordinates.
        GL.TexCoord2(0, 0);
        GL.Vertex3(tra.x, tra.y, 0);
        GL.TexCoord2(1, 0);
        GL.Vertex3(tra.z, tra.y, 0);
        GL.TexCoord2(1, 1);
        GL.Vertex3(tra.z, tra.w, 0);
        GL.TexCoord2(0, 1);
        GL.Vertex3(tra.x, tra.w, 0);
    }

    /// <summary>
    /// 结束批量绘制.
    /// </summary>
    private void EndDraw()
    {
        GL.End();
        GL.PopMatrix();
    }

    /// <summary>
    /// 绘制点集.
    /// </summary>
    /// <param name="points">画布纹理坐标.</param>
    private void DrawPoints(List<Vector2> points)
    {
        for (var i = 0; i < points.Count; ++i)
        {
            float x = points[i].x;
            float y = points[i].y;
            // Only the stamp center is tested, inclusive of the edges, so a stamp partly off the
            // canvas is still drawn if its center is on it.
            if (x >= 0 && x <= canvasWidth && y >= 0 && y <= canvasHeight)
            {
                DrawPoint(x, y, brushTexture, brushScale);
            }
        }
    }

    /// <summary>
    /// 计算世界坐标相对于DrawTexture的占比.
    /// </summary>
    /// <param name="worldPosition">三维空间画布坐标.</param>
    /// <returns></returns>
    private Vector2 CalculatePositionInDrawTexture(Vector3 worldPosition)
    {
        // Local units times 100 plus half the canvas size gives pixels from the bottom-left; on a
        // 512 canvas local (0,0) becomes (256,256) and local (-2.56,-2.56) becomes (0,0).
        Vector3 localPosition = transform.InverseTransformPoint(worldPosition);
        float x = localPosition.x * 100 - (-canvasWidth / 2);
        float y = localPosition.y * 100 - (-canvasHeight / 2);
        return new Vector2(x, y);
    }

    /// <summary>
    /// 将Temp缓冲区渲染到画布上.
    /// </summary>
    public void RenderTempToCanvas()
    {
        m_RenderTempToCanvasMat.mainTexture = m_CanvasRt; // 将画布rt设为混合材质球的mainTexture.将mainTexture作为混合时的源值.
        m_RenderTempToCanvasMat.SetTexture("_TempTex", m_TempRt); // 将TempRt设为_TempTex.将DstTexture作为混合时的目标值.
        // Combines the canvas and the temp buffer into the second canvas texture using the blend
        // values set in Awake.
        RenderToRenderTexture(m_CanvasRt2, m_RenderTempToCanvasMat); //将_TempTex的texel颜色值渲染到mainTexture的texel颜色值上.

        m_ClearTexMat.mainTexture = m_CanvasRt2; // 遮罩.
        m_ClearTexMat.color = Color.white;
        // Copies the merged result back into the texture the canvas material displays, which is
        // m_CanvasRt after setup.
        RenderToRenderTexture(GetCanvasRenderTexture(), m_ClearTexMat); // 渲染纹理.
        // Emptying both stroke buffers keeps the merged stroke from being blended over the canvas
        // a second time.
        ClearRenderTexture(m_TempRt, m_ClearColor);
        ClearRenderTexture(m_DrawRt, m_ClearColor);
    }
    /// <summary>
    /// 绘制描边.
    /// </summary>
    /// <param name="worldPosition">笔迹的世界坐标.</param>
    public void DrawLine(Vector3 worldPosition)
    {
        // Stamp positions produced by this call; it stays empty when the point repeats the last
        // one, yet the mode's passes below still run.
        var pointList = new List<Vector2>();
        var drawPositionInDrawTexture = CalculatePositionInDrawTexture(worldPosition);
        bool isSamePosition = false;
        if (m_DrawPathInDrawTexture.Count > 0)
        {
            // 如果记录区里面有数据且记录区里的最后一个数值和本次转换的数值相同不记录.
            var lastPositionInDrawTexture = m_DrawPathInDrawTexture[m_DrawPathInDrawTexture.Count - 1];
            if (lastPositionInDrawTexture.Equals(drawPositionInDrawTexture))
            {
                isSamePosition = true;
            }
        }
        if (!isSamePosition)
        {
            m_DrawPathInDrawTexture.Add(drawPositionInDrawTexture);
            if (m_DrawPathInDrawTexture.Count >= 2)
            {
                // 根据点间移动距离和间隔大小进行线性插值.
                var lastPositionInDrawTexture = m_DrawPathInDrawTexture[m_DrawPathInDrawTexture.Count - 2];
                var currentPositionInDrawTexture = m_DrawPathInDrawTexture[m_DrawPathInDrawTexture.Count - 1];
                var delta = currentPositionInDrawTexture - lastPositionInDrawTexture;
                float distance = delta.magnitude;
                float tempDrawRemainder = m_DrawRemainder;
                uint tempDrawSpacing = drawSpacing;
                // With spacing 10, remainder 4 and distance 25: insertNum is 29 / 10 = 2, stamps
                // fall at 6 and 16 pixels along the segment (t 0.24 and 0.64), and the new
                // remainder is 29 % 10 = 9.
                int insertNum = (int)((distance + tempDrawRemainder) / tempDrawSpacing);
                for (int i = 0; i < insertNum; i++)
                {
                    float timeGap = (tempDrawSpacing - tempDrawRemainder + tempDrawSpacing * i) / distance;
                    pointList.Add(Vector3.Lerp(lastPositionInDrawTexture, currentPositionInDrawTexture, timeGap));
                }
                m_DrawRemainder = (distance + tempDrawRemainder) % tempDrawSpacing;
            }
            else
            {
                // The first point of a stroke is stamped as it is, with no interpolation.
                pointList.Add(drawPositionInDrawTexture);

            }
        }
        // 橡皮是根据绘制在画布上的纹理决定是否绘制，而不是Draw和Temp中.
        if (mode == Mode.ScratchCover)
        {
            // Erases the canvas under the stamps in white before the same points are drawn into
            // the draw buffer below.
            m_LastActiveRt = RenderTexture.active;
            RenderTexture.active = GetCanvasRenderTexture();
            m_EraseMat.mainTexture = brushTexture;
            m_EraseMat.color = Color.white;
            m_EraseMat.SetPass(0);
            BeginDraw();
            DrawPoints(pointList);
            EndDraw();
            RenderTexture.active = m_LastActiveRt;
        }

        m_LastActiveRt = RenderTexture.active;

        // 默认、刮开和覆盖刮开渲染到DrawRt.
        if (mode == Mode.Color || mode == Mode.Scratch || mode == Mode.ScratchCover)
        {
            RenderTexture.active = m_DrawRt;
            m_DrawMat.mainTexture = brushTexture;
            m_DrawMat.color = brushColor;
            m_DrawMat.SetPass(0);
        }
        else if (mode == Mode.Erase)
        {
            // 橡皮是根据绘制在画布上的纹理决定是否绘制，而不是Draw和Temp中.
            RenderTexture.active = GetCanvasRenderTexture();
            m_EraseMat.mainTexture = brushTexture;
            m_EraseMat.color = brushColor;
            m_EraseMat.SetPass(0);
        }
        else if (mode == Mode.Pattern)
        {
            // No material pass is set here, because each pattern stamp below sets its own texture
            // and pass.
            RenderTexture.active = m_TempRt;
        }

        if (mode == Mode.Pattern)
        {
            // Each stamp gets its own material setup and Begin/End pair because successive stamps
            // may use different textures.
            if (patternTextures.Length > 0)
            {
                // 设定为随机则随机展示其中一个图案，否则顺序展示.
                foreach (var point in pointList)
                {
                    float x = point.x;
                    float y = point.y;
                    if (x >= 0 && x <= canvasWidth && y >= 0 && y <= canvasHeight)
                    {
                        Texture useTexture = null;
                        if (randomizePatternTexures)
                        {
                            // Random.Range with int arguments excludes the upper bound, so any
                            // index of the array can be chosen.
                            int randomIndex = Random.Range(0, patternTextures.Length); // 随机图案.
                            useTexture = patternTextures[randomIndex];
                        }
                        else
                        {
                            ++m_PatternTexturesIndex;
                            // Wraps to 0 past the last entry; with three textures stamps cycle 0,
                            // 1, 2, 0.
                            if (m_PatternTexturesIndex < 0 || m_PatternTexturesIndex > (patternTextures.Length - 1))
                                m_PatternTexturesIndex = 0;
                            useTexture = patternTextures[m_PatternTexturesIndex];
                        }
                        m_DrawMat.mainTexture = useTexture;
                        m_DrawMat.color = brushColor;
                        m_DrawMat.SetPass(0);
                        BeginDraw();
                        DrawPoint(x, y, useTexture, brushScale);
                        EndDraw();
                    }
                }
            }
        }
        else
        {
            BeginDraw();
            DrawPoints(pointList);
            EndDraw();
        }

        // Restores the render target that was active before this call's GL drawing.
        RenderTexture.active = m_LastActiveRt;

        // 默认模式使用刮开，再加一个刮开遮罩可以实现刷与刮开后的画布不同的效果.将Draw缓冲区的图片渲染点赋予ScatchCover指定纹理.
        if (mode == Mode.Scratch || mode == Mode.ScratchCover)
        {
            // Rebuilds the whole temp buffer from the accumulated draw buffer, showing the scratch
            // texture tinted by the brush color wherever stamps exist.
            m_ScratchMat.SetTexture("_DrawTex", m_DrawRt);
            m_ScratchMat.SetTexture("_ScratchTex", scratchTexture);
            m_ScratchMat.SetColor("_BrushColor", brushColor);
            RenderToRenderTexture(m_TempRt, m_ScratchMat);
        }
        else if (mode == Mode.Color)
        {
            m_ScratchMat.SetTexture("_DrawTex", m_DrawRt);
            // A white texture stands in for the scratch mask, so Color mode fills drawn areas with
            // the plain brush color.
            m_ScratchMat.SetTexture("_ScratchTex", Texture2D.whiteTexture);
            m_ScratchMat.SetColor("_BrushColor", brushColor);
            RenderToRenderTexture(m_TempRt, m_ScratchMat);
        }
    }
    /// <summary>
    /// 绘制描边.
    /// </summary>
    /// <param name="screenPosition">视口坐标.</param>
    public void DrawLineByScreenPosition(Vector2 screenPosition)
    {
        // 将世界某点距离相机平面的距离作为Z值，获取到世界坐标下的三维坐标点.
        var planeNormal = drawCamera.transform.forward;
        // The depth is the distance from the camera to the object's pivot along the camera's
        // forward axis, so the point lands on a plane through the pivot facing the camera, which
        // matches the quad only when the canvas faces the camera.
        var cameraToObject = gameObject.transform.position - drawCamera.transform.position;
        var projection = Vector3.Dot(planeNormal, cameraToObject);
        var screenVector = new Vector3(screenPosition.x, screenPosition.y, projection);
        var worldPoint = drawCamera.ScreenToWorldPoint(screenVector);
        DrawLine(worldPoint);
    }
    /// <summary>
    /// 清除当前画布.
    /// </summary>
    /// <param name="color">清除颜色.</param>
    public void Clear(Color color)
    {
        // Both canvas textures get the given color so a later merge starts from the same image;
        // the stroke buffers become transparent.
        ClearRenderTexture(m_CanvasRt, color);
        ClearRenderTexture(m_CanvasRt2, color);
        ClearRenderTexture(m_TempRt, m_ClearColor);
        ClearRenderTexture(m_DrawRt, m_ClearColor);
    }
    /// <summary>
    /// 清除当前画布(遵循默认颜色).
    /// </summary>
    [ContextMenu("Clear")]
    public void Clear()
    {
        Clear(m_ClearColor);
    }
    /// <summary>
    /// 使用设定画布大小设置清除画布.
    /// </summary>
    /// <param name="width">画布大小宽（覆盖原先画布大小）.</param>
    /// <param name="height">画布大小高（覆盖原先画布大小）.</param>
    /// <param name="color">清除画布颜色.</param>
    public void ClearWithNewSize(int width, int height, Color color)
    {
        // Fields are set first because CreateCanvasMesh and CreateRenderTextures read canvasWidth
        // and canvasHeight, not their parameters.
        canvasWidth = width;
        canvasHeight = height;

        CreateCanvasMesh(width, height);
        CreateRenderTextures();
        SetRenderTexturesToCanvasMaterial();
        Clear(color);
    }
    /// <summary>
    /// 使用纹理清除画布.
    /// </summary>
    /// <param name="texture">纹理.</param>
    /// <param name="color">颜色.</param>
    public void ClearWithTexture(Texture texture, Color color)
    {
        // Both branches clear to transparent white; the color argument only tints the texture copy
        // below.
        if (canvasSizeFollowClearTexture)
        {
            // 使用纹理的宽高作为画布的宽高.
            ClearWithNewSize(texture.width, texture.height, m_ClearColor);
        }
        else
        {
            // 使用默认画布的宽高.
            ClearWithNewSize(canvasWidth, canvasHeight, m_ClearColor);
        }
        m_ClearTexMat.mainTexture = texture;
        m_ClearTexMat.color = color;
        // Paints the texture tinted by color over the whole canvas texture.
        RenderToRenderTexture(GetCanvasRenderTexture(), m_ClearTexMat);
    }
    /// <summary>
    /// 设置绘制模式.
    /// </summary>
    /// <param name="newMode">绘制模式.</param>
    public void SetMode(Mode newMode)
    {
        // Storing the old mode lets Update see an outside SetMode call on the next frame, merge
        // the temp buffer, and call SetMode again, which makes both fields equal.
        m_LastMode = mode;
        mode = newMode;
        if (mode == Mode.Scratch || mode == Mode.ScratchCover)
        {
            // Only an exactly black brush is turned white for the scratch modes; any other color
            // is kept and passed to the scratch shader as _BrushColor.
            if (brushColor == Color.black)
            {
                brushColor = Color.white;
            }
        }
    }
    /// <summary>
    /// 获取渲染纹理(画布).
    /// </summary>
    /// <returns>渲染纹理（画布）.</returns>
    public RenderTexture GetCanvasRenderTexture()
    {
        // Returns whatever the canvas material shows as its main texture, which
        // SetRenderTexturesToCanvasMaterial sets to m_CanvasRt.
        return (RenderTexture)m_MeshRenderer.sharedMaterial.mainTexture;
    }
    /// <summary>
    /// 归还临时渲染纹理.
    /// </summary>
    private void OnDestroy()
    {
        // Returns the four temporary render textures to Unity's pool.
        if (m_DrawRt != null)
            RenderTexture.ReleaseTemporary(m_DrawRt);
        if (m_TempRt != null)
            RenderTexture.ReleaseTemporary(m_TempRt);
        if (m_CanvasRt != null)
            RenderTexture.ReleaseTemporary(m_CanvasRt);
        if (m_CanvasRt2 != null)
            RenderTexture.ReleaseTemporary(m_CanvasRt2);
    }
    /// <summary>
    /// The context menu entry lets the canvas be rebuilt from the inspector as well as from Awake.
    /// </summary>
    [ContextMenu("Initialize")]
    public void Initialize()
    {
        // 如果开启了起始用刮开纹理清空且刮开纹理不为空，使用刮开贴图清空画布.
        if (startClearWithScratchTexture && scratchTexture)
        {
            ClearWithTexture(scratchTexture, startCanvasColor);
        }
        else
        {
            ClearWithNewSize(canvasWidth, canvasHeight, startCanvasColor);
        }
    }
}
