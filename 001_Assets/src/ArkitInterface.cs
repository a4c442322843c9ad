/*
 * Reports no AR support and a failed setup; run and stop do nothing, and each update returns a new
 * frame with a fixed fovY of 40 and ambient light of 0.5.
 */
using UnityEngine;

public class ArkitInterface
{
    public static bool isSupportAR()
    {
        return false;
    }

    public static bool InitAR()
    {
        return false;
    }

    public static void RunAR()
    {
    }

    public static void StopAR()
    {
    }

    public static ArFrameData UpdateAR()
    {
        var arFrameData = new ArFrameData();
        arFrameData.fovY = 40f;
        arFrameData.lightAmbient = 0.5f;
        return arFrameData;
    }
}
