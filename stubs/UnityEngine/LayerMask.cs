// Stand-in for Unity's UnityEngine.LayerMask with the project's layer table (the engine's tag manager):
// Default 0, TransparentFX 1, Ignore Raycast 2, Water 4, UI 5, Actor 10, Hall3D 12, Road 13, NewbieGuideUI 14.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> _layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "Actor", 10 }, { "Hall3D", 12 }, { "Road", 13 }, { "NewbieGuideUI", 14 },
        };

        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }

        public static int NameToLayer(string layerName)
        {
            int layer;
            return _layers.TryGetValue(layerName, out layer) ? layer : -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
