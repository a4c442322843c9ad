/*
 * Ranks rarity grades from D at 0 up to SSS at 6, so higher values mean rarer grades.
 */
namespace ResData
{
    public enum RES_BATTLEGRADE
    {
        RES_BATTLEGRADE_D = 0,                       /* D稀有度 */
        RES_BATTLEGRADE_C = 1,                       /* C稀有度 */
        RES_BATTLEGRADE_B = 2,                       /* B稀有度 */
        RES_BATTLEGRADE_A = 3,                       /* A稀有度 */
        RES_BATTLEGRADE_S = 4,                       /* S稀有度 */
        RES_BATTLEGRADE_SS = 5,                      /* SS稀有度 */
        RES_BATTLEGRADE_SSS = 6,                     /* SSS稀有度 */
        /// <summary>
        /// Equals the number of grades, usable as an array size or loop bound.
        /// </summary>
        RES_BATTLEGRADE_NUM = 7,                     /* 稀有度类型最大数量 */
    }
}
