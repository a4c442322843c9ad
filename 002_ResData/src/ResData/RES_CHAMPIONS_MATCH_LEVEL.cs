/*
 * Orders champions match tiers from base at 1 to top at 3.
 */
namespace ResData
{
    public enum RES_CHAMPIONS_MATCH_LEVEL
    {
        RES_CHAMPIONS_MATCH_LEVEL_BASE = 1,
        RES_CHAMPIONS_MATCH_LEVEL_ELITE = 2,
        RES_CHAMPIONS_MATCH_LEVEL_TOP = 3,
    }
}
