/// <summary>
/// 后处理管线节点：相机渲染后按顺序执行
/// </summary>
public class DeferredRenderPipe
{
    /// <summary>
    /// 执行顺序，小的先执行
    /// </summary>
    public int DeferredOrder;

    public int GetDeferredOrder()
    {
        return DeferredOrder;
    }

    public virtual void PostRender()
    {
    }
}
