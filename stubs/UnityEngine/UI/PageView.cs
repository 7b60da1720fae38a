// Stand-in for the outside paged scroll view UnityEngine.UI.PageView: pages side by side, moved by
// drags (pageWidth pixels a page) and snapped to the nearest page when the drag ends; going to a
// page glides there frame by frame (pageDamp) unless not smooth.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class PageView : MonoBehaviour
    {
        public PageIndicator pageIndicator;
        public float pageDamp = 0.2f;
        public bool dragEnableOutSide;
        public bool autoInit = true;
        public float pageWidth = 100f;
        /// <summary>Called when a glide reaches its page, and when the current page changes.</summary>
        public UnityEvent onScrollOver = new UnityEvent();
        public UnityEvent onPageChange = new UnityEvent();
        public List<Transform> pages = new List<Transform>();

        public int totalPage { get; private set; }
        public int currentPage { get; private set; }
        /// <summary>Where the view is, in pages (0 is the first page).</summary>
        public float position { get; private set; }
        bool m_Dragging, m_Gliding;

        void Start() { if (autoInit) Init(); }

        /// <summary>The children are the pages.</summary>
        public bool Init()
        {
            pages.Clear();
            foreach (Transform child in transform) pages.Add(child);
            return Init(pages.Count);
        }

        public bool Init(int pageCount)
        {
            totalPage = pageCount;
            if (pageIndicator) pageIndicator.pageCount = pageCount;
            ShowPage(0);
            return pageCount > 0;
        }

        public void Rebuild(CanvasUpdate executing) { if (executing == CanvasUpdate.PostLayout) ShowPage(currentPage); }

        public bool HasNextPage() { return currentPage < totalPage - 1; }
        public bool HasPrevPage() { return currentPage > 0; }
        public void NextPage() { if (HasNextPage()) GotoPage(currentPage + 1); }
        public void PrevPage() { if (HasPrevPage()) GotoPage(currentPage - 1); }

        public void ShowPage(int page)
        {
            position = SetPage(page);
            m_Gliding = false;
        }

        public void GotoPage(int page, bool smooth = true)
        {
            if (!smooth) { ShowPage(page); return; }
            SetPage(page);
            m_Gliding = true;
        }

        int SetPage(int page)
        {
            page = Mathf.Clamp(page, 0, Mathf.Max(totalPage - 1, 0));
            if (pageIndicator) pageIndicator.currentPage = page;
            if (page != currentPage) { currentPage = page; onPageChange.Invoke(); }
            return page;
        }

        void Update()
        {
            if (!m_Gliding || m_Dragging) return;
            position = Mathf.Lerp(position, currentPage, pageDamp);
            if (Mathf.Abs(position - currentPage) < 0.01f) { position = currentPage; m_Gliding = false; onScrollOver.Invoke(); }
        }

        public void OnBeginDrag(PointerEventData eventData) { m_Dragging = true; }
        public void OnDrag(PointerEventData eventData) { if (m_Dragging) position = Mathf.Clamp(position - eventData.delta.x / pageWidth, 0, Mathf.Max(totalPage - 1, 0)); }
        public void OnEndDrag(PointerEventData eventData) { if (m_Dragging) { m_Dragging = false; GotoPage(Mathf.RoundToInt(position)); } }
        public void OnPointerUp(PointerEventData eventData) { OnEndDrag(eventData); }
        public void OnPointerExit(PointerEventData eventData) { if (!dragEnableOutSide) OnEndDrag(eventData); }
        public void OnScroll(PointerEventData data) { if (data.delta.y < 0) NextPage(); else if (data.delta.y > 0) PrevPage(); }
    }
}
