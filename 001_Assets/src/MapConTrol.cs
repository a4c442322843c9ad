/// <summary>
/// Keeps the list of mineral GameObjects on the current map and checks, by distance, whether either
/// player's hook has reached one. InitialMapData numbers the map's own minerals from 1. AddMineral
/// gives spawned minerals IDs from 1000 upward. RemoveMineral hides a mineral and drops it from the
/// list, and ResetMapData empties the list. Each frame, for every started player in Grab state,
/// CheckCollider measures from that ShenZi's nullGameObject to each active mineral and passes the
/// first one in range to its GouZi.
/// </summary>
public class MapConTrol : UnityEngine.MonoBehaviour
{
	public MapConTrol()
	{
		mineralList = new ListView<UnityEngine.GameObject>();
	}

	public UnityEngine.Transform MapAttachTf;
	public ShenZi Player1ShenZi;
	public ShenZi Player2ShenZi;
	ListView<UnityEngine.GameObject> mineralList;
	/// <summary>
	/// Spawned IDs start at 1000, so they stay apart from map IDs only while a map holds fewer than
	/// 1000 minerals; ResetMapData does not reset this counter.
	/// </summary>
	int _dynamicMineralID = 1000;

	private void Update()
	{
		if(Player1ShenZi.isGameStart && ShenZiState.Grab == Player1ShenZi.shenziState)
		{
			CheckCollider(Player1ShenZi.nullGameObject, Player1ShenZi.gouzi, Player1ShenZi);
		}
		if(Player2ShenZi.isGameStart && ShenZiState.Grab == Player2ShenZi.shenziState)
		{
			CheckCollider(Player2ShenZi.nullGameObject, Player2ShenZi.gouzi, Player2ShenZi);
		}
	}

	void CheckCollider(UnityEngine.Transform tf, GouZi gouzi, ShenZi shenzi)
	{
		for(int i = 0; i < mineralList.Count; i++)
		{
			UnityEngine.GameObject mineralObj = mineralList[i];
			if(!mineralObj.activeSelf)
			{
				continue;
			}
			float distance = UnityEngine.Vector3.Distance(tf.position, mineralObj.transform.position);
			Mineral mineral = mineralObj.GetComponent<Mineral>();
			float mineralDis = GetMineralDis(mineral.mineralType, shenzi);
			if(distance<=mineralDis)
			{
				gouzi.OnTriggerColliderMy(mineralObj);
				// Only the first mineral in list order that is in range is reported each frame,
				// even if a later one is closer.
				break;
			}
		}
	}

	private float GetMineralDis(MineralType type, ShenZi shenzi)
	{
		switch (type)
		{
		case MineralType.Golden1:
		case MineralType.Stone1:
		case MineralType.TreasureBox:
		case MineralType.SeiyaCloth:
		case MineralType.Diamond:
		case MineralType.Squirrel:
			// The bigger power-up widens only these small types, e.g. m_biggerTimes 2 gives a
			// radius of 0.2.
			if (shenzi.isUseBiggerPro)
			{
				return 0.1f * shenzi.m_biggerTimes;
			}
			return 0.1f;
		case MineralType.Golden2:
		case MineralType.Stone2:
			return 0.15f;
		case MineralType.Golden3:
		case MineralType.Stone3:
			return 0.2f;
		default:
			return 0.1f;
		}
		
	}


	public void InitialMapData(int mapID)
	{
		// Instantiated objects carry Unity's "(Clone)" suffix, so mapID 3 looks up
		// "UIUnionMinerMap3(Clone)".
		string specificMapName = "UIUnionMinerMap" + mapID.ToString() +"(Clone)";
		//获取当前地图
		UnityEngine.Transform parent= MapAttachTf.Find(specificMapName);
		if(null == parent)
		{
			return;
		}
		int id = 1;
		for(int i = 0; i < parent.childCount; i++)
		{
			UnityEngine.Transform childTf = parent.GetChild(i);
			//防止对背景地图操作
			if(childTf.gameObject.name == "BackGround")
			{
				continue;
			}
			Mineral mineral = childTf.gameObject.GetComponent<Mineral>();
			if(null == mineral)
				continue;
			// IDs advance only for children that have a Mineral component, so skipped children do
			// not use up a number.
			mineral.MineralID = id++;
			mineralList.Add(childTf.gameObject);
		}
	}

	public string TestHotFix(string param)
	{
		return "TestHotFix";
	}

	public ListView<UnityEngine.GameObject> GetMineralList()
	{
		return mineralList;
	}

	public void AddMineral(Mineral mineral)
	{
		if(!mineral)
		{
			return;
		}
		mineral.MineralID = _dynamicMineralID++;
		mineralList.Add(mineral.gameObject);
	}

	public void RemoveMineral(int id)
	{
		for(int i = 0; i < mineralList.Count; i++)
		{
			UnityEngine.GameObject obj = mineralList[i];
			Mineral mineral = obj.GetComponent<Mineral>();
			if(null == mineral)
			{
				continue;
			}
			if(mineral.MineralID == id)
			{
				obj.SetActive(false);
				// Removing the item inside the loop is harmless because the loop breaks right
				// after.
				mineralList.Remove(obj);
				break;
			}
		}
	}

	public void ResetMapData()
	{
		mineralList.Clear();
	}

	public int CheckShowMineralNum()
	{
		return mineralList.Count;
	}

	public Mineral GetMineral(int id)
	{
		for(int i = 0; i < mineralList.Count; i++)
		{
			Mineral mineral = mineralList[i].GetComponent<Mineral>();
			if(mineral.MineralID == id)
			{
				return mineral;
			}
		}
		// Returned when no listed mineral has the ID.
		return null;
	}
}
