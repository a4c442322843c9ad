/*
 * Drives a dropped item through a small state machine and reports each new position to Lua as a
 * "PosChange" message. ActionMotion starts an eased arc from StartPostion along XAxis, and Update
 * advances it by deltaTime milliseconds until DropFinishState. Assigning a different AdsorbPos
 * after the drop finishes switches to adsorbing, which moves the item toward that point at
 * AdsorbSpeed until it arrives and enters DeadState. Initialize and UnInitialize add and remove
 * the host with HostUpdator.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Framework.Lua;
using Assets.Scripts.Logic.UILogic;
using UnityEngine;
using XLua;

namespace Assets.Scripts.Logic.EntityBehaviorHost
{
	public class DropItemBehaviorHost : BehaviorHost
	{
		public enum State
		{
			BornState = 1,
			DroppingState,
			DropFinishState,
			AdsorbState,
			DeadState
		}

		public float WavePeak = 1f;

		public float WaveLength = 1f;

		public Vector3 StartPostion;

		public Vector3 XAxis;

		public float AdsorbSpeed = 5f;

		public float AdsorbYOffset = 1f;

		public uint TotalMs;

		public uint ElapsedMs;

		/// <summary>
		/// Update has no branch for BornState or DropFinishState, so the item stays still until
		/// ActionMotion or an AdsorbPos change moves it on.
		/// </summary>
		public State CurState = State.BornState;

		public Vector3 CurPos;

		public Vector3 _adsorbPos;

		public Vector3 AdsorbPos
		{
			get
			{
				return _adsorbPos;
			}
			set
			{
				// The switch to adsorbing happens only from DropFinishState and only when the
				// target actually changes; in any other state the value is just stored.
				if (CurState == State.DropFinishState && _adsorbPos != value)
				{
					CurState = State.AdsorbState;
				}
				_adsorbPos = value;
			}
		}

		public DropItemBehaviorHost(LuaTable msgSender)
			: base(msgSender)
		{
		}

		public override void Initialize()
		{
			Singleton<HostUpdator>.GetInstance().AddDropItemBehaviorHost(this);
		}

		public override void UnInitialize()
		{
			Singleton<HostUpdator>.GetInstance().RemoveDropItemBehaviorHost(this);
		}

		/// <summary>
		/// Resets the elapsed time and puts the item into DroppingState, so calling it again
		/// restarts the arc from the new start point.
		/// </summary>
		public void ActionMotion(uint motionTimeMs, float wavePeak, float waveLength, Vector3 startPostion, Vector3 xAxis, float adsorbSpeed, float adsorbOffsetY)
		{
			WavePeak = wavePeak;
			WaveLength = waveLength;
			StartPostion = startPostion;
			CurPos = startPostion;
			XAxis = xAxis;
			AdsorbSpeed = adsorbSpeed;
			AdsorbYOffset = adsorbOffsetY;
			ElapsedMs = 0u;
			TotalMs = motionTimeMs;
			CurState = State.DroppingState;
		}

		public void Update(uint deltaTime)
		{
			switch (CurState)
			{
			case State.DroppingState:
			{
				if (ElapsedMs > TotalMs)
				{
					break;
				}
				float t = 1f;
				ElapsedMs += deltaTime;
				// The final tick clamps ElapsedMs and keeps t at 1, so the item lands exactly
				// WaveLength along XAxis with a height of sin(pi) times WavePeak.
				if (ElapsedMs >= TotalMs)
				{
					ElapsedMs = TotalMs;
					CurState = State.DropFinishState;
				}
				else
				{
					t = (float)ElapsedMs / (float)TotalMs;
					// Ease-in: t = 1 - sin(pi/2 * (1 - t)); at raw t 0.5 this gives 1 - 0.707 =
					// 0.293, so the item starts slowly and speeds up toward the end.
					t = 1f - Mathf.Sin(Mathf.PI / 2f * (1f - t));
				}
				// A zero or negative WaveLength is raised to 0.001.
				float waveLength = Mathf.Max(WaveLength, 0.001f);
				float distance = Mathf.Lerp(0f, waveLength, t);
				// Height follows a half sine over t, reaching WavePeak at t 0.5 and zero at both
				// ends.
				float height = WavePeak * Mathf.Sin(Mathf.PI * t);
				// XAxis is used as given, so its length scales the horizontal distance.
				Vector3 pos = StartPostion + XAxis * distance + Vector3.up * height;
				CurPos = pos;
				LuaTableParam luaTableParam = LuaService.CreateLuaTableParam();
				if (luaTableParam != null)
				{
					luaTableParam.ParamTable.Add("Pos", pos);
					SendMessageToRegister("PosChange", ref luaTableParam);
				}
				break;
			}
			case State.AdsorbState:
			{
				// The aim point sits AdsorbYOffset above AdsorbPos.
				Vector3 toTarget = AdsorbPos + Vector3.up * AdsorbYOffset - CurPos;
				float magnitude = toTarget.magnitude;
				toTarget.Normalize();
				// AdsorbSpeed is in units per second; with speed 5 and a 20 ms tick the step is
				// 0.1 units.
				float step = AdsorbSpeed * (float)deltaTime / 1000f;
				// Once a step would overshoot, CurPos snaps to AdsorbPos and the item enters
				// DeadState.
				if (step > magnitude)
				{
					CurPos = AdsorbPos;
					CurState = State.DeadState;
				}
				else
				{
					CurPos += toTarget * step;
				}
				LuaTableParam luaTableParam = LuaService.CreateLuaTableParam();
				if (luaTableParam != null)
				{
					luaTableParam.ParamTable.Add("Pos", CurPos);
					SendMessageToRegister("PosChange", ref luaTableParam);
				}
				break;
			}
			// Nothing in this method leaves DeadState, so "DropItemSetDead" is sent on every
			// Update while the host stays registered.
			case State.DeadState:
			{
				LuaTableParam luaTableParam2 = LuaService.CreateLuaTableParam();
				if (luaTableParam2 != null)
				{
					NotifySlaveScript("DropItemSetDead", ref luaTableParam2);
				}
				break;
			}
			}
		}
	}
}
