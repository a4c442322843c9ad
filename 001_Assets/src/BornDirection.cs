/// <summary>
/// 矿物移动方向，值为横向速度的符号
/// </summary>
public enum BornDirection
{
    Left = -1,
    None = 0,
    Right = 1,
}
