/// <summary>
/// Turns a hit reported by MapConTrol.CheckCollider into a grab. It ignores a null object, an
/// object named "GouZi", and any hit while the owning ShenZi is in Shorten or Init state. A
/// Squirrel mineral sends a grab-request event with the host flag, type and ID, and any other
/// mineral is grabbed at once through ShenZi.GrabSomeMineral.
/// </summary>
public class GouZi : UnityEngine.MonoBehaviour
{
	public GouZi()
	{
	}

	public ShenZi shenzi;

	/// <summary>
	/// 碰撞处理
	/// </summary>
	public void OnTriggerColliderMy(UnityEngine.GameObject other)
	{
		if(null == other)
		{
			return;
		}
		if(ShenZiState.Shorten == shenzi.shenziState || ShenZiState.Init == shenzi.shenziState)
		{
			return;
		}
		if("GouZi" == other.name)
		{
			return;
		}
		
		Mineral mineral = other.GetComponent<Mineral>();
		if(MineralType.Squirrel == mineral.mineralType)
		{
			Assets.Scripts.Logic.Declare.EventDeclare.ReqGrabInArg arg = new Assets.Scripts.Logic.Declare.EventDeclare.ReqGrabInArg();
			arg.isHost = shenzi.IsHost;
			arg.mineralType = (int)mineral.mineralType;
			arg.mineralID = mineral.MineralID;
			Assets.Plugins.Common.Singleton<Assets.Scripts.Framework.EventService.EventService>.GetInstance().SendEvent(Assets.Scripts.Logic.Declare.EventId.UiUnionMinerReqGrabIn, arg, true);
		}
		else
		{
			shenzi.GrabSomeMineral(mineral.MineralID);
		}
	}
}
