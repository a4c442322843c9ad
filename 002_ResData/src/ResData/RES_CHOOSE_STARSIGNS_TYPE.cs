/*
 * Numbers the twelve star signs 1 to 12 in the usual zodiac order starting with Aries, with 0
 * meaning none chosen.
 */
namespace ResData
{
    public enum RES_CHOOSE_STARSIGNS_TYPE
    {
        /// <summary>
        /// Zero means no sign, so a default-initialized field reads as no selection.
        /// </summary>
        RES_CHOOSE_STARSIGNS_TYPE_NONE = 0,          /* 无星座 */
        RES_CHOOSE_STARSIGNS_TYPE_ARIES = 1,         /* 白羊座 */
        RES_CHOOSE_STARSIGNS_TYPE_TAURUS = 2,        /* 金牛座 */
        RES_CHOOSE_STARSIGNS_TYPE_GEMINI = 3,        /* 双子座 */
        RES_CHOOSE_STARSIGNS_TYPE_CANCER = 4,        /* 巨蟹座 */
        RES_CHOOSE_STARSIGNS_TYPE_LEO = 5,           /* 狮子座 */
        RES_CHOOSE_STARSIGNS_TYPE_VIRGO = 6,         /* 处女座 */
        RES_CHOOSE_STARSIGNS_TYPE_LIBRA = 7,         /* 天秤座 */
        RES_CHOOSE_STARSIGNS_TYPE_SCORPIO = 8,       /* 天蝎座 */
        RES_CHOOSE_STARSIGNS_TYPE_SAGITTARIUS = 9,   /* 射手座 */
        RES_CHOOSE_STARSIGNS_TYPE_CAPRICORN = 10,    /* 摩羯座 */
        RES_CHOOSE_STARSIGNS_TYPE_AQUARIUS = 11,     /* 水瓶座 */
        /// <summary>
        /// Pisces at 12 is the highest value; valid signs lie in 1 to 12.
        /// </summary>
        RES_CHOOSE_STARSIGNS_TYPE_PISCES = 12,       /* 双鱼座 */
    }
}
