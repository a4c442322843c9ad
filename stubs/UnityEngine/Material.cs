// Stand-in for Unity's UnityEngine.Material: keeps the textures and colours set on it (no renderer).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture value) { _textures[propertyName] = value; }

        public Texture GetTexture(string propertyName)
        {
            Texture value;
            return _textures.TryGetValue(propertyName, out value) ? value : null;
        }
    }
}
