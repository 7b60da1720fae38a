// Stand-in for UnityEngine.SceneManagement.Scene: a loaded scene's name (its handle is internal).
namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal int m_Handle;
        public string name { get; internal set; }
    }
}
