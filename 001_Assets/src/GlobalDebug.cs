/*
 * Static debug switches, plus a movement-sync debug config that is created as a ScriptableObject
 * and reset to defaults when the GlobalDebug type is initialized.
 */
using Assets.Scripts.Logic.MoveSync;
using UnityEngine;

/// <summary>
/// 调试开关
/// </summary>
public static class GlobalDebug
{
    public static class DungeonDebug
    {
        public static bool BattleDebug;
        public static bool IsEnableHighEndBattle;
    }

    /// <summary>
    /// 移动同步调试配置，以默认值创建
    /// </summary>
    public static MoveSyncDebugConfig MoveSyncDebugConfig = CreateMoveSyncDebugConfig();

    private static MoveSyncDebugConfig CreateMoveSyncDebugConfig()
    {
        MoveSyncDebugConfig config = ScriptableObject.CreateInstance<MoveSyncDebugConfig>();
        config.Reset();
        return config;
    }
}
