/*
 * Set collection backed by a HashSet. Add ignores an item already present, Remove returns false
 * for a missing item, and the other members forward to the inner set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Thrift.Collections
{
  // ReSharper disable once InconsistentNaming
  /// <summary>
  /// Helper to create a set from a Thrift protocol read.
  /// </summary>
  [Serializable]
  public class THashSet<T> : System.Collections.Generic.ICollection<T>
  {
    private System.Collections.Generic.HashSet<T> set = new System.Collections.Generic.HashSet<T>();

    public int Count
    {
      get { return set.Count; }
    }
    
    public bool IsReadOnly
    {
      get { return false; }
    }

    public void Add(T item)
    {
      set.Add(item);
    }

    public void Clear()
    {
      set.Clear();
    }

    public bool Contains(T item)
    {
      return set.Contains(item);
    }

    public void CopyTo(T[] array, int arrayIndex)
    {
      set.CopyTo(array, arrayIndex);
    }

		/// <summary>
		/// foreach on a THashSet variable binds to this non-generic enumerator, so loop items come
		/// out as object unless the loop names a type. The explicit generic version serves code
		/// typed as IEnumerable&lt;T&gt;.
		/// </summary>
		public IEnumerator GetEnumerator ()
		{
			return set.GetEnumerator ();
		}

    System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
    {
      return set.GetEnumerator();
    }

    public bool Remove(T item)
    {
      return set.Remove(item);
    }
  }
}
