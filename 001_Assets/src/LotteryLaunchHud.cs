/*
 * Mirrors the earth model's orientation onto the two star plates and a right ascension /
 * declination readout. Each LateUpdate compares the earth's yaw and pitch with the last handled
 * values and does work only when they differ: yaw drives the plates and the RA label, and pitch
 * drives the declination label.
 */
using UnityEngine;

public class LotteryLaunchHud : MonoBehaviour
{
    public Transform earthTrans;
    public float turnSpeed = 5.0f;              // 转动速度
    public Transform starPan1Trans;
    public Transform starPan2Trans;
    public UILabel curForwardRaLabel;
    public UILabel curForwardDecLabel;

    /// <summary>
    /// Holds the eased plate angle rather than the earth's yaw, so the yaw branch keeps running
    /// every frame until the plates catch up.
    /// </summary>
    private float mLastY;
    private float mLastX;

    private void LateUpdate()
    {
        if (earthTrans != null)
        {
            float newY = earthTrans.eulerAngles.y;
            float newX = earthTrans.eulerAngles.x;
            // 有变化才更新
            if (!Mathf.Approximately(newY, mLastY))
            {
                // Eases from the last shown yaw toward the new one by deltaTime·turnSpeed each frame,
                // the short way round; the plates spin in opposite directions around their own Z.
                float newRot = Mathf.LerpAngle(-mLastY, -newY, Time.deltaTime * turnSpeed);
                if (starPan1Trans != null)
                {
                    starPan1Trans.localRotation = Quaternion.Euler(new Vector3(0, 0, newRot));
                }

                if (starPan2Trans != null)
                {
                    starPan2Trans.localRotation = Quaternion.Euler(new Vector3(0, 0, -newRot));
                }
                
                // Stored negated and wrapped to [0, 360) so the next frame's lerp starts from the
                // angle just shown.
                mLastY = Mathf.Repeat(-newRot, 360f);

                // 148 ~ 16  =>  uni 180 ~ 0 | 0 ~ -180   => mp -180 ~ 0 ~  mp 180
                //  赤经
                float raDeg = newY;
                // Maps yaw to right ascension as (180 − yaw) modulo 360. Yaw 0 reads 12h and yaw
                // 90 reads 6h0m0s. Yaw 270 wraps to -90, becomes 270 degrees and reads 18h.
                if (raDeg > 180.0f)
                {
                    raDeg -= 360.0f;
                }

                if (raDeg < -180.0f)
                {
                    raDeg += 360.0f;
                }

                if (raDeg < 0)
                {
                    raDeg = 180.0f + Mathf.Abs(raDeg);
                }
                else
                {
                    raDeg = 180.0f - raDeg;
                }

                var raTime = LotteryConfig.ConvertLongitudeToRa(raDeg);
                if (curForwardRaLabel != null)
                {
                    curForwardRaLabel.text = raTime.x + "h" + raTime.y + "m" + raTime.z + "s";
                }
            }

            if (!Mathf.Approximately(newX, mLastX))
            {
                // Recorded before wrapping, because eulerAngles reports the same raw range on the
                // next frame.
                mLastX = newX;
                if (newX > 180.0f)
                {
                    newX -= 360.0f;
                }

                if (newX < -180.0f)
                {
                    newX += 360.0f;
                }
                // 赤纬
                var newDecDeg = newX;
                // Pitch is wrapped to (-180, 180], clamped to the declination range and negated,
                // so eulerAngles.x of 350 becomes -10 and displays 10°0'0''.
                newDecDeg = Mathf.Clamp(newDecDeg, -90.0f, 90.0f);
                newDecDeg = -newDecDeg;
                var decTime = LotteryConfig.ConvertLatitudeToDec(newDecDeg);
                if (curForwardDecLabel != null)
                {
                    curForwardDecLabel.text = decTime.x + "°" + decTime.y + "'" + decTime.z + "''";
                }
            }              
        }
    }

    void OnDestroy()
    {
        earthTrans = null;
    }
}
