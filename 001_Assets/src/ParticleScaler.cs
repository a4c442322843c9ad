/*
 * Stores a uniform scale and, on each set, copies it to all three axes of the transform's local
 * scale. The getter returns the stored value, not the transform's.
 */
using UnityEngine;

/// <summary>
/// 粒子效果整体缩放
/// </summary>
public class ParticleScaler : MonoBehaviour
{
    private float _particleScale = 1f;

    public float particleScale
    {
        get { return _particleScale; }
        set
        {
            _particleScale = value;
            transform.localScale = Vector3.one * value;
        }
    }
}
