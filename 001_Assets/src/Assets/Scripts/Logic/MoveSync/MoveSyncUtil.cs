/*
 * Converts movement data into MoveToEvent objects. The data can come from a protocol struct or
 * from a Lua table, and both paths use one constructor helper.
 */
using CSProtocol;
using UnityEngine;
using XLua;

namespace Assets.Scripts.Logic.MoveSync
{
    /// <summary>
    /// 移动数据转换：协议坐标为厘米
    /// </summary>
    public static class MoveSyncUtil
    {
        public static MoveToEvent TransMoveToEvent(uint actorID, CSDT_MOVE_DATA moveData, uint speed)
        {
            return Create(actorID, moveData.bState, moveData.iPosX, moveData.iPosY, moveData.iPosZ, speed);
        }

        /// <summary>
        /// Lua 移动数据表：State、PosX、PosY、PosZ
        /// </summary>
        public static MoveToEvent TransMoveToEventByLuaTable(uint actorID, LuaTable moveData, uint speed)
        {
            // Reads the table fields as byte and int values, then applies the same conversion as
            // the protocol path.
            return Create(actorID, moveData.Get<byte>("State"), moveData.Get<int>("PosX"), moveData.Get<int>("PosY"), moveData.Get<int>("PosZ"), speed);
        }

        private static MoveToEvent Create(uint actorID, byte state, int x, int y, int z, uint speed)
        {
            // Integer coordinates are divided by 100, so a protocol position of (250, 0, -1230)
            // becomes (2.5, 0, -12.3) in world units.
            return new MoveToEvent { ActorID = actorID, State = state, Position = new Vector3(x, y, z) / 100f, Speed = speed };
        }
    }
}
