/*
 * Numbers four login platforms 0 to 3, followed by a count and an all-platforms marker.
 */
namespace ResData
{
    public enum RES_APPPLAT_TYPE
    {
        RES_APPPLAT_MQ = 0,                          /* 厂商登录接口 */
        RES_APPPLAT_WX = 1,                          /* 微信登录接口 */
        RES_APPPLAT_GUEST = 2,                       /* 游客登录接口 */
        RES_APPPLAT_KAKAO = 3,                       /* Kakao登录接口 */
        RES_APPPLAT_MAX = 4,                         /* 数量上限 */
        /// <summary>
        /// Sits past the count value, so it is not a platform index.
        /// </summary>
        RES_APPPLAT_ALL = 5,                         /* 全接口标记位 */
    }
}
