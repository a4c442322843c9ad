/*
 * Selects which level, player or VIP, an auto-play condition is measured against.
 */
namespace ResData
{
    public enum RES_AUTO_PLAY_CONDITION_TYPE
    {
        RES_AUTO_PLAY_CONDITION_LEVEL = 1,           /* 玩家等级 */
        RES_AUTO_PLAY_CONDITION_VIP = 2,             /* VIP等级 */
    }
}
