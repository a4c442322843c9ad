/*
 * Protocol types for server move notifications. SCPKG_MOVE_NTF and the CSSvrPkg that carries it
 * are ProtocolObjects with fixed class IDs, which ProtocolObjectPool uses as pool keys. OnRelease
 * puts their fields back to defaults so that pooled objects can be used again.
 */
using Assets.Plugins.Common;

namespace CSProtocol
{
	// 实体移动状态
	public enum ENTITY_MOVE_STATE
	{
		ENTITY_MOVE_STATE_IDLE = MACROS_OV_CPROTO.ACTOR_MOVE_STATE_STOP,
		ENTITY_MOVE_STATE_MOVE = MACROS_OV_CPROTO.ACTOR_MOVE_STATE_WALK,
	}

	// 移动数据
	public class CSDT_MOVE_DATA
	{
		public byte bState;
		public int iPosX;
		public int iPosY;
		public int iPosZ;
	}

	// 移动通知
	public class SCPKG_MOVE_NTF : ProtocolObject
	{
		public byte bActorCount;
		public uint[] ActorIDList;
		public CSDT_MOVE_DATA stMoveData;
		public uint dwSpeed;

		public static readonly int CLASS_ID = 15;

		public SCPKG_MOVE_NTF()
		{
			// The array is allocated once at full size; OnRelease clears it in place, so a pooled
			// object keeps the same array.
			this.ActorIDList = new uint[MACROS_OV_CPROTO.MAX_MOVE_PATH_ACTOR_COUNT];
			this.stMoveData = new CSDT_MOVE_DATA();
		}

		public override int GetClassID() { return CLASS_ID; }
		public override void OnRelease() {
			this.bActorCount = (byte)(0);
			System.Array.Clear(this.ActorIDList, 0, this.ActorIDList.Length);
			// stMoveData is replaced rather than cleared, so a reference kept to the old object
			// still sees the old values.
			this.stMoveData = new CSDT_MOVE_DATA();
			this.dwSpeed = (uint)(0);
		}
	}

	// 服务器下行包体
	public class CSSvrPkgBody
	{
		/// <summary>
		/// Both bodies are created up front with the package, so their fields are never null.
		/// </summary>
		public SCPKG_MOVE_NTF stMoveNtf = new SCPKG_MOVE_NTF();
		public SCPKG_HEART_BEAT_RSP stHeartBeatRsp = new SCPKG_HEART_BEAT_RSP();
	}

	// 服务器下行包
	public class CSSvrPkg : ProtocolObject
	{
		public CSSvrPkgBody stPkgBody = new CSSvrPkgBody();

		public static readonly int CLASS_ID = 16;

		public override int GetClassID() { return CLASS_ID; }
		public override void OnRelease() {
			// Releasing the package resets both contained bodies, while the CSSvrPkgBody object
			// itself is kept.
			this.stPkgBody.stMoveNtf.OnRelease();
			this.stPkgBody.stHeartBeatRsp.OnRelease();
		}
	}
}
