/*
 * Identifies which base battle quantity a value limit applies to: damage rate, status, critical
 * strength or block.
 */
namespace ResData
{
    public enum RES_BATTLE_PARAM_VALUE_LIMIT_DATA_TYPE
    {
        RES_BATTLE_PARAM_NORMAL_DATA_TYPE_DAMAGE_RATE = 1, /* 无类型，伤害底层限制 */
        RES_BATTLE_PARAM_NORMAL_DATA_TYPE_STATUS = 2,      /* 无类型，状态底层限制 */
        RES_BATTLE_PARAM_NORMAL_DATA_TYPE_CRITICAL_STRENGTH = 3, /* 无类型，暴击底层限制 */
        RES_BATTLE_PARAM_NORMAL_DATA_TYPE_BLOCK = 4,       /* 无类型，格挡底层限制 */
    }
}
