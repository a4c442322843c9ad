/// <summary>
/// 前向渲染管线节点：相机渲染前按顺序执行
/// </summary>
public class ForwardRenderPipe
{
    /// <summary>
    /// 执行顺序，小的先执行
    /// </summary>
    public int ForwardOrder;

    public int GetForwardOrder()
    {
        return ForwardOrder;
    }

    public virtual void PreRender()
    {
    }
}
