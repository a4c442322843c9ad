/*
 * Bridges C# entity behavior hosts to Lua by fetching five callbacks from a Lua table in the
 * constructor and exposing protected helpers that forward a message id with either a
 * BehaviorMessage object or a Lua table. Subclasses override the empty Initialize, UnInitialize
 * and ProcessSlaveMessage hooks and call these helpers to reach Lua. Each helper tests its
 * callback for null and logs an error instead of calling a missing one. The table-based helpers
 * take a LuaTableParam by ref, convert it, invoke the callback, then destroy the param and clear
 * the caller's variable.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Framework.Lua;
using Assets.Scripts.Logic.UILogic;
using XLua;

namespace Assets.Scripts.Logic.EntityBehaviorHost
{
	public class BehaviorHost
	{
		/// <summary>
		/// Signature that Lua functions are bound to when the payload is a C# BehaviorMessage
		/// object rather than a Lua table.
		/// </summary>
		public delegate void HostToLuaMsgUsrDataSender(string msgId, BehaviorMessage arg);

		/// <summary>
		/// Signature for Lua functions that receive their payload as a Lua table built from a
		/// LuaTableParam.
		/// </summary>
		public delegate void HostToLuaMsgSender(string msgId, LuaTable arg);

		public const string SlaveEntityAttributeChanged = "SlaveEntityAttributeChanged";

		public HostToLuaMsgUsrDataSender _toLuaSendMessageByUsrData;

		public HostToLuaMsgUsrDataSender _toLuaNotifySlaveScriptMessageByUsrData;

		public HostToLuaMsgSender _toLuaSendMessage;

		public HostToLuaMsgSender _toLuaPostMessage;

		public HostToLuaMsgSender _toLuaNotifySlaveScriptMessage;

		/// <summary>
		/// Shared payload that the msgId-only overloads pass in place of a message of their own.
		/// </summary>
		public static EmptyBehaviorMessage emptyMsg;

		/// <summary>
		/// Each callback is looked up in msgSender by its string key; every helper below checks the
		/// matching field for null before using it.
		/// </summary>
		public BehaviorHost(LuaTable msgSender)
		{
			_toLuaSendMessageByUsrData = msgSender.Get<HostToLuaMsgUsrDataSender>("SendMessageToRegisterUsrData");
			_toLuaNotifySlaveScriptMessageByUsrData = msgSender.Get<HostToLuaMsgUsrDataSender>("NotifySlaveScriptUsrData");
			_toLuaSendMessage = msgSender.Get<HostToLuaMsgSender>("SendMessageToRegister");
			_toLuaPostMessage = msgSender.Get<HostToLuaMsgSender>("PostMessageToRegister");
			_toLuaNotifySlaveScriptMessage = msgSender.Get<HostToLuaMsgSender>("NotifySlaveScript");
		}

		public virtual void Initialize()
		{
		}

		public virtual void UnInitialize()
		{
		}

		public virtual void ProcessSlaveMessage(string msgId, LuaTable paramTable)
		{
		}

		protected void SendMessageToRegisterUsrData(string msgId, BehaviorMessage message)
		{
			if (_toLuaSendMessageByUsrData != null)
			{
				_toLuaSendMessageByUsrData(msgId, message);
			}
			else
			{
				Log.LogE("SendMessageToRegisterUsrData BehaviorHost _toLuaSendMessageByUsrData is nil");
			}
		}

		protected void SendMessageToRegisterUsrData(string msgId)
		{
			if (_toLuaSendMessageByUsrData != null)
			{
				_toLuaSendMessageByUsrData(msgId, emptyMsg);
			}
			else
			{
				Log.LogE("SendMessageToRegisterUsrData BehaviorHost _toLuaSendMessageByUsrData is nil");
			}
		}

		/// <summary>
		/// Ownership of arg passes to this method once the callback exists: the param is destroyed
		/// and the caller's variable set to null, so the caller must not reuse it. If the callback
		/// is null, arg is left untouched.
		/// </summary>
		protected void SendMessageToRegister(string msgId, ref LuaTableParam arg)
		{
			if (_toLuaSendMessage != null)
			{
				LuaTable luaTable = LuaService.ToLuaTable(arg);
				if (luaTable != null)
				{
					_toLuaSendMessage(msgId, luaTable);
				}
				else
				{
					Log.LogE("SendMessageToRegister BehaviorHost _toLuaSendMessage argTable nil");
				}
				// Destruction runs whether or not conversion produced a table, so a failed
				// conversion still releases the param.
				LuaService.DestroyLuaTableParam(arg);
				arg = null;
			}
			else
			{
				Log.LogE("SendMessageToRegister BehaviorHost _toLuaSendMessage is nil");
			}
		}

		/// <summary>
		/// Same convert, invoke, destroy and clear sequence as SendMessageToRegister, routed
		/// through the post callback.
		/// </summary>
		protected void PostMessageToRegister(string msgId, ref LuaTableParam arg)
		{
			if (_toLuaPostMessage != null)
			{
				LuaTable luaTable = LuaService.ToLuaTable(arg);
				if (luaTable != null)
				{
					_toLuaPostMessage(msgId, luaTable);
				}
				else
				{
					Log.LogE("PostMessageToRegister BehaviorHost _toLuaPostMessage argTable nil");
				}
				LuaService.DestroyLuaTableParam(arg);
				arg = null;
			}
			else
			{
				Log.LogE("PostMessageToRegister BehaviorHost _toLuaPostMessage is nil");
			}
		}

		protected void NotifySlaveScriptUsrData(string msgId, BehaviorMessage message)
		{
			if (_toLuaNotifySlaveScriptMessageByUsrData != null)
			{
				_toLuaNotifySlaveScriptMessageByUsrData(msgId, message);
			}
			else
			{
				Log.LogE("NotifySlaveScriptUsrData BehaviorHost _toLuaNotifySlaveScriptMessageByUsrData is nil");
			}
		}

		protected void NotifySlaveScriptUsrData(string msgId)
		{
			if (_toLuaNotifySlaveScriptMessageByUsrData != null)
			{
				_toLuaNotifySlaveScriptMessageByUsrData(msgId, emptyMsg);
			}
			else
			{
				Log.LogE("NotifySlaveScriptUsrData BehaviorHost _toLuaNotifySlaveScriptMessageByUsrData is nil");
			}
		}

		/// <summary>
		/// Same convert, invoke, destroy and clear sequence as SendMessageToRegister, routed to the
		/// slave-script callback.
		/// </summary>
		protected void NotifySlaveScript(string msgId, ref LuaTableParam arg)
		{
			if (_toLuaNotifySlaveScriptMessage != null)
			{
				LuaTable luaTable = LuaService.ToLuaTable(arg);
				if (luaTable != null)
				{
					_toLuaNotifySlaveScriptMessage(msgId, luaTable);
				}
				else
				{
					Log.LogE("NotifySlaveScript BehaviorHost _toLuaNotifySlaveScriptMessage argTable nil");
				}
				LuaService.DestroyLuaTableParam(arg);
				arg = null;
			}
			else
			{
				Log.LogE("NotifySlaveScript BehaviorHost _toLuaNotifySlaveScriptMessage is nil");
			}
		}
	}
}
