// Stand-in for the GCloud Map SDK (Gcloud.Map): its value types.
namespace Gcloud.Map
{
    public struct APoint
    {
        public APoint(int x, int y) { }
    }

    public struct ASize
    {
        public int Width;
        public int Height;

        public ASize(int width, int height) { Width = width; Height = height; }
    }

    public struct ARect
    {
        public ASize Size;

        /// <summary>
        /// The origin is dropped and only the size is kept, so every rect built here sits at the
        /// default origin, unlike the SDK's ARect, which keeps its position.
        /// </summary>
        public ARect(APoint origin, ASize size) { Size = size; }
    }

    public struct AOffset
    {
        public AOffset(int x, int y) { }
    }

    public struct AColor
    {
        public AColor(int r, int g, int b, int a) { }
    }

    public struct ATriStateColor
    {
        public ATriStateColor(AColor normal) { }
    }

    public struct ACoordinate
    {
        public double Latitude;
        public double Longitude;

        public ACoordinate(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
    }

    public enum AImageType
    {
        Default,
    }

    public class AImage
    {
        public AImage(AImageType type, object data, object size, string filePath) { }
    }
}
