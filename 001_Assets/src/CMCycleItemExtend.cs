/// <summary>
/// 可把自身的按下、拖拽、点击交给所属循环滚动列表的项
/// </summary>
public class CMCycleItemExtend : CMCycleItem
{
    public void BindEventListener()
    {
        // Searches upward from the parent for the owning list. If none is found, no handlers are
        // bound.
        CMCycleScrollView scrollView = NGUITools.FindInParents<CMCycleScrollView>(transform.parent);
        if (scrollView != null)
        {
            // Assigning these replaces any press, drag or click handlers already set on the
            // listener.
            UIEventListener listener = UIEventListener.Get(gameObject);
            listener.onPress = scrollView.HandleDragButtonPress;
            listener.onDrag = scrollView.HandleDragButtonDrag;
            listener.onClick = scrollView.HandleDragButtonClick;
        }
    }
}
