// Stand-in for Unity's UnityEngine.Texture: a blank placeholder image.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
