// Stand-in for UnityEngine.Display: the main display, the size of the screen.
namespace UnityEngine
{
    public partial class Display
    {
        public static Display main { get; } = new Display();
        public int systemWidth { get { return Screen.width; } }
        public int systemHeight { get { return Screen.height; } }
    }
}
