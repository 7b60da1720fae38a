/*
 * Holds the shared selected index and raises OnSelectedIndexChanged with the new value only when
 * an assignment changes it; assigning 3 twice fires once.
 */
using System;

namespace FancyScrollView
{
    public class GeneralScrollViewContext
    {
        int selectedIndex = -1;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                var previousIndex = selectedIndex;
                selectedIndex = value;

                if (previousIndex != selectedIndex && OnSelectedIndexChanged != null)
                    OnSelectedIndexChanged.Invoke(selectedIndex);
            }
        }

        public Action<int> OnSelectedIndexChanged;
    }
}
