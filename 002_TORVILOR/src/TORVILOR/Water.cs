/*
 * Renders a flat grid of vertices as animated water whose motion comes from wave values written
 * into its material. ResetMesh builds a centred grid mesh that this instance owns, and ResetWave
 * copies the public wave settings into shader vectors; Awake runs them in that order, with the
 * material fetched between them. Whenever a camera is about to draw the object, a refraction
 * camera is found or created, placed on the main camera, and given a RenderTexture. That texture
 * is bound as _RefractionTex. OnDestroy frees the owned mesh, the refraction texture and the
 * camera object.
 */
using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// 水面 - 快速实现
    /// </summary>
    [ExecuteInEditMode]
    public class Water : MonoBehaviour
    {
        /// <summary> 格子宽(实际宽度是 TileWidth - 1) </summary>
        public int TileWidth = 10;
        /// <summary> 格子高(实际高度是TileHeight - 1) </summary>
        public int TileHeight = 10;
        /// <summary> 格子缩放 </summary>
        public float TileScale = 1;
        /// <summary> 波动的高度 </summary>
        public float WaveAmplitude = 2;
        /// <summary> 波动频率 </summary>
        public float WaveFrequency = 1;
        /// <summary> 波陡使斜角的正弦函数局部突出的波峰和平坦的波谷 </summary>
        public float WaveSteepness = 10;
        /// <summary> 波速度 </summary>
        public float WaveSpeed = 1;
        /// <summary> 波方向，这里是X和Z轴的运动波的振幅采样AB参数是沿X轴正方向运行的正弦波，方向平行于X轴，CD参数CD是一个正弦波沿着z轴负方向上运行 </summary> 
        public float WaveDirection;

        /// <summary> 折射相机 </summary>
        protected Camera mRefractionCamera;
        /// <summary> 使用材料 </summary>
        protected Material mMaterial;
        /// <summary> ResetMesh 为本实例新建的网格 </summary>
        protected Mesh mMesh;
        /// <summary>折射的RenderTexture渲染精度</summary>
        public float RenderTexturePrecision = 1f;

        /// <summary>
        /// 脚本启动立即执行
        /// </summary>
        void Awake()
        {
            ResetMesh();
            mMaterial = GetComponent<MeshRenderer>().sharedMaterial;
            // ResetWave does nothing while mMaterial is null, so it must run after the material is
            // fetched.
            ResetWave();
            // The refraction camera culls this layer, so the water never appears in its own
            // refraction texture.
            gameObject.layer = LayerMask.NameToLayer("Water");
            // The OR keeps any texture modes the main camera already has and adds a depth texture.
            Camera.main.depthTextureMode |= DepthTextureMode.Depth;
        }




        /// <summary>
        /// 销毁，清除内存。
        /// </summary>
        private void OnDestroy()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            // Only the mesh ResetMesh made for this instance is destroyed; a mesh assigned from
            // elsewhere is left alone.
            if (mf && mf.sharedMesh && mf.sharedMesh == mMesh)
            {
                DestroyImmediate(mf.sharedMesh);
            }
            if (mRefractionCamera)
            {
                DestroyImmediate(mRefractionCamera.targetTexture);
                DestroyImmediate(mRefractionCamera.gameObject);
            }
        }




        /// <summary>
        /// 重置网格。
        /// </summary>
        public void ResetMesh()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            if (mf == null)
            {
                mf = gameObject.AddComponent<MeshFilter>();
            }

            //网格顶点
            var vertices = new Vector3[(TileHeight + 1) * (TileWidth + 1)];
            //网格索引(顶角)数组
            var indices = new int[TileWidth * TileHeight * 6];
            //网格纹理坐标
            var uvs = new Vector2[(TileHeight + 1) * (TileWidth + 1)];

            // Offsetting by half the grid size centres it on the object. With 10 by 10 cells and
            // scale 1, the corner is (-5,0,-5) and the vertices span -5 to 5.
            Vector3 topLeft = -new Vector3(TileWidth, 0, TileHeight) * TileScale / 2;
            Vector2 uvUnit = new Vector2(1f / TileWidth, 1f / TileHeight);
            for (int v = 0; v < vertices.Length; v++)
            {
                // Vertices are stored row by row along x. With TileWidth 10, vertex 12 is at z=1,
                // x=1.
                int z = v / (TileWidth + 1);
                int x = v % (TileWidth + 1);

                vertices[v] = topLeft + new Vector3(x * TileScale, 0, z * TileScale);
                uvs[v] = new Vector2(x * uvUnit.x, z * uvUnit.y);
            }
            int n = 0;
            for (int z = 0; z < TileHeight; z++)
            {
                int zOffset = z * (TileWidth + 1);
                for (int x = 0; x < TileWidth; x++)
                {
                    // With i as the cell's first vertex, the cell becomes triangles (i,
                    // i+TileWidth+2, i+1) and (i, i+TileWidth+1, i+TileWidth+2). They share the
                    // diagonal from i to the vertex one row up and one column right.
                    indices[n++] = zOffset + 0;
                    indices[n++] = zOffset + 2 + TileWidth;
                    indices[n++] = zOffset + 1;
                    indices[n++] = zOffset + 0;
                    indices[n++] = zOffset + 1 + TileWidth;
                    indices[n++] = zOffset + 2 + TileWidth;
                    // zOffset is recomputed for each row, so the last vertex of a row never starts
                    // a cell.
                    zOffset += 1;
                }
            }

            // A mesh the filter already holds may be an asset or another object's, so this
            // instance builds on a mesh of its own.
            if (!mf.sharedMesh || mf.sharedMesh != mMesh)
            {
                mf.sharedMesh = mMesh = new Mesh();
            }

            // Clearing first stops old triangles from pointing past the end of a shorter new
            // vertex array.
            mf.sharedMesh.Clear();
            mf.sharedMesh.name = "_flat";
            mf.sharedMesh.vertices = vertices;
            mf.sharedMesh.uv = uvs;
            mf.sharedMesh.triangles = indices;
            mf.sharedMesh.RecalculateNormals();
        }




        /// <summary>
        /// 重置波。
        /// </summary>
        public void ResetWave()
        {
            if (mMaterial)
            {
                //横波和纵波参数，x，y轴
                // WaveDirection is in degrees and Mathf.Deg2Rad converts it to radians. For
                // example, 90 gives abx = 0.1 and aby ≈ 0.
                float abx = Mathf.Sin(Mathf.Deg2Rad * WaveDirection) * 0.1f;
                float aby = Mathf.Cos(Mathf.Deg2Rad * WaveDirection) * 0.1f;
                mMaterial.SetVector("_GDirectionAB", new Vector4(abx, aby, 0, 0));
                // Only the AB wave is driven; the CD wave is zeroed.
                mMaterial.SetVector("_GDirectionCD", Vector4.zero);

                //fmod的参数
                mMaterial.SetVector("_GAmplitude", new Vector4(WaveAmplitude, 0, 0, 0));
                mMaterial.SetVector("_GFrequency", new Vector4(WaveFrequency, 0, 0, 0));
                mMaterial.SetVector("_GSteepness", new Vector4(WaveSteepness, 0, 0, 0));
                mMaterial.SetVector("_GSpeed", new Vector4(WaveSpeed, 0, 0, 0));
            }
        }




        private void OnWillRenderObject()
        {
            // The refraction camera always follows the main camera, whichever camera is drawing
            // the water.
            Camera mainCam = Camera.main;

            //找不到折射相机时，新建一个
            if (!mRefractionCamera)
            {
                string refractionCameraName = gameObject.name + "______torvilor_refraction_camera";
                // An existing object with the derived name is reused. If it has no Camera, it is
                // destroyed and a new camera object with the same name is created.
                GameObject tmpGobj = GameObject.Find(refractionCameraName);
                if (tmpGobj)
                {
                    mRefractionCamera = tmpGobj.GetComponent<Camera>();
                    if (mRefractionCamera == null)
                    {
                        UnityEngine.Object.Destroy(tmpGobj);
                        tmpGobj = null;
                    }
                }
                if (mRefractionCamera == null)
                {
                    tmpGobj = new GameObject(refractionCameraName);
                    mRefractionCamera = tmpGobj.AddComponent<Camera>();
                    mRefractionCamera.clearFlags = mainCam.clearFlags;
                    mRefractionCamera.renderingPath = RenderingPath.Forward;
                    // Clearing the Water layer bit leaves the default all-layers mask with
                    // everything except the water.
                    mRefractionCamera.cullingMask = mRefractionCamera.cullingMask & ~(1 << LayerMask.NameToLayer("Water"));
                    mRefractionCamera.fieldOfView = mainCam.fieldOfView;
                    mRefractionCamera.nearClipPlane = mainCam.nearClipPlane;
                    mRefractionCamera.farClipPlane = mainCam.farClipPlane;
                }
            }
            //重置折射相机的渲染图
            if (!mRefractionCamera.targetTexture)
            {
                // The texture is created only when the camera has none.
                ResetRefractionTexture();
            }
            //折射相机更新位置及角度至控制相机
            mRefractionCamera.transform.position = mainCam.transform.position;
            mRefractionCamera.transform.rotation = mainCam.transform.rotation;
            // Copying position and rotation each render keeps the refraction view matching the
            // main view.
            if (mRefractionCamera && mRefractionCamera.targetTexture && mMaterial)
            {
                mMaterial.SetTexture("_RefractionTex", mRefractionCamera.targetTexture);
            }
        }




        /// <summary>
        /// 重置折射纹理图
        /// </summary>
        public void ResetRefractionTexture()
        {
            // The size is the main camera's pixel size times RenderTexturePrecision, rounded down.
            // For example, 1920×1080 at 0.5 gives 960×540, with a 24-bit depth buffer.
            RenderTexture rTexture = new RenderTexture(Mathf.FloorToInt(Camera.main.pixelWidth * RenderTexturePrecision), Mathf.FloorToInt(Camera.main.pixelHeight * RenderTexturePrecision), 24);
            // DontSave keeps the texture out of saved scenes; OnDestroy frees it explicitly.
            rTexture.hideFlags = HideFlags.DontSave;
            mRefractionCamera.targetTexture = rTexture;
            // One immediate render fills the texture before it is first bound to the material.
            mRefractionCamera.Render();
        }
    }
}
