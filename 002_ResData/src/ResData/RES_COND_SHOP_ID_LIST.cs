/*
 * Numbers five shops 1 to 5 for use as condition shop ids.
 */
namespace ResData
{
    public enum RES_COND_SHOP_ID_LIST
    {
        RES_COND_GROCERY_SHOP = 1,
        RES_COND_HONOR_SHOP = 2,
        RES_COND_COURAGE_SHOP = 3,
        RES_COND_UNION_SHOP = 4,
        RES_COND_MYSTERIOUS_SHOP = 5,
    }
}
