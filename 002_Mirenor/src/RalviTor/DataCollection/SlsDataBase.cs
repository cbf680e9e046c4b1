using System.Reflection;
using LitJson;

namespace RalviTor.DataCollection
{
	/// <summary>
	/// One log record for the log service: the common fields; subclasses add their own public
	/// fields. ToString gives the record as the JSON object that is submitted.
	/// </summary>
	public class SlsDataBase
	{
		public string app_id;
		public string identity_id;
		public string date;
		public int timezone;

		/// <summary>
		/// Every public instance field of the record, e.g. {"app_id":"a","identity_id":"7",...}.
		/// </summary>
		public override string ToString()
		{
			JsonData json = new JsonData();
			json.SetJsonType(JsonType.Object);
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(this);
				json[field.Name] = value == null ? null : new JsonData(value);
			}
			return json.ToJson();
		}
	}
}
