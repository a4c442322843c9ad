// Stand-in for Unity's UnityEngine.Mesh, MeshFilter and Renderer: they keep what is set on them (no renderer).
namespace UnityEngine
{
    public class Mesh : Object
    {
        /// <summary>
        /// In this stub these arrays are fields passed by reference, unlike Unity, whose getters
        /// return copies.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int lightmapIndex = -1;
        public Vector4 lightmapTilingOffset = new Vector4(1f, 1f, 0f, 0f);
        public Material[] sharedMaterials = new Material[0];
        private Material _material;

        public Material sharedMaterial
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        /// <summary>This renderer's own copy of its first material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (_material == null)
                {
                    _material = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
                    sharedMaterial = _material;
                }
                return _material;
            }
            set
            {
                _material = value;
                sharedMaterial = value;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
