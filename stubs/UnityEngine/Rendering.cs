// Stand-in for the engine's rendering types: Camera, Mesh, MeshFilter, Renderer, Material, Shader,
// textures and Gizmos. Nothing is drawn: they keep what is set on them, and Mesh holds its arrays,
// bounds and normals.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

    public partial class Screen
    {
        /// <summary>
        /// These are settable here, with a fixed 1920 by 1080 default; in Unity they are read-only
        /// and report the real window or screen size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public partial class Camera : Behaviour
    {
        static readonly List<Camera> s_All = new List<Camera>();
        static Camera() { Host.OnReset += () => s_All.Clear(); }
        public Camera() { s_All.Add(this); }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in s_All)
                    if (c && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public DepthTextureMode depthTextureMode { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public int cullingMask { get; set; } = -1;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return targetTexture ? targetTexture.width : Mathf.RoundToInt(Screen.width * rect.width); } }
        public int pixelHeight { get { return targetTexture ? targetTexture.height : Mathf.RoundToInt(Screen.height * rect.height); } }
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        /// <summary>How many times Render was called; nothing is drawn.</summary>
        public int RenderCount { get; private set; }
        /// <summary>The culling mask and target the last Render used.</summary>
        public int LastRenderCullingMask { get; private set; }
        public RenderTexture LastRenderTarget { get; private set; }
        /// <summary>
        /// This only counts the call and records the mask and target, whereas Unity would render
        /// the camera's view into its target texture or the screen.
        /// </summary>
        public void Render()
        {
            RenderCount++;
            LastRenderCullingMask = cullingMask;
            LastRenderTarget = targetTexture;
        }

        internal override void DestroyComponent(bool active)
        {
            s_All.Remove(this);
            base.DestroyComponent(active);
        }
    }

    public partial class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector3[] m_Normals = new Vector3[0];
        Vector2[] m_UV = new Vector2[0];
        Color[] m_Colors = new Color[0];
        Vector4[] m_Tangents = new Vector4[0];
        int[] m_Triangles = new int[0];

        public Mesh() { name = ""; }
        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone(); RecalculateBounds(); } }
        public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } set { m_UV = (Vector2[])(value ?? new Vector2[0]).Clone(); } }
        public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = (Color[])(value ?? new Color[0]).Clone(); } }
        public Vector4[] tangents { get { return (Vector4[])m_Tangents.Clone(); } set { m_Tangents = (Vector4[])(value ?? new Vector4[0]).Clone(); } }
        public int[] triangles
        {
            get { return (int[])m_Triangles.Clone(); }
            set
            {
                int[] t = value ?? new int[0];
                if (t.Any(i => i < 0 || i >= m_Vertices.Length))
                    throw new ArgumentException("Mesh.triangles: some indices are referencing out of bounds vertices.");
                m_Triangles = (int[])t.Clone();
            }
        }
        public int vertexCount { get { return m_Vertices.Length; } }
        public Bounds bounds { get; set; }

        public void Clear() { Clear(true); }
        /// <summary>
        /// keepVertexLayout is ignored and every array is emptied; in Unity the flag only decides
        /// whether the vertex attribute layout survives the clear.
        /// </summary>
        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0]; m_Normals = new Vector3[0]; m_UV = new Vector2[0];
            m_Colors = new Color[0]; m_Tangents = new Vector4[0]; m_Triangles = new int[0];
            bounds = new Bounds();
        }
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>Area-weighted face normals summed at each vertex.</summary>
        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_Vertices.Length];
            for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
            {
                int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
                Vector3 f = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                n[a] += f; n[b] += f; n[c] += f;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }
        internal override Object CloneAsset()
        {
            Mesh m = (Mesh)base.CloneAsset();
            m.vertices = m_Vertices; m.normals = m_Normals; m.uv = m_UV; m.colors = m_Colors; m.tangents = m_Tangents; m.m_Triangles = (int[])m_Triangles.Clone();
            return m;
        }
    }

    public partial class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>Like the engine, the first read makes the filter's own copy of a shared mesh.</summary>
        public Mesh mesh
        {
            get
            {
                if (sharedMesh != null && !m_OwnMesh) { sharedMesh = Instantiate(sharedMesh); m_OwnMesh = true; }
                else if (sharedMesh == null) { sharedMesh = new Mesh(); m_OwnMesh = true; }
                return sharedMesh;
            }
            set { sharedMesh = value; m_OwnMesh = true; }
        }
        bool m_OwnMesh;
    }

    public partial class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_OwnMaterials;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        /// <summary>Like the engine, the first read gives the renderer its own copies.</summary>
        public Material material
        {
            get { OwnMaterials(); return sharedMaterial; }
            set { sharedMaterial = value; m_OwnMaterials = true; }
        }
        void OwnMaterials()
        {
            if (m_OwnMaterials) return;
            m_OwnMaterials = true;
            // Each copy keeps the source's name, whereas Unity adds " (Instance)" to the names of
            // a renderer's own materials.
            for (int i = 0; i < m_Materials.Length; i++) if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]);
        }
    }

    public partial class MeshRenderer : Renderer { }

    public partial class Shader : Object
    {
        /// <summary>
        /// This never gives null: any name yields a new shader, whereas Unity returns null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var p in source.m_Props) m_Props[p.Key] = p.Value;
        }
        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        T Get<T>(string n) { object v; return m_Props.TryGetValue(n, out v) && v is T ? (T)v : default(T); }
        public void SetVector(string n, Vector4 v) { m_Props[n] = v; }
        public Vector4 GetVector(string n) { return Get<Vector4>(n); }
        public void SetColor(string n, Color v) { m_Props[n] = v; }
        public Color GetColor(string n) { return Get<Color>(n); }
        public void SetFloat(string n, float v) { m_Props[n] = v; }
        public float GetFloat(string n) { return Get<float>(n); }
        public void SetTexture(string n, Texture v) { m_Props[n] = v; }
        public Texture GetTexture(string n) { return Get<Texture>(n); }
        internal override Object CloneAsset() { return new Material(this) { name = name + "(Clone)" }; }
    }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public partial class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool IsCreated() { return m_Created; }
        /// <summary>
        /// This always succeeds and allocates nothing; Unity makes the GPU resource here and can
        /// return false.
        /// </summary>
        public bool Create() { m_Created = true; return true; }
        public void Release() { m_Created = false; }
        bool m_Created;
    }

    /// <summary>Keeps what it is asked to draw (shape, colour, position, size), so a host can read it back.</summary>
    public static partial class Gizmos
    {
        public static readonly List<string> Drawn = new List<string>();
        static Gizmos() { Host.OnReset += () => Drawn.Clear(); }
        public static Color color { get; set; } = Color.white;
        static void Keep(string what) { Drawn.Add(what + " " + color); }
        public static void DrawSphere(Vector3 center, float radius) { Keep("Sphere " + center + " " + radius); }
        public static void DrawWireSphere(Vector3 center, float radius) { Keep("WireSphere " + center + " " + radius); }
        public static void DrawLine(Vector3 from, Vector3 to) { Keep("Line " + from + " " + to); }
    }
}
