/*
 * Holds two parallel arrays. GetCurve returns the curve at the index where the name first appears,
 * or null when the name is absent.
 */
using UnityEngine;

/// <summary>
/// 曲线配置：按名字取曲线
/// </summary>
public class CMCurve : MonoBehaviour
{
    public string[] Names = new string[0];
    public AnimationCurve[] Curves = new AnimationCurve[0];

    public AnimationCurve GetCurve(string name)
    {
        int index = System.Array.IndexOf(Names, name);
        return index < 0 ? null : Curves[index];
    }
}
