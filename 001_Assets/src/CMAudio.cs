using UnityEngine;

/// <summary>
/// 音效配置
/// </summary>
public class CMAudio : MonoBehaviour
{
}
