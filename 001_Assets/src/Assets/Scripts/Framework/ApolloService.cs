namespace Assets.Scripts.Framework
{
    /// <summary>
    /// Apollo/Midas 支付环境设置
    /// </summary>
    public static class ApolloService
    {
        public static string PayEnv = "release";
        public static string EnvOverSea = "release";
        public static int PayEnableLog;
    }
}
