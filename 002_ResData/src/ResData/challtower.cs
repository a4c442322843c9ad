/*
 * Describes tower floors as fight, box or buff floors, and for buffs what stat they change and
 * whether one or all targets get it.
 */
namespace ResData
{
    public enum RES_CHALLTOWER_BUFF_TARGER_TYPE
    {
        RES_CHALLTOWER_BUFF_SINGLE = 1,
        RES_CHALLTOWER_BUFF_ALL = 2,
    }

    /// <summary>
    /// Values run 1 to 9 with none at zero.
    /// </summary>
    public enum RES_CHALLTOWER_BUFF_TYPE
    {
        RES_CHALLTOWER_BUFF_ATTACK = 1,
        RES_CHALLTOWER_BUFF_DENFENSE = 2,
        RES_CHALLTOWER_BUFF_CRIT = 3,
        RES_CHALLTOWER_BUFF_BLOCK = 4,
        RES_CHALLTOWER_BUFF_RAGE = 5,
        RES_CHALLTOWER_BUFF_RELIVE = 6,
        RES_CHALLTOWER_BUFF_HP_RECOVER = 7,
        RES_CHALLTOWER_BUFF_VAMPIRE = 8,
        RES_CHALLTOWER_BUFF_THORMS = 9,
    }

    public enum RES_CHALLTOWER_FLOOR_TYPE
    {
        RES_CHALLTOWER_FLOOR_FIGHT = 1,
        RES_CHALLTOWER_FLOOR_BOX = 2,
        RES_CHALLTOWER_FLOOR_BUFF = 3,
    }

}
