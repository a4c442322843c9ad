// Stand-in for NGUI's UIPanel: a panel's depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
}
