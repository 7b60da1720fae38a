// Stand-in for RSG.IPromise (the non-generic promise): only the type the Lua delegate bridges name.
namespace RSG
{
    public partial interface IPromise
    {
    }
}
