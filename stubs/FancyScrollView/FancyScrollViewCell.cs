// Stand-in for FancyScrollView's base cell: what the view calls on each cell.
using UnityEngine;

namespace FancyScrollView
{
    public abstract partial class FancyScrollViewCell<TData, TContext> : MonoBehaviour where TContext : class
    {
        public virtual void SetContext(TContext context) { }
        public abstract void UpdateContent(TData itemData);
        public abstract void UpdatePosition(float position);
        public virtual void SetVisible(bool visible) { gameObject.SetActive(visible); }
    }
}
