// Stand-in for FancyScrollView's base view: holds the items and the context, makes its cells from
// the cell prefab when it wakes, and at each position shows one cell per visible item. Item i sits
// at (i - position) * cellInterval + cellOffset along the view; it is visible within 0..1.
using System.Collections.Generic;
using UnityEngine;

namespace FancyScrollView
{
    public abstract partial class FancyScrollView<TData, TContext> : MonoBehaviour where TContext : class
    {
        [SerializeField] protected float cellInterval = 0.2f;
        [SerializeField] protected float cellOffset = 0.5f;
        [SerializeField] protected GameObject cellBase;
        [SerializeField] protected Transform cellContainer;

        protected List<TData> cellData = new List<TData>();
        protected TContext context;
        readonly List<FancyScrollViewCell<TData, TContext>> cells = new List<FancyScrollViewCell<TData, TContext>>();
        float currentPosition;

        /// <summary>Makes as many cells as can be visible at once.</summary>
        protected virtual void Awake()
        {
            int count = Mathf.CeilToInt(1f / cellInterval) + 1;
            for (int i = 0; i < count; i++)
            {
                GameObject go = Instantiate(cellBase, cellContainer != null ? cellContainer : transform);
                cells.Add(go.GetComponent<FancyScrollViewCell<TData, TContext>>());
            }
        }

        protected void SetContext(TContext context)
        {
            this.context = context;
            foreach (var cell in cells) cell.SetContext(context);
        }

        protected void UpdateContents() { UpdatePosition(currentPosition); }

        protected void UpdatePosition(float position)
        {
            currentPosition = position;
            int first = Mathf.Max(0, Mathf.CeilToInt(position - cellOffset / cellInterval - 0.0001f));
            int last = Mathf.Min(cellData.Count - 1, Mathf.FloorToInt(position + (1f - cellOffset) / cellInterval + 0.0001f));
            int n = 0;
            for (int i = first; i <= last && n < cells.Count; i++, n++)
            {
                cells[n].SetVisible(true);
                cells[n].UpdateContent(cellData[i]);
                cells[n].UpdatePosition((i - position) * cellInterval + cellOffset);
            }
            for (; n < cells.Count; n++) cells[n].SetVisible(false);
        }
    }
}
