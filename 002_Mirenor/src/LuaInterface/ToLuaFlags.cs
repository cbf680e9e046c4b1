using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Values are distinct powers of two, 1 and 2, so they can be OR-ed together and tested as a
	/// bit mask.
	/// </summary>
	public static class ToLuaFlags
	{
		/// <summary>
		/// lua 异常报错，仅用于数组lua index从0开始为1，导出c#时的操作，属于特例
		/// </summary>
		public const int INDEX_ERROR = 1;
		
		/// <summary>
		/// 导出int64时，能传入整数值与table，但不能传入64Integer
		/// </summary>
		public const int USE_INT64 = 2;
	};
	
}
