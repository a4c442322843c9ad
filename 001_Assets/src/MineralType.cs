/// <summary>
/// 矿物类型
/// </summary>
public enum MineralType
{
    /// <summary>
    /// Values are implicit from zero, so Golden1 is 0 and Squirrel is 9.
    /// </summary>
    Golden1,
    Golden2,
    Golden3,
    Stone1,
    Stone2,
    Stone3,
    TreasureBox,
    SeiyaCloth,
    Diamond,
    Squirrel,
}
