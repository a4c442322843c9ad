/*
 * Lists two rank award loop periods, numbered from 1; no member has value zero.
 */
namespace ResData
{
    public enum RANK_AWARD_LOOPTYPE
    {
        RANK_AWARD_LOOPTYPE_SECOND = 1,              /* 秒 */
        RANK_AWARD_LOOPTYPE_MONTH = 2,               /* 月 */
    }
}
