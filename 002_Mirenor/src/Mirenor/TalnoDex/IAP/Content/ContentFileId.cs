/*
 * Pairs a book id and a goods id into a value key, and compares two keys by both ints. The == and
 * != operators route through Equals.
 */
namespace Mirenor.TalnoDex.IAP.Content
{
	public struct ContentFileId
	{
		public int BookId;
		public int GoodsId;

		public ContentFileId(int bookId, int goodsId)
		{
			BookId = bookId;
			GoodsId = goodsId;
		}

		public override bool Equals(object obj)
		{
			// Null or any other type gives unequal.
			if (!(obj is ContentFileId))
			{
				return false;
			}
			ContentFileId other = (ContentFileId)obj;
			return BookId == other.BookId && GoodsId == other.GoodsId;
		}

		public static bool operator ==(ContentFileId c1, ContentFileId c2)
		{
			return c1.Equals(c2);
		}

		public static bool operator !=(ContentFileId c1, ContentFileId c2)
		{
			return !c1.Equals(c2);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
