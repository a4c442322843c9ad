/// <summary>
/// 绳子摆动方向
/// </summary>
public enum Direction
{
    ToLeft,
    ToRight,
}
