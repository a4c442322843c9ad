/*
 * Marks a prefab as NpcConfig or Triggers data through PrefabType, a public serialized field.
 */
using UnityEngine;
using XLua;


namespace Assets.Scripts.Logic.LevelEditor
{
    public class PrefabExtension : MonoBehaviour
    {
        public enum PrefabTypeEnum
        {
            NpcConfig,
            Triggers,
        }

        public PrefabTypeEnum PrefabType = PrefabTypeEnum.NpcConfig;

        public void SavePrefab( string assetPath)
        {

        }
    }
}
