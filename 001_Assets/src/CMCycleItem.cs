/*
 * One item of a cycling scroll list. The list passes a position t and two slot states, and the
 * item interpolates its local position, scale and, optionally, its widget depth between them. It
 * can also set the text of a child label.
 */
using UnityEngine;

/// <summary>
/// 循环滚动列表的一项：按位置 t 摆在两个槽位状态之间，显示自己的文字
/// </summary>
public class CMCycleItem : MonoBehaviour
{
    /// <summary>
    /// 当前位置（0 到槽位数）
    /// </summary>
    public float m_t;

    /// <summary>
    /// 本项所在槽位的深度
    /// </summary>
    public int DepthTime;

    /// <summary>
    /// Off by default; only OpenChangeDepths and CloseChangeDepths change it.
    /// </summary>
    private bool _changeDepths;

    /// <summary>
    /// 位置 t 落在 from 与 to 两个槽位之间，按小数部分插值位置与缩放（打开深度变化时也插值深度）
    /// </summary>
    public void UpdateItem(float t, CMCycleScrollView.StateData from, CMCycleScrollView.StateData to)
    {
        m_t = t;
        // Only the fractional part is used: for t = 2.25 the item sits a quarter of the way from
        // the from state to the to state.
        float fraction = t - Mathf.Floor(t);
        transform.localPosition = Vector3.Lerp(from.LocalPosition, to.LocalPosition, fraction);
        transform.localScale = Vector3.Lerp(from.LocalScale, to.LocalScale, fraction);
        UIWidget widget = GetComponent<UIWidget>();
        if (_changeDepths && widget != null)
        {
            // Depth is interpolated and then rounded: depths 3 and 5 at fraction 0.25 give 3.5,
            // which rounds to 4.
            widget.depth = Mathf.RoundToInt(Mathf.Lerp(from.DepthTime, to.DepthTime, fraction));
        }
    }

    public void OnInitializeItem(GameObject go, string text)
    {
        // Labels the object it is given, which need not be this item. Nothing happens if that
        // object has no label.
        UILabel label = go.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
    }

    public void OpenChangeDepths()
    {
        _changeDepths = true;
    }

    public void CloseChangeDepths()
    {
        _changeDepths = false;
    }
}
