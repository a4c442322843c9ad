/// <summary>
/// 战斗内调试工具：每帧 Update 返回 false 时结束
/// </summary>
public interface IBattleTool
{
    bool Update();

    void End();

    object GetCustomObj(params object[] param);
}
