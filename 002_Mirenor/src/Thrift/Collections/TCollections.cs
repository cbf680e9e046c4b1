using System;
using System.Collections;
using System.Collections.Generic;

namespace Thrift.Collections
{
	// ReSharper disable once InconsistentNaming
	/// <summary>
	/// Helper class with methods for use with collections.
	/// </summary>
	public class TCollections
	{
		/// <summary>
		/// Shallow comparison of two enumerables. Assumes <see cref="IEnumerable{Object}" /> inputs.
		/// Follows nested enumerable comparison. This is different than Linq's <see cref="IEnumerable{T}.SequenceEqual" />.
		/// </summary>
		public static bool Equals(IEnumerable first, IEnumerable second)
		{
			// Two nulls are equal; exactly one null is unequal.
			if (first == null || second == null)
			{
				return first == null && second == null;
			}

			IEnumerator thisEnumerator = first.GetEnumerator();
			IEnumerator otherEnumerator = second.GetEnumerator();

			// move both enumerators in sync
			// this isn't set-based to avoid issues with sorting, order will be considered meaningful
			bool thisMoved = thisEnumerator.MoveNext();
			bool otherMoved = otherEnumerator.MoveNext();
			while (thisMoved && otherMoved)
			{
				var thisValue = thisEnumerator.Current as IEnumerable;
				var otherValue = otherEnumerator.Current as IEnumerable;
				// Items that are not enumerable are compared with object.Equals. Nested
				// enumerables are compared by recursion, so a string item is compared character by
				// character.
				if (thisValue == null || otherValue == null)
				{
					if (thisValue != null || otherValue != null)
					{
						// we're expecting both objects of the same type, so they both need to be either null or not null
						return false;
					}
					else if (!Equals(thisEnumerator.Current, otherEnumerator.Current))
					{
						// value types should use the default equals between the values
						return false;
					}
				}
				else if (!Equals(thisValue, otherValue))
				{
					// any nested enumerables use this function recursively to determine equality.
					return false;
				}

				// move both enumerators forward
				thisMoved = thisEnumerator.MoveNext();
				otherMoved = otherEnumerator.MoveNext();
			}

			// if both are false then the two are at the end of the enumerations
			// otherwise one enumerator is longer than the other, so they should be inequal.
			return thisMoved == otherMoved; 
		}

		/// <summary>
		/// Hashes (recursively) each item inside the enumerable, and combines the hashcodes.
		/// </summary>
		/// <param name="enumerable"></param>
		/// <returns></returns>
		public static int GetHashCode(IEnumerable enumerable)
		{
			if (enumerable == null)
			{
				return 0;
			}

			int hashcode = 0;
			foreach (var item in enumerable)
			{
				// recursively compute hashcode based on nested enumerables
				var nested = item as IEnumerable;
				// Null items would throw here.
				var itemHash = nested == null ? item.GetHashCode() : GetHashCode(nested);

				// The hash depends on order. For example, items with hashes 1 and 2 give (1*397)^2
				// = 399, but in the reverse order they give (2*397)^1 = 795. This overflow wraps
				// under the default unchecked arithmetic.
				hashcode = (hashcode * 397) ^ itemHash;
			}
			return hashcode;
		}
	}
}
