/*
 * Parses a response by reading good_id, title and apple_product_id from the first element of the
 * "data" array; ExampleInfo is a plain pair of goods id and title.
 */
using System;
using LitJson;


namespace Mirenor.TalnoDex.Http
{
	public class ExampleInfo
	{
		public int goodsId;
		public string title;
	}

	public sealed class MsgParseExample : HttpResponse
	{
		public int GoodsId {
			get;
			private set;
		}

		public string Title {
			get;
			private set;
		}

		public string ProductId {
			get;
			private set;
		}

		public MsgParseExample (object target, Action<HttpResponse> callback, HttpDataType type)
			: base (target, callback, type)
		{
		}

		public override void Parse ()
		{
			base.Parse ();
			if (String.IsNullOrEmpty (ErrorMsg)) {
				// These values are read only when the base parse left ErrorMsg empty.
				GoodsId = (int)JsonFormatData ["data"] [0] ["good_id"];
				Title = (string)JsonFormatData ["data"] [0] ["title"];
				ProductId = (string)JsonFormatData ["data"] [0] ["apple_product_id"];
		}
		}
	}
}
