// Stand-in for the GCloud Map SDK (Gcloud.Map): the native map overlay's scene, pages, map views, markers,
// buttons, labels and images. They keep what is set on them; the host or a test clicks buttons.
using System;
using System.Collections.Generic;

namespace Gcloud.Map
{
    public interface IAScene
    {
        void InitParameter(ASize size);
        void AddPage(IAPage page);
        void ReleaseParameter();
    }

    public class AScene : IAScene
    {
        /// <summary>The scene on screen (the SDK shows one native overlay at a time).</summary>
        public static AScene Current;

        public readonly List<IAPage> Pages = new List<IAPage>();

        /// <summary>
        /// The size is ignored and nothing is drawn: the stub only records this scene as Current,
        /// whereas the SDK opens its native map overlay here.
        /// </summary>
        public void InitParameter(ASize size)
        {
            Current = this;
        }

        public void AddPage(IAPage page) { Pages.Add(page); }

        public void ReleaseParameter()
        {
            Pages.Clear();
            if (Current == this)
            {
                Current = null;
            }
        }
    }

    public interface IAPage
    {
        ARect Rect { get; set; }
        void SetMapViews(List<IAMapView> mapViews);
        void SetButtons(List<IAButton> buttons);
    }

    public class APage : IAPage
    {
        public ARect Rect { get; set; }
        public List<IAMapView> MapViews = new List<IAMapView>();
        public List<IAButton> Buttons = new List<IAButton>();

        public void SetMapViews(List<IAMapView> mapViews) { MapViews = mapViews; }
        public void SetButtons(List<IAButton> buttons) { Buttons = buttons; }
    }

    public interface IAMapView
    {
        ARect Rect { get; set; }
        float ZoomLevel { get; set; }
        float MinZoomLevel { get; set; }
        float MaxZoomLevel { get; set; }
        ACoordinate CenterCoordinate { get; set; }
        void SetCenterCoordinate(ACoordinate center);
        void SetMarkers(List<IAMarker> markers);
        void AddMarkers(List<IAMarker> markers);
        void ClearAllMarkers();
        void AddValueChangedCallback(Action<ACoordinate, float> callback);
    }

    public class AMapView : IAMapView
    {
        public ARect Rect { get; set; }
        public float ZoomLevel { get; set; }
        public float MinZoomLevel { get; set; }
        public float MaxZoomLevel { get; set; }
        public ACoordinate CenterCoordinate { get; set; }
        public readonly List<IAMarker> Markers = new List<IAMarker>();
        private Action<ACoordinate, float> _valueChanged;

        public void SetCenterCoordinate(ACoordinate center)
        {
            CenterCoordinate = center;
            if (_valueChanged != null)
            {
                _valueChanged(center, ZoomLevel);
            }
        }

        public void SetMarkers(List<IAMarker> markers)
        {
            Markers.Clear();
            Markers.AddRange(markers);
        }

        public void AddMarkers(List<IAMarker> markers) { Markers.AddRange(markers); }
        public void ClearAllMarkers() { Markers.Clear(); }
        public void AddValueChangedCallback(Action<ACoordinate, float> callback) { _valueChanged += callback; }
    }

    public interface IAButton
    {
        int ZIndex { get; set; }
        ARect Rect { get; set; }
        string Text { get; set; }
        ATriStateColor TextColor { get; set; }
        void AddClickedCallback(Action callback);
    }

    public class AButton : IAButton
    {
        public int ZIndex { get; set; }
        public ARect Rect { get; set; }
        public string Text { get; set; }
        public ATriStateColor TextColor { get; set; }
        private Action _clicked;

        public void AddClickedCallback(Action callback) { _clicked += callback; }

        /// <summary>The player taps the button.</summary>
        public void Click()
        {
            if (_clicked != null)
            {
                _clicked();
            }
        }
    }

    public interface IAMarker
    {
        ACoordinate Position { get; set; }
        void SetIcon(AMarkerIcon icon);
        void AddClickedCallback(Action<int> callback);
    }

    public class AMarker : IAMarker
    {
        public ACoordinate Position { get; set; }

        /// <summary>
        /// Icons and marker click callbacks are discarded, so markers in this stub never report a
        /// tap, unlike the SDK's markers, which call back when tapped.
        /// </summary>
        public void SetIcon(AMarkerIcon icon) { }
        public void AddClickedCallback(Action<int> callback) { }
    }

    public class AMarkerIcon
    {
        public AMarkerIcon(ASize size, AOffset offset, List<IAImageView> images, List<IALabel> labels)
        {
        }
    }

    public interface IALabel
    {
        ARect Rect { get; set; }
        string Text { get; set; }
        AColor TextColor { get; set; }
    }

    public class ALabel : IALabel
    {
        public ARect Rect { get; set; }
        public string Text { get; set; }
        public AColor TextColor { get; set; }
    }

    public interface IAImageView
    {
        AImage Image { get; set; }
        ARect Rect { get; set; }
    }

    public class AImageView : IAImageView
    {
        public AImage Image { get; set; }
        public ARect Rect { get; set; }
    }
}
