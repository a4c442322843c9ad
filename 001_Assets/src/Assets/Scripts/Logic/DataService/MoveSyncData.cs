/*
 * Holds move-sync state: an integer speed-up countdown and one readonly pool of MoveToEventCache
 * objects.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Logic.MoveSync;

namespace Assets.Scripts.Logic.DataService
{
    /// <summary>
    /// 移动同步数据
    /// </summary>
    public class MoveSyncData
    {
        public int SpeedUpCountDown;

        public readonly ClassObjPool<MoveToEventCache> MoveToEventCachePool = new ClassObjPool<MoveToEventCache>();
    }
}
