/*
 * Plain data holder for one movement: the actor, a state byte, the target position in world units
 * and the speed.
 */
using UnityEngine;

namespace Assets.Scripts.Logic.MoveSync
{
    /// <summary>
    /// 一次移动：实体、状态、目标位置与速度
    /// </summary>
    public class MoveToEvent
    {
        public uint ActorID;
        public byte State;
        public Vector3 Position;
        public uint Speed;
    }
}
