// Stand-in for UnityEngine.SceneManagement.Scene: a loaded scene's name and handle.
namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal int m_Handle;
        public string name { get; internal set; }
        public int handle { get { return m_Handle; } }
        public bool isLoaded { get { return SceneManager.IsLoaded(this); } }
    }
}
