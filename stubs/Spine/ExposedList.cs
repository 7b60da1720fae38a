// Stand-in for Spine.ExposedList: a list whose backing array is open as Items.
using System;

namespace Spine
{
    public partial class ExposedList<T>
    {
        public T[] Items = new T[0];

        public void Add(T item)
        {
            Array.Resize(ref Items, Items.Length + 1);
            Items[Items.Length - 1] = item;
        }
        public T Find(Predicate<T> match) { return Array.Find(Items, match); }
    }
}
