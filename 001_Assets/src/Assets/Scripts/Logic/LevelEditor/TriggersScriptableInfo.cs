/*
 * Serializable level-editor trigger data. Each trigger entity carries group, trigger, scene and
 * action-group IDs, fixed arrays of two trigger conditions and ten level conditions, and user
 * data. TriggerEntityScriptableInfo is a ScriptableObject holding an array of entities. It can
 * look entities up by group and trigger ID or by action group, and it can append, sort, delete or
 * insert them. Delete and insert shift by one the TriggerID of every same-group entry that comes
 * later in the array, so these methods rely on array order matching ID order, which SortSingleInfo
 * establishes.
 */
using UnityEngine;

namespace Assets.Scripts.Logic.LevelEditor
{
    [System.Serializable]
    public class TriggerConditionScriptableSingleInfo
    {
        public int ConditionID;
        public string NPCID;
        public string ConditionParamStr;
        public int ConditionParam1;
        public int ConditionParam2;
        public int ConditionParam3;
        public int ConditionParam4;
        public int ConditionParam5;
        public int UserDataInt;
        public string UserDataStr;

        /// <summary>
        /// Strings start empty rather than null, so serialized and cloned conditions carry empty
        /// strings.
        /// </summary>
        public TriggerConditionScriptableSingleInfo()
        {
            NPCID = string.Empty;
            ConditionParamStr = string.Empty;
            UserDataStr = string.Empty;
        }

        /// <summary>
        /// Builds a new condition with the ID, NPCID, string parameter and five int parameters
        /// copied from this one.
        /// </summary>
        public TriggerConditionScriptableSingleInfo Clone()
        {
            return new TriggerConditionScriptableSingleInfo
            {
                ConditionID = this.ConditionID,
                NPCID = this.NPCID,
                ConditionParamStr = this.ConditionParamStr,
                ConditionParam1 = this.ConditionParam1,
                ConditionParam2 = this.ConditionParam2,
                ConditionParam3 = this.ConditionParam3,
                ConditionParam4 = this.ConditionParam4,
                ConditionParam5 = this.ConditionParam5
            };
        }
    }

    [System.Serializable]
    public class LevelConditionScriptableSingleInfo
    {
        public int Operation;
        public int Value1;
        public int Value2;
        public int ValueType1;
        public int ValueType2;
        public int UserDataInt;
        public LevelConditionScriptableSingleInfo() { }
        /// <summary>
        /// Builds a new level condition copying Operation, both values and both value types.
        /// </summary>
        public LevelConditionScriptableSingleInfo Clone()
        {
            return new LevelConditionScriptableSingleInfo
            {
                Operation = this.Operation,
                Value1 = this.Value1,
                Value2 = this.Value2,
                ValueType1 = this.ValueType1,
                ValueType2 = this.ValueType2
            };
        }
    }

    [System.Serializable]
    public class TriggerEntityScriptableSingleInfo
    {
        public int TriggerGroupID;
        public int TriggerID;
        public int SceneID;
        public int EffectID;
        public TriggerConditionScriptableSingleInfo[] Conditions;
        public LevelConditionScriptableSingleInfo[] LevelConditions;
        public int ActionGroupID;
        public int LifeInitTriggerID;
        public int LifeDestoryTriggerID;
        public string Note;
        public string NPCID;
        public string TaskDes;
        public int[] UserDataInt;
        public string[] UserDataStr;

        /// <summary>
        /// Fills every slot of the two-element Conditions array and the ten-element LevelConditions
        /// array with fresh objects, so callers can index any slot without null checks. UserDataInt
        /// and UserDataStr get two slots each.
        /// </summary>
        public TriggerEntityScriptableSingleInfo()
        {
            Conditions = new TriggerConditionScriptableSingleInfo[2];
            LevelConditions = new LevelConditionScriptableSingleInfo[10];
            Note = string.Empty;
            NPCID = string.Empty;
            TaskDes = string.Empty;
            UserDataInt = new int[2];
            UserDataStr = new string[2];
            for (int i = 0; i < Conditions.Length; i++)
            {
                Conditions[i] = new TriggerConditionScriptableSingleInfo();
            }
            for (int i = 0; i < LevelConditions.Length; i++)
            {
                LevelConditions[i] = new LevelConditionScriptableSingleInfo();
            }
        }

        public static TriggerEntityScriptableSingleInfo CreateNew()
        {
            TriggerEntityScriptableSingleInfo triggerEntityScriptableSingleInfo = new TriggerEntityScriptableSingleInfo();
            return triggerEntityScriptableSingleInfo;
        }

        /// <summary>
        /// Copies the IDs, note, task description and NPCID, and gives the copy its own condition
        /// objects, so editing the copy's conditions leaves this entity unchanged.
        /// </summary>
        public TriggerEntityScriptableSingleInfo Clone()
        {
            var newInfo = new TriggerEntityScriptableSingleInfo();
            newInfo.TriggerGroupID = this.TriggerGroupID;
            newInfo.TriggerID = this.TriggerID;
            newInfo.SceneID = this.SceneID;
            newInfo.EffectID = this.EffectID;
            newInfo.ActionGroupID = this.ActionGroupID;
            newInfo.LifeInitTriggerID = this.LifeInitTriggerID;
            newInfo.LifeDestoryTriggerID = this.LifeDestoryTriggerID;
            newInfo.Note = this.Note;
            newInfo.TaskDes = this.TaskDes;
            newInfo.NPCID = this.NPCID;
            // This reads this.Conditions[0..1] and this.LevelConditions[0..9], so the source
            // arrays must have at least those lengths with non-null entries.
            newInfo.Conditions = new TriggerConditionScriptableSingleInfo[2];
            for (int i = 0; i < newInfo.Conditions.Length; i++)
            {
                newInfo.Conditions[i] = this.Conditions[i].Clone();
            }
            newInfo.LevelConditions = new LevelConditionScriptableSingleInfo[10];
            for (int i = 0; i < newInfo.LevelConditions.Length; i++)
            {
                newInfo.LevelConditions[i] = this.LevelConditions[i].Clone();
            }
            return newInfo;
        }
    }


    [System.Serializable]
    public class TriggerEntityScriptableInfo : ScriptableObject
    {
        public TriggerEntityScriptableSingleInfo[] infos;

        /// <summary>
        /// Starts with an empty array, so Length checks and loops work before anything is added.
        /// </summary>
        public TriggerEntityScriptableInfo()
        {
            infos = new TriggerEntityScriptableSingleInfo[0];
        }

        public TriggerEntityScriptableSingleInfo[] GetSingleInfos()
        {
            return infos;
        }

        /// <summary>
        /// Linear scan returning the first non-null entry matching both IDs, or null if none
        /// matches.
        /// </summary>
        public TriggerEntityScriptableSingleInfo GetSingleInfo(int triggerGroupID, int triggerID)
        {
            for (int i = 0; i < infos.Length; i++)
            {
                var info = infos[i];
                if (info != null && info.TriggerGroupID == triggerGroupID && info.TriggerID == triggerID)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-null entry whose ActionGroupID matches, or null, even when several
        /// entries share that action group.
        /// </summary>
        public TriggerEntityScriptableSingleInfo GetSingleInfoByActionGroupID(int actionGroupID)
        {
            for (int i = 0; i < infos.Length; i++)
            {
                var info = infos[i];
                if (info != null && info.ActionGroupID == actionGroupID)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// A null argument is ignored. Otherwise the array is reallocated one longer, existing
        /// entries are copied, and the new one goes last without any ID change.
        /// </summary>
        public void AddSingleInfo(TriggerEntityScriptableSingleInfo singleInfo)
        {
            if (singleInfo != null)
            {
                var temp = infos;
                infos = new TriggerEntityScriptableSingleInfo[infos.Length + 1];
                for (int i = 0; i < temp.Length; i++)
                {
                    infos[i] = temp[i];
                }

                infos[infos.Length - 1] = singleInfo;
            }
        }

        /// <summary>
        /// Orders entries by TriggerGroupID, then TriggerID. For example, (2,1) sorts after (1,9),
        /// and (1,3) sorts before (1,5); equal pairs compare as 0. Entries are dereferenced, so
        /// none may be null.
        /// </summary>
        static System.Comparison<TriggerEntityScriptableSingleInfo> te = new System.Comparison<TriggerEntityScriptableSingleInfo>((x, y) =>
        {
            if (x.TriggerGroupID == y.TriggerGroupID && x.TriggerID == y.TriggerID)
            {
                return 0;
            }
            else if(x.TriggerGroupID > y.TriggerGroupID)
            {
                return 1;
            }
            else if (x.TriggerGroupID == y.TriggerGroupID && x.TriggerID > y.TriggerID)
            {
                return 1;
            }
            return -1;
        });

		/// <summary>
		/// Copies the entries into a ListView, sorts them with te, and writes them back into the
		/// same array in order. The array length and reference stay unchanged.
		/// </summary>
		public void SortSingleInfo()
		{
            ListView<TriggerEntityScriptableSingleInfo> tempTriggers = new ListView<TriggerEntityScriptableSingleInfo>();
            for (int i = 0; i < infos.Length; i++)
            {
                tempTriggers.Add(infos[i]);
            }

            tempTriggers.Sort(te);

            for (int i = 0; i < tempTriggers.Count; i++)
            {
                infos[i] = tempTriggers[i];
            }
		}

        /// <summary>
        /// Removes singleInfo by reference and shifts later entries left. Later entries in the
        /// removed entry's group have their TriggerID lowered by one. For example, in group 3 with
        /// IDs 1,2,3, deleting ID 2 leaves IDs 1 and 2.
        /// </summary>
        public void DeleteSingleInfo(TriggerEntityScriptableSingleInfo singleInfo)
        {
            if (singleInfo != null)
            {
                var temp = infos;
                // The array shrinks by one before searching, so singleInfo must be present exactly
                // once for every kept entry to fit.
                infos = new TriggerEntityScriptableSingleInfo[infos.Length - 1];
                bool afterFlag = false;
                int curGroupID = singleInfo.TriggerGroupID;
                for (int i = 0; i < temp.Length; i++)
                {
                    if (temp[i] == singleInfo)
                    {
                        afterFlag = true;
                        continue;
                    }
                    if (afterFlag)
                    {
                        infos[i - 1] = temp[i];
                        if(curGroupID == infos[i - 1].TriggerGroupID)
                        {
                            infos[i - 1].TriggerID = infos[i - 1].TriggerID - 1;
                        }
                    }
                    else
                    {
                        infos[i] = temp[i];
                    }
                }
            }
        }

        /// <summary>
        /// Places newSingleInfo right after followedInfo, giving it followedInfo's group and scene
        /// and the next TriggerID. Later same-group entries move up by one. For example, in group 3
        /// with IDs 1,2,3, inserting after ID 1 gives the new entry ID 2, and the old 2 and 3
        /// become 3 and 4.
        /// </summary>
        public void InsertSingleInfo(TriggerEntityScriptableSingleInfo followedInfo, TriggerEntityScriptableSingleInfo newSingleInfo)
        {
            if (followedInfo != null)
            {
                var temp = infos;
                infos = new TriggerEntityScriptableSingleInfo[infos.Length + 1];
                int curGroupID = followedInfo.TriggerGroupID;
                bool afterFlag = false;
                // With an empty array, the new entry becomes the only element and keeps its own
                // IDs and scene.
                if (temp.Length == 0)
                {
                    infos[0] = newSingleInfo;
                    return;
                }
                for (int i = 0; i < temp.Length; i++)
                {
                    if (afterFlag)
                    {
                        infos[i + 1] = temp[i];
                        if(infos[i + 1].TriggerGroupID == curGroupID)
                        {
                            infos[i + 1].TriggerID = infos[i + 1].TriggerID + 1;
                        }
                    }
                    else
                    {
                        infos[i] = temp[i];
                    }
                    // This check runs after entry i is copied, so the new entry lands at i+1. Each
                    // following source entry then goes one slot further along.
                    if (temp[i] == followedInfo)
                    {
                        afterFlag = true;
                        infos[i + 1] = newSingleInfo;
                        newSingleInfo.TriggerGroupID = followedInfo.TriggerGroupID;
                        newSingleInfo.SceneID = followedInfo.SceneID;
                        newSingleInfo.TriggerID = followedInfo.TriggerID + 1;
                    }
                }
            }
        }
    }
}
