/// <summary>
/// 调试菜单的一项：名字、可选项与选择后的处理
/// </summary>
public interface ICheatData
{
    string Name();

    string[] Items();

    /// <summary>
    /// Receives the zero-based position of the chosen option within Items.
    /// </summary>
    void Finish(int index);

    CheatType GetCheatType();
}
