/// <summary>
/// 一帧 AR 数据：相机纵向视角与环境光
/// </summary>
public class ArFrameData
{
    public float fovY;
    public float lightAmbient;
}
