// Stand-in for the game's Resources folder, whose art is not in this repository: the assets the
// scripts load by a fixed path are shipped as blank placeholders, registered again at each reset.
namespace UnityEngine
{
    public static partial class Resources
    {
        static Resources()
        {
            Host.OnReset += Ship;
            Ship();
        }

        static void Ship()
        {
            // Paint's brush, unless the host gave its own.
            if (Host.GetAsset("Textures/Brush") == null)
                Host.RegisterAsset("Textures/Brush", new Texture2D(32, 32) { name = "Brush" });
        }
    }
}
