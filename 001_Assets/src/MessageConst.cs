/// <summary>
/// 内部消息号
/// </summary>
public enum MessageConst
{
    /// <summary>
    /// Values are explicit, so reordering these members does not change them.
    /// </summary>
    CS_PERFORMANCE_START_DETAIL = 1,
    CS_PERFORMANCE_END_DETAIL = 2,
    ANALYSIS_PERFORMANC_RENDER_SKILL = 3,
}
