// Stand-in for spine-csharp (Spine runtime): a growable list whose backing array Items is public,
// so timelines index it directly (skeleton.bones.Items[i]).
using System;
using System.Collections.Generic;

namespace Spine
{
    [Serializable]
    public class ExposedList<T>
    {
        public T[] Items;
        public int Count;

        public ExposedList()
            : this(4)
        {
        }

        public ExposedList(int capacity)
        {
            Items = new T[capacity < 1 ? 1 : capacity];
        }

        public void Add(T item)
        {
            if (Count == Items.Length)
            {
                Array.Resize(ref Items, Items.Length * 2);
            }
            Items[Count++] = item;
        }

        public void Clear()
        {
            Array.Clear(Items, 0, Count);
            Count = 0;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return Items[i];
            }
        }
    }
}
