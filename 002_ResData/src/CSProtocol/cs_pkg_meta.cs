/*
 * Defines a heartbeat request and its reply, each serialised through TDR buffers. pack writes the
 * fields in a fixed order, and unpack reads them back in the same order. Both take a cut version:
 * 0, or any value above the class's current version, is replaced by that current version, and a
 * value below BASEVERSION fails with TDR_ERR_CUTVER_TOO_SMALL. A field added at a later version is
 * written or read only when the cut version reaches that version. OnRelease returns every field to
 * 0.
 */
using Assets.Plugins.Common;
using tsf4g_tdr_csharp;

namespace CSProtocol
{
	// 心跳请求
	public class CSPKG_HEART_BEAT_REQ : ProtocolObject
	{
		public byte bHeart;
		public long llLastMsgIndex;
		//本类数据在 CSPKG_HEART_BEAT_REQ 元文件中定义
		public CSPKG_HEART_BEAT_REQ()
		{
		}

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 145;

		/// <summary>
		/// With cutVer 100, 145 &gt; 100, so pack writes only bHeart and unpack sets llLastMsgIndex
		/// to 0. A cutVer of 0 is raised to 145, and then both fields are written and read.
		/// </summary>
		public static readonly uint VERSION_llLastMsgIndex = 145;

		public static readonly int CLASS_ID = 13;

		public override TdrError.ErrorType construct() { TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR; return iRet; }
		public override TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// The clamp uses the literal 145, not CURRVERSION, so raising CURRVERSION alone leaves
			// the clamp at 145.
			if ((cutVer == (uint)(0)) || ((uint)(145) < cutVer))        {
				cutVer = (uint)(145);
			}
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = destBuf.writeUInt8(this.bHeart); 
			// Each step returns the first non-success code at once, so any later fields are left
			// unwritten.
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (VERSION_llLastMsgIndex <= cutVer) {
				iRet = destBuf.writeInt64(this.llLastMsgIndex); 
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			return iRet;
		}
		public override TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == (uint)(0)) || ((uint)(145) < cutVer))        {
				cutVer = (uint)(145);
			}
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readUInt8(ref this.bHeart); 
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (VERSION_llLastMsgIndex <= cutVer) {
				iRet = srcBuf.readInt64(ref this.llLastMsgIndex); 
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			else {
				// An older cut version carries no index, so the field is reset rather than keeping
				// a value from an earlier unpack into this object.
				this.llLastMsgIndex = (long)(0);
			}
			return iRet;
		}
		public override int GetClassID() { return CLASS_ID; }
		/// <summary>
		/// Sets every field to 0, the same value unpack gives a field that the cut version leaves
		/// out.
		/// </summary>
		public override void OnRelease() {
			this.bHeart = (byte)(0);
			this.llLastMsgIndex = (long)(0);
		}
	}

	// 心跳回复
	public class SCPKG_HEART_BEAT_RSP : ProtocolObject
	{
		public uint dwSvrTime;
		public ushort wRet;
		public byte bNone;
		//本类数据在 SCPKG_HEART_BEAT_RSP 元文件中定义
		public SCPKG_HEART_BEAT_RSP()
		{
		}

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 315;

		/// <summary>
		/// At cutVer 200, 315 &gt; 200, so bNone is skipped and only dwSvrTime and wRet are packed;
		/// unpack then sets bNone to 0.
		/// </summary>
		public static readonly uint VERSION_bNone = 315;

		public static readonly int CLASS_ID = 14;

		public override TdrError.ErrorType construct() { TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR; return iRet; }
		public override TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// The clamp here uses the literal 315, which matches CURRVERSION, so the two must be
			// changed together.
			if ((cutVer == (uint)(0)) || ((uint)(315) < cutVer))        {
				cutVer = (uint)(315);
			}
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = destBuf.writeUInt32(this.dwSvrTime); 
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = destBuf.writeUInt16(this.wRet); 
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (VERSION_bNone <= cutVer) {
				iRet = destBuf.writeUInt8(this.bNone); 
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			return iRet;
		}
		public override TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == (uint)(0)) || ((uint)(315) < cutVer))        {
				cutVer = (uint)(315);
			}
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readUInt32(ref this.dwSvrTime); 
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = srcBuf.readUInt16(ref this.wRet); 
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (VERSION_bNone <= cutVer) {
				iRet = srcBuf.readUInt8(ref this.bNone); 
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			else {
				this.bNone = (byte)(0);
			}
			return iRet;
		}
		public override int GetClassID() { return CLASS_ID; }
		public override void OnRelease() {
			this.dwSvrTime = (uint)(0);
			this.wRet = (ushort)(0);
			this.bNone = (byte)(0);
		}
	}

}
