/*
 * Lists event identifiers. None of the members has an explicit value, so each takes its number
 * from declaration order starting at zero, and inserting or reordering members shifts every later
 * value.
 */
namespace Assets.Scripts.Logic.Declare
{
    /// <summary>
    /// 事件号
    /// </summary>
    public enum EventId
    {
        MoveSyncMoveStart,
        MoveSyncMoveEnd,
        MoveSyncHeartBeat,
        MoveSyncPaddleMove,
        MoveSyncOpenSetting,
        GamrPaddleDraging,
        SceneRemoteReqHeartBeat,
        SceneRemoteMoveSync,
        SceneFlashUpdate,
        UiUnionMinerReqGrabIn,
        UiUnionMinerGrabSuc,
        UiUnionMinerGrabIn,
        UiUnionMinerBoom,
    }
}
