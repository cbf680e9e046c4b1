namespace Mirenor.TalnoDex
{
	/// <summary>
	/// Values are fixed explicitly, so reordering the members does not change the number each one
	/// stands for.
	/// </summary>
	public enum BookStatus
	{
		Owned = 0, //本地已经存在绘本
		New = 1, //还未下载绘本
        UnPublish = 2, //绘本未发布
        NewOwned = 3,  //新版本书籍,且本地已存在
    }
}
