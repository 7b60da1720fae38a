// Stand-in for UnityEngine.Material.SetPass: the material becomes the one GL draws with.
namespace UnityEngine
{
    public partial class Material
    {
        public bool SetPass(int pass)
        {
            GL.s_Pass = this;
            return true;
        }
    }
}
