// Stand-in for the GCloud Map SDK's location service (Gcloud.Map.MapService): "my location" comes from the
// setting GCLOUD_MY_LOCATION ("latitude,longitude"); unset, it answers with a location error.
using System;
using System.Globalization;

namespace Gcloud.Map
{
    public enum LBSErrorCode
    {
        SUCCESS = 0,
        LOCATION_UNAVAILABLE = 1,
    }

    public class Location
    {
        public double Latitude { get; set; }
        public double Longtitude { get; set; }
    }

    public class LBSResult
    {
        public LBSErrorCode ErrorCode;
        public string ErrorMsg = string.Empty;
        public int HttpStatus;
        public string HttpMessage = string.Empty;
        public int ThirdErrorCode;
        public Location Location;
    }

    public class MapService
    {
        public static readonly MapService Instance = new MapService();

        public void GetMyLocation(Action<LBSResult> callback)
        {
            string setting = Environment.GetEnvironmentVariable("GCLOUD_MY_LOCATION");
            string[] parts = string.IsNullOrEmpty(setting) ? new string[0] : setting.Split(',');
            if (parts.Length != 2)
            {
                callback(new LBSResult { ErrorCode = LBSErrorCode.LOCATION_UNAVAILABLE, ErrorMsg = "location service unavailable" });
                return;
            }
            var location = new Location
            {
                Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                Longtitude = double.Parse(parts[1], CultureInfo.InvariantCulture),
            };
            callback(new LBSResult { ErrorCode = LBSErrorCode.SUCCESS, HttpStatus = 200, Location = location });
        }
    }
}
