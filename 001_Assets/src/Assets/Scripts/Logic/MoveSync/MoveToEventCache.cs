/*
 * Pooled record of a movement notification. OnRelease returns every field to its default, so a
 * reused instance carries nothing over from its previous use.
 */
using Assets.Plugins.Common;

namespace Assets.Scripts.Logic.MoveSync
{
    /// <summary>
    /// 缓存的移动通知：主实体、跟随实体、移动与到达帧
    /// </summary>
    public class MoveToEventCache : PooledClassObject
    {
        public uint Id;
        public uint[] IdList;
        public MoveToEvent Evt;
        public int Frame;
        public bool IsStop;

        public override void OnRelease()
        {
            Id = 0;
            IdList = null;
            Evt = null;
            Frame = 0;
            IsStop = false;
        }
    }
}
