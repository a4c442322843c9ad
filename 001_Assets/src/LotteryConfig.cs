/*
 * Holds the inspector-edited star sign table and turns each star's right ascension and declination
 * into a point on a sphere of the configured radius. On Awake, NormalizeStarCfgs copies Radius
 * into the static _radius, numbers the signs from 1, fills the SkyBallPos of every star and
 * picture star, and copies enum fields into their int twins. A position is built in three steps:
 * RA/DEC to degrees, degrees to a polar angle and longitude, then those angles to Cartesian
 * coordinates. All static helpers read _radius, so positions computed before NormalizeStarCfgs
 * runs use the default 500. The converters from degrees back to RA/DEC feed the HUD readout.
 */
using System;
using UnityEngine;

public class LotteryConfig : MonoBehaviour
{
    /// <summary>
    /// 星座配置结构
    /// </summary>
    [Serializable]
    public class StarSigns
    {
        /// <summary>
        /// Overwritten by NormalizeStarCfgs with the 1-based array position, so values typed in the
        /// inspector do not survive Awake.
        /// </summary>
        public int StarSignIndex;   // 星座对应的序列
        public string Name;         // 星座名
        //  归属英雄ID列表
        public int[] HeroIDs;
        public ResData.RES_CHOOSE_STARSIGNS_TYPE StarSignsType;
        /// <summary>
        /// Recomputed from StarSignsType on every normalize, so edits made only here are replaced.
        /// </summary>
        public int StarSignsTypeInt;    // 策划工具使用
        public string PicturePrefabName;   //  图片名
        public Star[] StarsData;
        public StarLine[] StarLinesData;    // 星座连线Index列表
        public Star PicturePosStar;     // 星座图片中心星位置
    }

    /// <summary>
    /// 显示星类型
    /// </summary>
    public enum StarShowType
    {
        None = -1,
        Yellow1 = 0,
        Yellow2 = 1,
        Yellow3 = 2,
        Yellow4 = 3,
        Yellow5 = 4,
        Yellow6 = 5,
        Yellow7 = 6,
        Yellow8 = 7,

        White1 = 8,
        White2 = 9,
        White3 = 10,
        White4 = 11,
        White5 = 12,
        White6 = 13,
        White7 = 14,
        White8 = 15
    }

    /// <summary>
    /// 星结构配置
    /// </summary>
    [Serializable]
    public class Star
    {
        /// <summary>
        /// Holds hours, minutes and seconds in x, y and z, read in that order by
        /// RaAndDecToPosition.
        /// </summary>
        public Vector3 RA;      // 星的赤经
        /// <summary>
        /// Holds degrees, arcminutes and arcseconds in x, y and z.
        /// </summary>
        public Vector3 DEC;     // 星的赤纬
        /// <summary>
        /// Hidden in the inspector because NormalizeStarCfgs recomputes it from RA and DEC.
        /// </summary>
        [HideInInspector]
        public Vector3 SkyBallPos;  // 星的位置
        public StarShowType ShowType;       // 星显示相关类型
        public int ShowTypeInt;    // 策划工具使用
    }

    [Serializable]
    public class StarLine
    {
        public int BeginIndex;      // 起始星的序列
        public int EndIndex;        // 终止星的序列
    }

    public Rect EyeCheckRect = new Rect(0.4f, 0.4f, 0.2f, 0.2f);
    public Rect FindCheckRect = new Rect(0.2f, 0.2f, 0.6f, 0.6f);
    public Rect CameraCheckRect = new Rect(-0.1f, -0.1f, 1.2f, 1.2f);
    public float Radius = 500;
    public StarSigns[] StarSignsData;

    /// <summary>
    /// Shared by all static position helpers. It keeps 500 until an instance's NormalizeStarCfgs
    /// copies Radius, and the last instance to normalize sets the value.
    /// </summary>
    private static float _radius = 500.0f;

    void Awake()
    {
        NormalizeStarCfgs();
    }

    public void NormalizeStarCfgs()
    {
        // Must come before the loop so every SkyBallPos below is built on this component's Radius.
        _radius = Radius;
        for (int i = 0; i < StarSignsData.Length; ++i)
        {
            StarSigns starSign = StarSignsData[i];
            starSign.StarSignIndex = i + 1;
            for (int j = 0; j < starSign.StarsData.Length; ++j)
            {
                Star star = starSign.StarsData[j];
                starSign.StarsData[j].SkyBallPos = RaAndDecToPosition(star.RA.x, star.RA.y, star.RA.z, star.DEC.x, star.DEC.y, star.DEC.z);
                // 策划工具使用
                starSign.StarsData[j].ShowTypeInt = (int)starSign.StarsData[j].ShowType;
            }

            starSign.PicturePosStar.SkyBallPos = RaAndDecToPosition(starSign.PicturePosStar.RA.x, starSign.PicturePosStar.RA.y,
                starSign.PicturePosStar.RA.z, starSign.PicturePosStar.DEC.x, starSign.PicturePosStar.DEC.y, starSign.PicturePosStar.DEC.z);
            // 策划工具使用
            starSign.PicturePosStar.ShowTypeInt = (int)starSign.PicturePosStar.ShowType;
            // 策划工具使用
            starSign.StarSignsTypeInt = (int)starSign.StarSignsType;
        }
    }

    // 根据赤经赤纬(RA,DEC)求Unity笛卡尔坐标系位置(左手系,Y轴为上)
    public static Vector3 RaAndDecToPosition(float raH, float raM, float raS, float decD, float decM, float decS)
    {
        // Example: RA 6h0m0s gives longitude 90 and DEC 30°0'0" gives latitude 30. GpsToSpherical
        // then yields polar angle 60, and with radius 500 the result is about (433, 250, 0).
        float longitude = ConvertRaToLongitude(raH, raM, raS);
        float latitude = ConvertDecToLatitude(decD, decM, decS);

        Vector3 sphericalPos = GpsToSpherical(longitude, latitude);
        // The polar angle goes into SphericalToCartesian's theta parameter and the longitude into
        // its phi parameter, so y follows the cosine of the polar angle.
        Vector3 pos = SphericalToCartesian(_radius, sphericalPos.x, sphericalPos.y);

        return pos;
    }

    public static Vector3 ConvertLongitudeToRa(float longitude)
    {
        // One hour spans 15 degrees and one minute a quarter degree. For 100.5 degrees: 6 hours
        // with 10.5 left over, 10.5×4 = 42 minutes, and 10.5×240 = 2520 seconds modulo 60 = 0,
        // giving (6, 42, 0). Every part is floored, so fractional seconds are dropped.
        int raH = Mathf.FloorToInt(longitude / 15.0f);
        int raM = Mathf.FloorToInt((longitude % 15.0f * 60) / 15.0f);
        int raS =  Mathf.FloorToInt((longitude % 15.0f * 240) % 60);
        return new Vector3(raH, raM, raS);
    }

    public static Vector3 ConvertLatitudeToDec(float latitude)
    {
        // Truncation toward zero keeps the sign on the degrees only, and minutes and seconds are
        // reported as absolute values, so -12.5 becomes (-12, 30, 0).
        float decD = (float)Math.Truncate(latitude);
        float tmpMin = latitude - decD;
        tmpMin *= 60;
        float decM = (int)Math.Truncate(tmpMin);
        float tmpSec = tmpMin - decM;
        float decS = tmpSec * 60;
        return new Vector3((int)decD, Math.Abs((int)decM), Math.Abs((int)decS));
    }

    // 赤经转化为GPS经度
    private static float ConvertRaToLongitude(float raH, float raM, float raS)
    {
        // One hour of right ascension is 15 degrees, so minutes and seconds scale by 15/60 and
        // 15/3600.
        float hH = raH * 15;           // 时角
        float hM = (raM / 60.0f) * 15; // 分角
        float hS = (raS / 3600.0f) * 15; // 秒角
        float longitude = hH + hM + hS;
        return longitude;
    }

    // 赤纬转化为GPS纬度
    private static float ConvertDecToLatitude(float decD, float decM, float decS)
    {
        float latitude = decD + decM / 60.0f + decS / 3600.0f;
        return latitude;
    }

    /// <summary>
    /// 将经纬度转到球坐标，再转为笛卡尔坐标位置
    /// </summary>
    /// <param name="longitude">经度</param>
    /// <param name="latitude">纬度</param>
    public static Vector3 GpsToPosition(float longitude, float latitude)
    {
        Vector3 sphericalPos = GpsToSpherical(longitude, latitude);

        // 把球面坐标变成直角坐标  
        Vector3 pos = SphericalToCartesian(_radius, sphericalPos.x, sphericalPos.y);

        return pos;
    }

    /// <summary>
    /// 经纬度转球坐标
    /// </summary>
    /// <param name="longitude">经度</param>
    /// <param name="latitude">纬度</param>
    private static Vector3 GpsToSpherical(float longitude, float latitude)
    {
        //phi 范围[0-180]
        float phi = 0.0f;
        // The polar angle is measured from the north pole: latitude 90 gives 0, latitude 0 gives
        // 90, and -90 gives 180. A latitude outside [-90, 90] matches neither branch and leaves 0.
        if (latitude >= 0 && latitude <= 90)
        {
            phi = 90 - latitude;
        }

        if (latitude < 0 && latitude >= -90)
        {
            phi = System.Math.Abs(latitude)+90;
        }
        //theta [0-360]
        float theta = 0.0f;
        // Longitude is passed through without being wrapped into [0, 360).
        theta = longitude;
        // The third component is a fixed 1, and neither caller here reads it.
        return new Vector3(phi,theta,1);
    }
    /// <summary>
    /// 球坐标系转笛卡尔坐标系
    /// </summary>
    private static Vector3 SphericalToCartesian(float r, float theta, float phi)
    {
        Vector3 result = new Vector3();
        float a = (float)Math.Sin(theta * Math.PI / 180);
        float b = (float)Math.Cos(theta * Math.PI / 180);
        float a2 = (float)Math.Sin(phi * Math.PI / 180);
        float b2 = (float)Math.Cos(phi * Math.PI / 180);

        // With theta as the polar angle and phi as the azimuth, azimuth 0 points along -z, azimuth
        // 90 points along +x, and y is the up axis.
        result.z = -(r * a * b2);
        result.y = r * b;
        result.x = r * a * a2;
        return result;
    }
}
