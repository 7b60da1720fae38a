/*
 * Renders a disc of water with circular ripples on this object and lets callers or a touch drop
 * new ripples on it. Start builds a mesh from a centre vertex and PrecisionCircle rings of
 * Precision vertices that reach out to edge points found by raycasts. The mesh also has an edge
 * ring at local y = 0 and a bottom centre vertex, joined to the rings by a skirt and a bottom fan.
 * Each Update rebuilds ring positions and the box collider if BaseHeight changed, sets every
 * wave-ring height to the base height plus the sum of all active waves, ages and removes waves,
 * and recomputes normals. Waves are LBWaveInfo records kept in mWaves and added through the
 * AddWave methods, up to MaxWaveCount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圆形的波.
/// </summary>
public class LBFluidWave : MonoBehaviour
{
    /// <summary>
    /// When set, UpdateNormals draws every vertex normal as a red line in world space and logs the
    /// wave count each frame.
    /// </summary>
    public bool IsDebug;

    //移动速度
    public float MoveSpeed = 5;
    //波最大
    public float MaxRange = 1;
    //频率
    public float Frequency = 3;
    /// <summary>
    /// Duration used by the short AddWave overloads; a negative value means the wave neither fades
    /// nor is removed, since both of those checks require Duration &gt;= 0.
    /// </summary>
    public float Duration = 1.0f;
    //衰减系数(衰减的是波的最大值)
    public float Damping = 0.1f;
    //消亡时衰减系数(波消亡时衰减的是波的最大值)
    public float DestoryDamping = 0.5f;
    //消亡延时(波在消亡时最大值降为0时延误销毁的时间)
    public float DestoryDelay = 6.0f;

    //圆形范围
    public float MaxRadius = 10;
    //顶点贴图区域
    public LayerMask EdgeLayerMask = -1;


    //计算精度
    public int Precision = 12;
    //同心圆的数量.
    public int PrecisionCircle = 15;
    //最大波的数量.
    public int MaxWaveCount = 10;

    //波的基高度（当波高度处于基高度时，该范围内所有的像素都处于同一高度（保持平静不动）
    protected float mBaseHeight = 1;
    /// <summary>
    /// Local y of the calm surface. Setting it only marks the geometry dirty; the next Update's
    /// UpdateHeight redoes the edge raycasts, ring positions and collider.
    /// </summary>
    public float BaseHeight
    {
        get
        {
            return mBaseHeight;
        }
        set
        {
            mBaseHeight = value;
            mBaseHeightDirty = true;
        }
    }

    //波的颜色（当水分布比较广时，波的颜色有时看上去就不是波的颜色而是background的颜色了，是因为可能波的渐变范围太窄了，请适当调整波的 频率以及衰减系数来重新水分布）
    protected Color mColor = new Color(0.1f, 0.8f, 1.0f, 0.9f);
    /// <summary>
    /// Before Start the value is only stored, and InitMeshAndMeshRender applies it to the new
    /// material; afterwards it is written straight to the material.
    /// </summary>
    public Color Color
    {
        get
        {
            return mColor;
        }
        set
        {
            mColor = value;
            if (mMeshRender != null)
            {
                mMeshRender.GetComponent<Renderer>().material.color = mColor;
            }
        }
    }

    //平滑系数，越大越平缓.
    protected float mSmoothValue = 5;
    /// <summary>
    /// Reaches the shader as _Smooth, either on set once the renderer exists or when the material
    /// is created.
    /// </summary>
    public float SmoothValue
    {
        get
        {
            return mSmoothValue;
        }
        set
        {
            mSmoothValue = value;
            if (mMeshRender != null)
            {
                mMeshRender.GetComponent<Renderer>().material.SetFloat("_Smooth", mSmoothValue);
            }
        }
    }

    //射线检测结果回调
    public delegate void EventNotify(LBFluidWave sender);

    //one way delegate
    public event EventNotify OnTouch;                               //当屏幕被点击时发生.

    //描述一个平面的Mesh
    protected Mesh mMesh;
    //通过上面的Mesh渲染出一个平面.
    protected MeshRenderer mMeshRender;
    //顶点数.
    protected Vector3[] mVertices;
    //像素颜色.
    protected Color[] mColors;
    //顶点的法向数据.
    protected Vector3[] mNormals;
    //网格数据.
    protected int[] mIndices;
    //波结束的顶点位置
    protected int mWaveVerticeEndIndex;
    //射线检测数据.
    protected Vector3[] mRayTests;
    //是否是BaseHeight变脏了.
    protected bool mBaseHeightDirty;
    //当前窗体的box碰撞体
    protected BoxCollider mCollider;


    //已经激活的波队列
    protected List<LBWaveInfo> mWaves = new List<LBWaveInfo>();

    /// <summary>
    /// Order matters: InitVertices writes to mMesh, so the mesh and renderer must exist first.
    /// </summary>
    void Start()
    {
        mBaseHeightDirty = true;
        InitMeshAndMeshRender();
        InitVertices();
    }

    protected void InitMeshAndMeshRender()
    {
        //为当前窗体动态增加Mesh属性.
        mMesh = new Mesh();
        // The filter holds this same mesh, so later writes to mMesh's arrays show up without
        // reassigning the filter.
        gameObject.AddComponent<MeshFilter>().mesh = mMesh;
        //为当前窗体动态增加MeshRender属性.
        mMeshRender = gameObject.AddComponent<MeshRenderer>();
        // Each component makes its own material from the LBShader/Fluid Wave shader, so Color and
        // SmoothValue changes affect only this surface.
        mMeshRender.GetComponent<Renderer>().material = new Material(Shader.Find("LBShader/Fluid Wave"));
        mMeshRender.GetComponent<Renderer>().material.color = Color;
        mMeshRender.GetComponent<Renderer>().material.SetFloat("_Smooth", SmoothValue);
    }

    /// <summary>
    /// Vertex layout: index 0 is the centre, 1..mWaveVerticeEndIndex are the wave rings (ring i
    /// starts at 1 + i*Precision), then come Precision edge-ring vertices, then the bottom centre
    /// as the last index. With Precision 12 and PrecisionCircle 15 that is 0, 1..180, 181..192 and
    /// 193, 194 vertices in all.
    /// </summary>
    protected void InitVertices()
    {
        //1.顶点数组的大小是(Precision * PrecisionCircle) + Precision + 2.
        //\为什么是这么神秘的两个数字，首先(Precision * PrecisionCircle)是最里面那一层三角形连起来的区域内的顶点（这块区域用来显示渲染波的动画，所以希望顶点越多平滑效果更好，不过更多的顶点计算越复杂），
        //一共有PrecisionCircle层对应Precision个顶点，再加上最后一圈的顶点个数Precision，以及外围计算射线碰撞圆圈边界的Precision个点，再加上最中心的一个顶点。
        int vertexCount = Precision * PrecisionCircle + Precision + 2;
        // Index of the last vertex of the outermost wave ring; UpdateVertices and UpdateNormals
        // only touch indices 0 through this one.
        mWaveVerticeEndIndex = Precision * PrecisionCircle;
        mVertices = new Vector3[vertexCount];
        mColors = new Color[vertexCount];
        mNormals = new Vector3[vertexCount];

        // Normals start as up; the edge ring and bottom centre keep these, because UpdateNormals
        // never rewrites indices past mWaveVerticeEndIndex.
        for (int i = 0; i < vertexCount; ++i)
        {
            mVertices[i] = Vector3.zero;
            mColors[i] = Color.white;
            mNormals[i] = Vector3.up;
        }

        //calc edge ray test
        //射线检测:用来检测上面提到的三角区域的最大范围（即距离中心最远的同心圆），水纹的波动会在这个同心圆内发生.
        mRayTests = new Vector3[Precision];
        // UpdateHeight places the centre and wave rings at BaseHeight and sizes the collider; the
        // raycast that follows refills mRayTests from the local origin for the edge ring.
        mBaseHeightDirty = true;
        UpdateHeight();
        CalcEdgeRayTests(Vector3.zero);

        // Edge-ring vertices sit on the edge points flattened to y = 0, below the wave surface
        // when BaseHeight is positive.
        for (int i = 0; i < Precision; ++i)
        {
            mVertices[mWaveVerticeEndIndex + 1 + i] = mRayTests[i];
            mVertices[mWaveVerticeEndIndex + 1 + i].y = 0;
        }
        // Bottom centre at the local origin, the hub of the bottom fan.
        mVertices[mVertices.Length - 1] = Vector3.zero;

        //create mesh
        int indicesCount = 3 * Precision * 4 + (PrecisionCircle - 1) * Precision * 6;
        // Sized for 3*Precision top-fan indices, 6*Precision per gap between wave rings,
        // 3*Precision bottom-fan and 6*Precision skirt indices; 3*Precision*4 covers the three
        // non-ring parts.
        mIndices = new int[indicesCount];
        int indicesIndex = 0;

        //indices
        //网格数据
        for (int i = 0; i < Precision; ++i)
        {
            // Top fan: centre 0 with consecutive first-ring vertices i+1 and i+2, the last
            // triangle wrapping back to vertex 1.
            mIndices[indicesIndex++] = 0;
            mIndices[indicesIndex++] = ((i == Precision - 1) ? ((i + 2) - Precision) : (i + 2));
            mIndices[indicesIndex++] = i + 1;
        }
        for (int i = 0; i < PrecisionCircle - 1; ++i)
        {
            for (int j = 0; j < Precision; ++j)
            {
                // Two triangles per quad between ring i and ring i+1. On the last column the next
                // vertex wraps to the start of its ring: with Precision 12, i 0 and j 11 it gives
                // 13 on ring 1 and 1 on ring 0.
                mIndices[indicesIndex++] = i * Precision + j + 1;
                mIndices[indicesIndex++] = (j == Precision - 1) ? i * Precision + j + 2 : (Precision + i * Precision + j + 2);
                mIndices[indicesIndex++] = Precision + i * Precision + j + 1;

                mIndices[indicesIndex++] = i * Precision + j + 1;
                mIndices[indicesIndex++] = (j == Precision - 1) ? i * Precision + j - Precision + 2 : (i * Precision + j + 2);
                mIndices[indicesIndex++] = (j == Precision - 1) ? i * Precision + j + 2 : (i * Precision + Precision + j + 2);
            }
        }
        // Bottom fan around the last vertex, wound in the reverse order of the top fan so it faces
        // the opposite side.
        for (int i = 0; i < Precision; ++i)
        {
            mIndices[indicesIndex++] = mVertices.Length - 1;
            mIndices[indicesIndex++] = mWaveVerticeEndIndex + i + 1;
            mIndices[indicesIndex++] = (i == Precision - 1) ? mWaveVerticeEndIndex + i + 2 - Precision : (mWaveVerticeEndIndex + i + 2);
        }
        for (int i = 0; i < Precision; ++i)
        {
            // Skirt quads join edge-ring vertex mWaveVerticeEndIndex+1+i to the outermost
            // wave-ring vertex Precision indices below it, wrapping on the last column the same
            // way.
            mIndices[indicesIndex++] = mWaveVerticeEndIndex + 1 + i;
            mIndices[indicesIndex++] = mWaveVerticeEndIndex + 1 + i - Precision;
            mIndices[indicesIndex++] = (i == Precision - 1) ? mWaveVerticeEndIndex + 2 + i - Precision : (mWaveVerticeEndIndex + 2 + i);

            mIndices[indicesIndex++] = mWaveVerticeEndIndex + 1 + i - Precision;
            mIndices[indicesIndex++] = (i == Precision - 1) ? mWaveVerticeEndIndex + 2 + i - Precision - Precision : (mWaveVerticeEndIndex + 2 + i - Precision);
            mIndices[indicesIndex++] = (i == Precision - 1) ? mWaveVerticeEndIndex + 2 + i - Precision : (mWaveVerticeEndIndex + 2 + i);
        }

        //update mesh
        //更新网格数据
        mMesh.colors = mColors;
        // Triangles are assigned after the vertices so every index already refers to an existing
        // vertex.
        mMesh.vertices = mVertices;
        mMesh.normals = mNormals;
        mMesh.triangles = mIndices;
    }

    //通过射线计算同心圆的范围
    protected void CalcEdgeRayTests(Vector3 srcPoint)
    {
        // Ray targets are Precision points on the unit circle in local space at the source height,
        // spaced 6.28/Precision radians apart (about 0.52 with Precision 12).
        float radAngle = 6.28f/Precision;
        for (int i = 0; i < Precision; ++i)
        {
            mRayTests[i].y = srcPoint.y;
            mRayTests[i].x = Mathf.Cos(i * radAngle);
            mRayTests[i].z = Mathf.Sin(i * radAngle);
            mRayTests[i] = gameObject.transform.localToWorldMatrix.MultiplyPoint(mRayTests[i]);
        }

        srcPoint = gameObject.transform.localToWorldMatrix.MultiplyPoint(srcPoint);

        for (int i = 0; i < Precision; ++i)
        {
            RaycastHit rayTestInfo;
            // Rays start at the world-space source and head toward each circle point; MaxRadius
            // limits them as a world distance, so object scale can tilt directions but does not
            // change reach.
            if (Physics.Raycast(srcPoint, mRayTests[i] - srcPoint, out rayTestInfo, MaxRadius, EdgeLayerMask))
            {
                mRayTests[i] = rayTestInfo.point;
            }
            else
            {
                // With no hit on EdgeLayerMask the edge point lies MaxRadius along the ray, so
                // open space yields a circle.
                mRayTests[i] = srcPoint + (mRayTests[i] - srcPoint).normalized * MaxRadius;
            }
            // Stored back in local space because mesh vertices and the collider are local.
            mRayTests[i] = gameObject.transform.worldToLocalMatrix.MultiplyPoint(mRayTests[i]);
        }
    }

    //用来更新(波基础高度,波动情况,法向)
    void Update()
    {
        // UpdateHeight runs first so vertices start from current ring positions and base height,
        // and normals use the heights set this frame. UpdateWaves runs after UpdateVertices, so
        // drawn heights use wave times from before this frame's advance.
        UpdateHeight();
        UpdateVertices();
        UpdateWaves();
        UpdateNormals();
    }

    //基础高度改变时，重新通过射线检测计算各同心圆顶点的位置，并更新碰撞体的范围.
    protected void UpdateHeight()
    {
        // Does nothing unless BaseHeight changed or initialisation forced it, so the raycasts are
        // not repeated every frame.
        if (mBaseHeightDirty)
        {
            Vector3 srcPoint = new Vector3(0, mBaseHeight, 0);
            CalcEdgeRayTests(srcPoint);

            int verticeIndex = 1;
            float oneDivPrecisionCircle = 1.0f / PrecisionCircle;
            mVertices[0] = srcPoint;

            for (int i = 0; i < PrecisionCircle; ++i)
            {
                // Ring i lies at fraction (i+1)/PrecisionCircle from the centre to each edge
                // point, so the outermost ring sits on the edge points; with 15 circles the first
                // ring is at 1/15.
                float delta = oneDivPrecisionCircle * (i + 1);
                for (int j = 0; j < Precision; ++j)
                {
                    mVertices[verticeIndex++] = Vector3.Lerp(srcPoint, mRayTests[j], delta);
                }
            }

            mMesh.vertices = mVertices;
            mBaseHeightDirty = false;

            // Created once and reused; it gives raycasts, such as the one in OnPress, a surface on
            // this object to hit.
            if (mCollider == null)
            {
                mCollider = gameObject.AddComponent<BoxCollider>();
            }

            // Bounding rectangle of the edge points in local x and z.
            float minX = float.MaxValue;
            float minZ = float.MaxValue;
            float maxX = float.MinValue;
            float maxZ = float.MinValue;
            for (int i = 0; i < Precision; ++i)
            {
                minX = Mathf.Min(mRayTests[i].x, minX);
                minZ = Mathf.Min(mRayTests[i].z, minZ);
                maxX = Mathf.Max(mRayTests[i].x, maxX);
                maxZ = Mathf.Max(mRayTests[i].z, maxZ);
            }
            // Flat box with zero height, centred on that rectangle at BaseHeight.
            mCollider.size = new Vector3(maxX - minX, 0, maxZ - minZ);
            mCollider.center = new Vector3((maxX + minX) / 2, BaseHeight, (maxZ + minZ) / 2);
        }
    }

    //顶点高度 = mBaseHeight + 各个波在该坐标的高度变化.
    protected void UpdateVertices()
    {
        // x and z stay fixed; only y is rebuilt from BaseHeight plus each wave's contribution at
        // that vertex.
        for (int i = 0; i <= mWaveVerticeEndIndex; ++i)
        {
            mVertices[i].y = mBaseHeight;
            //计算每个波到当前点的高度变化：
            for (int j = 0; j < mWaves.Count; ++j)
            {
                mVertices[i].y += CalcWaveDepth(mWaves[j], new Vector2(mVertices[i].x, mVertices[i].z));
            }
            // Clamped so the surface never drops below local y = 0, the level of the edge ring.
            mVertices[i].y = Mathf.Max(0, mVertices[i].y);
        }
        mMesh.vertices = mVertices;
    }

    //更新波的时间(已经结束的波会被销毁)
    protected void UpdateWaves()
    {
        // Every wave ages by the frame time, but at most one expired wave is removed per frame:
        // deleteIndex keeps only the last match, and the rest wait for later frames.
        int deleteIndex = -1;
        for (int i = 0; i < mWaves.Count; ++i)
        {
            mWaves[i].Time += Time.deltaTime;
            // A wave with negative Duration never expires; otherwise it goes once Time reaches
            // Duration plus DestoryDelay. With the field defaults 1 and 6 that is about 7 seconds,
            // while DestoryDamping 0.5 has already taken the 1.0 amplitude at the source to zero 2
            // seconds after Duration.
            if (mWaves[i].Duration >= 0 && mWaves[i].Time > mWaves[i].Duration && mWaves[i].Time - mWaves[i].Duration >= mWaves[i].DestoryDelay)
            {
                deleteIndex = i;
            }
        }

        if (deleteIndex != -1)
        {
            mWaves.RemoveAt(deleteIndex);
        }
    }

    //计算顶点法向.
    //顶点的法向是顶点周围运用同一顶点构造三角形的法线的和.
    protected void UpdateNormals()
    {
        // The centre normal sums cross products of the centre with each pair of adjacent
        // first-ring vertices, wrapping from vertex Precision back to 1.
        mNormals[0] = Vector3.zero;
        for (int i = 1; i <= Precision; ++i)
        {
            if (Precision == i)
            {
                mNormals[0] += Vector3.Cross(mVertices[1] - mVertices[0], mVertices[i] - mVertices[0]);
            }
            else
            {
                mNormals[0] += Vector3.Cross(mVertices[i + 1] - mVertices[0], mVertices[i] - mVertices[0]);
            }
        }
        mNormals[0].Normalize();

        // Each ring vertex sums four cross products of its neighbours taken in turn: next on the
        // ring, outward (index+Precision), previous, and inward (the centre for the first ring,
        // index-Precision otherwise). On the first and last column the ring neighbour wraps by
        // Precision.
        int index = 1;
        for (int i = 0; i < PrecisionCircle; ++i)
        {
            // For the outermost ring, index+Precision lands on the edge ring at y = 0, so those
            // normals lean toward the skirt.
            for (int j = 0; j < Precision; ++j)
            {
                mNormals[index] = Vector3.zero; // PrecisionCircle 表示多少个同心圆 Precision表示这些同心圆上有多少个顶点
                if (i == 0)
                {
                    if (j == Precision - 1)
                    {
                        mNormals[index] += Vector3.Cross(mVertices[index + 1 - Precision] - mVertices[index], mVertices[index + Precision] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[index + Precision] - mVertices[index], mVertices[index - 1] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[index - 1] - mVertices[index], mVertices[0] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[0] - mVertices[index], mVertices[index + 1 - Precision] - mVertices[index]);
                    }
                    else if (j == 0)
                    {
                        mNormals[index] += Vector3.Cross(mVertices[index + 1] - mVertices[index], mVertices[index + Precision] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[index + Precision] - mVertices[index], mVertices[index + Precision - 1] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[index + Precision - 1] - mVertices[index], mVertices[0] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[0] - mVertices[index], mVertices[index + 1] - mVertices[index]);
                    }
                    else
                    {
                        mNormals[index] += Vector3.Cross(mVertices[index + 1] - mVertices[index], mVertices[index + Precision] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[index + Precision] - mVertices[index], mVertices[index - 1] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[index - 1] - mVertices[index], mVertices[0] - mVertices[index]);
                        mNormals[index] += Vector3.Cross(mVertices[0] - mVertices[index], mVertices[index + 1] - mVertices[index]);
                    }
                }
                else if (j == Precision - 1)
                {
                    mNormals[index] += Vector3.Cross(mVertices[index + 1 - Precision] - mVertices[index], mVertices[index + Precision] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index + Precision] - mVertices[index], mVertices[index - 1] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index - 1] - mVertices[index], mVertices[index - Precision] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index - Precision] - mVertices[index], mVertices[index + 1 - Precision] - mVertices[index]);
                }
                else if (j == 0)
                {
                    mNormals[index] += Vector3.Cross(mVertices[index + 1] - mVertices[index], mVertices[index + Precision] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index + Precision] - mVertices[index], mVertices[index + Precision - 1] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index + Precision - 1] - mVertices[index], mVertices[index - Precision] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index - Precision] - mVertices[index], mVertices[index + 1] - mVertices[index]);
                }
                else
                {
                    mNormals[index] += Vector3.Cross(mVertices[index + 1] - mVertices[index], mVertices[index + Precision] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index + Precision] - mVertices[index], mVertices[index - 1] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index - 1] - mVertices[index], mVertices[index - Precision] - mVertices[index]);
                    mNormals[index] += Vector3.Cross(mVertices[index - Precision] - mVertices[index], mVertices[index + 1] - mVertices[index]);
                }
                // Normalised because summed cross products grow with triangle size.
                mNormals[index].Normalize();
                index++;
            }
        }
        mMesh.normals = mNormals;

        if (IsDebug)
        {
            for (int i = 0; i < mNormals.Length; ++i)
            {
                Debug.DrawLine(transform.localToWorldMatrix.MultiplyPoint(mVertices[i]), transform.localToWorldMatrix.MultiplyPoint(mVertices[i] + mNormals[i]), Color.red);
            }
            Debug.Log("Wave Count: " + mWaves.Count);
        }
    }

    //计算顶点的Y坐标（根据距离波源的距离来决定）
    protected float CalcWaveDepth(LBWaveInfo waveSource, Vector2 point)
    {
        // Height of one wave at a local x,z point. The front travels at MoveSpeed, so the point's
        // own time is the wave's Time minus travel time; before the front arrives this clamps to 0
        // and sin(0) gives no displacement.
        float disPos = (point - waveSource.Position).magnitude;
        float elapseTime = disPos / waveSource.MoveSpeed;
        elapseTime = waveSource.Time - elapseTime;
        elapseTime = Mathf.Max(elapseTime, 0);

        //计算消亡时衰减系数(波消亡时衰减的是波的最大值).
        float maxRange = 0.0f;
        // Once the point's own time passes Duration, the amplitude shrinks by DestoryDamping per
        // second; a negative Duration skips this.
        if (waveSource.Duration >= 0 && elapseTime > waveSource.Duration)
        {
            maxRange = waveSource.MaxRange - (elapseTime - waveSource.Duration) * waveSource.DestoryDamping;
        }
        else
        {
            maxRange = waveSource.MaxRange;
        }

        //计算系数.
        maxRange -= waveSource.Damping * disPos;
        // Then Damping is taken off per unit of distance and the result clamped at 0. With the
        // field defaults, distance 2 and Time 1.5: own time 1.1, amplitude 1 - 0.05 - 0.2 = 0.75,
        // height 0.75*sin(3.3) ≈ -0.12.
        maxRange = Mathf.Max(0.0f, maxRange);
        return (maxRange * Mathf.Sin(elapseTime * waveSource.Frequency));
    }

    //在坐标pos位置添加一个波.
    public void AddWaveInLocalPosition(Vector2 pos)
    {
        // Passes this component's current wave fields, including Duration, so the long overload's
        // own default values do not apply here.
        AddWaveInLocalPosition(pos, MoveSpeed, MaxRange, Frequency, Damping, Duration, DestoryDamping, DestoryDelay);
    }

    //在坐标pos位置添加一个波.
    public void AddWaveInLocalPosition(Vector2 pos, float moveSpeed, float maxRange, float frequency, float damping = 0.1f,
        float duration = -1f, float destoryDamping = 0.1f, float destoryDelay = 5f)
    {
        // At the cap the request is dropped silently; older waves are not replaced.
        if (MaxWaveCount <= mWaves.Count)
        {
            return;
        }

        // pos is in local x,z, the same plane that UpdateVertices samples.
        LBWaveInfo waveInfo = new LBWaveInfo();
        waveInfo.Time = 0.0f;
        waveInfo.MoveSpeed = moveSpeed;
        waveInfo.MaxRange = maxRange;
        waveInfo.Frequency = frequency;
        waveInfo.Position = pos;
        waveInfo.Duration = duration;
        waveInfo.Damping = damping;
        waveInfo.DestoryDamping = destoryDamping;
        waveInfo.DestoryDelay = destoryDelay;
        mWaves.Add(waveInfo);
    }

    //在世界坐标pos位置添加一个波.
    public void AddWaveInWorldPosition(Vector3 pos)
    {
        AddWaveInWorldPosition(pos,MoveSpeed, MaxRange, Frequency, Damping, Duration, DestoryDamping, DestoryDelay);
    }

    //在世界坐标pos位置添加一个波.
    public void AddWaveInWorldPosition(Vector3 pos, float moveSpeed, float maxRange, float frequency, float damping = 0.1f,
        float duration = -1f, float destoryDamping = 0.1f, float destoryDelay = 5f)
    {
        // The world point is taken into local space and its local y is dropped, so the wave source
        // is a point in the surface plane.
        Vector3 localPos = transform.worldToLocalMatrix.MultiplyPoint(pos);
        AddWaveInLocalPosition(new Vector2(localPos.x, localPos.z), moveSpeed, maxRange, frequency, damping, duration, destoryDamping, destoryDelay);
    }


    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            // Only the first touch's screen position is used, and the ray from the main camera
            // must hit this object itself rather than a collider in front of it.
            RaycastHit hit;
            // 从触摸点发出射线.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit))
            {

                if (hit.transform.gameObject == gameObject)
                {
                    //在触摸点添加波
                    AddWaveInWorldPosition(hit.point);
                    // OnTouch is raised only after the wave has been added, and only for hits on
                    // this object.
                    if (OnTouch != null)
                    {
                        //即可以有多个函数触发，一对多的关系
                        OnTouch(this);
                    }
                }
            }
        }
    }

    //无效果.
    void OnDragStart()
    {

    }

    //无效果.
    void OnDrag(Vector2 delta)
    {

    }

    //无效果.
    void OnDragEnd()
    {

    }
}
