// Stand-in for the outside paged scroll view's UnityEngine.UI.PageIndicator: keeps the page count
// and the page shown.
namespace UnityEngine.UI
{
    public partial class PageIndicator : MonoBehaviour
    {
        public int pageCount { get; set; }
        public int currentPage { get; set; }
    }
}
