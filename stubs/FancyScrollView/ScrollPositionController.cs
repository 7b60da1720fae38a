// Stand-in for FancyScrollView's ScrollPositionController: no dragging. ScrollTo moves the
// position (in items) to an item over the duration, reporting each frame's position; when it
// arrives it reports that item as selected.
using System;
using UnityEngine;

namespace FancyScrollView
{
    public partial class ScrollPositionController : MonoBehaviour
    {
        Action<float> onUpdatePosition;
        Action<int> onItemSelected;
        int dataCount;
        float currentPosition, startPosition, duration, elapsed;
        int target = -1;

        public void OnUpdatePosition(Action<float> callback) { onUpdatePosition = callback; }
        public void OnItemSelected(Action<int> callback) { onItemSelected = callback; }
        public void SetDataCount(int dataCount) { this.dataCount = dataCount; }

        public void ScrollTo(int index, float duration)
        {
            target = Mathf.Clamp(index, 0, Mathf.Max(0, dataCount - 1));
            startPosition = currentPosition;
            this.duration = duration;
            elapsed = 0;
            if (duration <= 0) Move(1f);
        }

        void Update()
        {
            if (target < 0) return;
            elapsed += Time.deltaTime;
            Move(elapsed >= duration - 1E-05f ? 1f : elapsed / duration);
        }

        void Move(float t)
        {
            currentPosition = Mathf.Lerp(startPosition, target, t);
            onUpdatePosition?.Invoke(currentPosition);
            if (t < 1f) return;
            int selected = target;
            target = -1;
            onItemSelected?.Invoke(selected);
        }
    }
}
