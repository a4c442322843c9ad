namespace Assets.Plugins.Common
{
    /// <summary>
    /// Lua 侧设置的版本标志
    /// </summary>
    public static class LuaInteraction
    {
        /// <summary>
        /// 模拟器版本
        /// </summary>
        public static bool SimulatorEdition;

        /// <summary>
        /// 仙游环境：1 为 CN 测试，2 为台湾测试，其他为正式
        /// </summary>
        public static short ApolloEnvXianYouType;

        public static bool IsSimulatorEdition()
        {
            return SimulatorEdition;
        }

        public static short GetApolloEnvXianYouType()
        {
            return ApolloEnvXianYouType;
        }
    }
}
