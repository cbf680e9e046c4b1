/*
 * Describes one purchasable goods item of a book, serialized with JsonUtility, and adds an
 * extension that tests whether two items are the same goods.
 */
using UnityEngine;

namespace Mirenor.TalnoDex.Http {
    public static class GoodsInfoEx
    {
        /// <summary>
        /// Returns a bool, not an ordering: true only when both book_id and id match.
        /// </summary>
        public static bool CompareTo(this GoodsInfo info1, GoodsInfo info2)
        {
            return info1.book_id == info2.book_id && info1.id == info2.id;
        }
    }

	[System.Serializable]
	public class GoodsInfo{
		public int id;
		public int book_id;
		public string name;
		public string icon;
		public string introduce;
		public string price;
		public string music;
		public string audition;
		public string product_id;
		public int buy_count;
		public int status;
		public bool user_goods;

        public GoodsInfo()
        {
        }

		public string ToJson()
		{
			return JsonUtility.ToJson(this);
		}
	}
}
