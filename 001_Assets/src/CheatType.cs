/// <summary>
/// 调试菜单项的选择方式
/// </summary>
public enum CheatType
{
    RadioButton,
}
