namespace Assets.Scripts.Logic.Battle
{
    /// <summary>
    /// 战斗开关
    /// </summary>
    public static class BattleUtility
    {
        public static bool BattleDynamicAsyncLoadEnable;
        public static bool BattleSaveSyncResEnable;
        public static bool BattleAsyncDebug;
        public static bool BattleEnableGlow = true;
        public static bool BattleDebugByLogin;
    }
}
