namespace Mirenor.TalnoDex
{
    /// <summary>
    /// With no explicit values, Low is 0, Middle 1 and High 2, so numeric comparisons follow that
    /// order.
    /// </summary>
    public enum EPriority
	{
		/// <summary>
		/// 低优先级
		/// </summary>
		Low,
		/// <summary>
		/// 中优先级
		/// </summary>
		Middle,
		/// <summary>
		/// 高优先级
		/// </summary>
        High,
    }
}
