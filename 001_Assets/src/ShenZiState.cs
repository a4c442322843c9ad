/// <summary>
/// 绳子状态：初始、摆动、伸出抓取、收回
/// </summary>
public enum ShenZiState
{
    Init,
    Idle,
    Grab,
    Shorten,
}
