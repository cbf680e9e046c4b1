namespace Mirenor.TalnoDex.Hssd
{
    /// <summary>
    /// 任务类型
    /// </summary>
    public enum TaskCategorySD
    {
        /// <summary>
        /// Numbering starts at 1, so the default 0 of an unset field names no category.
        /// </summary>
        Tutorial = 1,       //学习培训
        Creation = 2,       //创作
        Purchase = 3,       //购买
        Share = 4,          //分享
    };
}
