/*
 * An INetPackage subtype for socket messages that adds no members.
 */
namespace TORVILOR
{
    public class SocketPackage:INetPackage
    {
    }
}
