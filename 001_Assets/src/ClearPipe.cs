/*
 * Sets the lowest possible ForwardOrder and clears the depth and color buffers to black in
 * PreRender.
 */
using UnityEngine;

/// <summary>
/// 清屏：最先执行的前向管线节点，清除深度与颜色
/// </summary>
public class ClearPipe : ForwardRenderPipe
{
    public ClearPipe()
    {
        ForwardOrder = int.MinValue;
    }

    public override void PreRender()
    {
        GL.Clear(true, true, Color.black);
    }
}
