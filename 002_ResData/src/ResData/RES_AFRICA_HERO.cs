/*
 * Maps four named heroes to fixed integer ids that are not contiguous.
 */
namespace ResData
{
    public enum RES_AFRICA_HERO
    {
        RES_AFRICA_HERO_JABU = 106, /* 吉布 */
        RES_AFRICA_HERO_NACHI = 107, /* 娜奇 */
        RES_AFRICA_HERO_BABEL = 205, /* 巴别 */
        RES_AFRICA_HERO_PTOLEMY = 210, /* 托勒密 */
    }

}
