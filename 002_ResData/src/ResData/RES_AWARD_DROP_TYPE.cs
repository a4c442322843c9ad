/*
 * Chooses how a drop list yields awards: fixed, by independent odds, or by dependent odds.
 */
namespace ResData
{
    public enum RES_AWARD_DROP_TYPE
    {
        RES_AWARD_DROP_TYPE_None = 0,                /*  固定配置 */
        RES_AWARD_DROP_TYPE_Odds = 1,                /*  按概率 */
        RES_AWARD_DROP_TYPE_Aptotic = 2,             /*  按非独立概率 */
    }
}
