// Stand-in for Unity's UnityEngine.Material: keeps the textures and colours set on it (no renderer).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        /// <summary>
        /// This parameterless constructor has no Unity counterpart; a Unity Material needs a shader
        /// or a material to copy.
        /// </summary>
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            _textures = new Dictionary<string, Texture>(source._textures);
            _colors = new Dictionary<string, Color>(source._colors);
        }

        public void SetColor(string propertyName, Color value) { _colors[propertyName] = value; }

        public Color GetColor(string propertyName)
        {
            Color value;
            return _colors.TryGetValue(propertyName, out value) ? value : Color.clear;
        }

        public void SetTexture(string propertyName, Texture value) { _textures[propertyName] = value; }

        public Texture GetTexture(string propertyName)
        {
            Texture value;
            return _textures.TryGetValue(propertyName, out value) ? value : null;
        }
    }
}
