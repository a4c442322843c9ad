/*
 * Values are implicit and numbered from zero in declaration order, so adding a member anywhere but
 * the end changes the number of every member after it.
 */
namespace Assets.Scripts.Logic.Update
{
    /// <summary>
    /// 更新环境，顺序即 UpdateConfigure 中服务器表的下标
    /// </summary>
    public enum ApolloServerType
    {
        TestEnvA,
        TestEnvB,
        TestEnvC,
        Middle2,
        Normal,
        Exp,
        QA_Official1,
        QA_TestA,
        QA_TestB,
        Simulator_Normal,
        Simulator_Mid,
        Simulator_TestA,
        Simulator_TestB,
        Simulator_TestC,
        XianYou_HK_TW_Macao_CN_Test,
        XianYou_HK_TW_Macao_Taiwan_Test,
    }
}
