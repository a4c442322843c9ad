/*
 * Shows a full-screen map, with NGUI buttons for back, report and search on the prefab. On
 * initialize it disables the first NGUI camera and builds a map scene: one page holding one map
 * view and two map buttons. The map back button, or uninitializing, releases that scene and turns
 * the camera back on. The map starts on a fixed coordinate with ten randomly scattered markers.
 * The locate button asks MapService for the current location and, on success, recenters the map
 * and rebuilds the markers around it.
 */
using UnityEngine;
using Assets.Scripts.Framework.UI;
using System;
using Gcloud.Map;
using System.Collections.Generic;
using Assets.Plugins.Common;

public class UILbsRoot : UIPrefabClass
{
    /// <summary>
    /// Slot indexes passed to GetGameObject and GetComponent in OnResourceLoaded.
    /// </summary>
    private const int _uiModelIndex = 0;
    private const int _uiBackIndex = 1;
    private const int _uiReportIndex = 2;
    private const int _uiSearchIndex = 3;

    private GameObject _uiModelGo;
    private UIButton _uiBackButton;
    private UIButton _uiReportButton;
    private UIButton _uiSearchButton;

    private IAScene _mapScene;
    private IAPage _mapPage;
    private IAMapView _mapMapView;
    private IAButton _mapBackBtn;
    private IAButton _mapLocBtn;

    /// <summary>
    /// The map's center and the point markers are scattered around. It starts as a fixed coordinate
    /// and is replaced by each successful location lookup.
    /// </summary>
    private Location _myLocation;

    public override string GetPath()
    {
        return "UIPrefab/Lbs/UILbsRoot";
    }
    protected override void OnResourceLoaded()
    {
        // Any of these may come back null, so each click handler is attached only when its button
        // was found.
        _uiModelGo = GetGameObject(_uiModelIndex);
        _uiBackButton = GetComponent<UIButton>(_uiBackIndex);
        _uiReportButton = GetComponent<UIButton>(_uiReportIndex);
        _uiSearchButton = GetComponent<UIButton>(_uiSearchIndex);
        
        if (_uiBackButton != null)
        {
            EventDelegate.Add(_uiBackButton.onClick, OnEditorBackBtnClicked);
        }
        
        if (_uiReportButton != null)
        {
            EventDelegate.Add(_uiReportButton.onClick, OnReportBtnClicked);
        }
        
        if (_uiSearchButton != null)
        {
            EventDelegate.Add(_uiSearchButton.onClick, OnSearchBtnClicked);
        }
    }
    
    protected override void OnResourceUnLoaded()
    {
        // Handlers are removed with the same delegates that were added, so the buttons stop
        // calling into this instance after unload.
        if (_uiReportButton != null)
        {
            EventDelegate.Remove(_uiReportButton.onClick, OnReportBtnClicked);
        }
        
        if (_uiSearchButton != null)
        {
            EventDelegate.Remove(_uiSearchButton.onClick, OnSearchBtnClicked);
        }
        
        if (_uiBackButton != null)
        {
            EventDelegate.Remove(_uiBackButton.onClick, OnEditorBackBtnClicked);
        }
        
        _uiModelGo = null;
        _uiBackButton = null;
        _uiReportButton = null;
        _uiSearchButton = null;
    }
    
    /// <summary>
    /// The first NGUI camera is disabled while the map is shown so NGUI does not take input meant
    /// for the map; the map back button, or leaving the screen, turns it on again.
    /// </summary>
    protected override void OnInitialize(object parameter)
    {
        var first =  UICamera.first;
        if (first != null)
        {
            first.enabled = false;
        }
        CreateLbsView();
    }

    protected override void OnUninitialize()
    {
        // Leaving without the map back button closes the map the same way.
        OnMapBackBtnClicked();
        // These are cleared after the release above, so any later OnMapBackBtnClicked call finds
        // no scene and only re-enables the camera.
        _mapScene = null;
        _mapPage = null;
        _mapBackBtn = null;
        _mapLocBtn = null;
        _mapMapView = null;
    }

    private void OnSearchBtnClicked()
    {
        Assets.Plugins.Common.Log.LogE("------------>OnSearchBtnClicked<-------------");
		// Only forwards the action id; the search itself runs wherever that id is handled.
		Action("DoSearchLbsPlayer");
    }

    private void OnReportBtnClicked()
    {
         Assets.Plugins.Common.Log.LogE("------------>OnOnReportBtnClicked<-------------");
		Action("DoReportLbsPlayer");
    }

    private void OnEditorBackBtnClicked()
    {
         // Only logs; this NGUI back button does not close the map.
         Assets.Plugins.Common.Log.LogE("------------>OnEditorBackBtnClicked<-------------");
    }

    private void CreateLbsView()
    {
        // _myLocation must be set before CreateMapMarkers runs below, because every marker
        // position is derived from it.
        _myLocation = new Location();
        _myLocation.Latitude = 39.941857;
        _myLocation.Longtitude = 116.354227;

        int width = Screen.width;
        int height = Screen.height;
        _mapScene = new AScene();
        // The scene, page and map view are all sized from the screen size read once above.
        _mapScene.InitParameter(new ASize(width, height));

        _mapPage = new APage();
        _mapPage.Rect = new ARect(new APoint(0, 0), new ASize(width,height));

        _mapMapView = new AMapView();
        _mapMapView.Rect = new ARect(new APoint(0, 0), new ASize(width,height));
        // The starting zoom of 16 is the top of the allowed range of 13 to 16.
        _mapMapView.ZoomLevel = 16;
        _mapMapView.MinZoomLevel = 13;
        _mapMapView.MaxZoomLevel = 16;
        _mapMapView.CenterCoordinate = new ACoordinate( _myLocation.Latitude,_myLocation.Longtitude);
        _mapMapView.SetMarkers(CreateMapMarkers());
        _mapMapView.AddValueChangedCallback(OnMapViewValueChanged);

        var mapViewList = new List<IAMapView>();
        mapViewList.Add(_mapMapView);
        _mapPage.SetMapViews(mapViewList);


        _mapBackBtn = new AButton();
        _mapBackBtn.ZIndex = 2;
        _mapBackBtn.Rect = new ARect(new APoint(0, 0), new ASize(100, 44));
        _mapBackBtn.Text = "返回";
        _mapBackBtn.TextColor = new ATriStateColor(new AColor(255, 0, 0, 255));
        _mapBackBtn.AddClickedCallback(OnMapBackBtnClicked);

        _mapLocBtn = new AButton();
        _mapLocBtn.ZIndex = 2;
        // With a 1080-pixel-high screen this is y 1030, so the 44-pixel button ends at 1074.
        _mapLocBtn.Rect = new ARect(new APoint(0, height - 50), new ASize(100, 44));
        _mapLocBtn.Text = "定位";
        _mapLocBtn.TextColor = new ATriStateColor(new AColor(255, 0, 0, 255));
        _mapLocBtn.AddClickedCallback(OnMapLocBtnClicked);

        var btnList = new List<IAButton>();
        btnList.Add(_mapBackBtn);
        btnList.Add(_mapLocBtn);
        _mapPage.SetButtons(btnList);
        _mapScene.AddPage(_mapPage);
    }

    private void OnMapBackBtnClicked()
    {
        Assets.Plugins.Common.Log.LogE("------------>OnMapBackBtnClicked<-------------");
        if (_mapScene != null)
        {
            // Releases the scene built in CreateLbsView; the null check covers calls made after
            // OnUninitialize has cleared the field.
            _mapScene.ReleaseParameter();
        }
        // Undoes the camera change made in OnInitialize, so NGUI takes input again.
        var first = UICamera.first;
        if (first != null)
        {
            first.enabled = true;
        }
    }

    private void OnMapLocBtnClicked()
    {
        Assets.Plugins.Common.Log.LogE("------------>DoGetMyLocation<-------------");
        // The result is delivered to OnGetMyLocation.
        MapService.Instance.GetMyLocation(OnGetMyLocation);
    }

    private void OnGetMyLocation(LBSResult lbsResult)
    {
        Assets.Plugins.Common.Log.LogE("------------>OnGetMyLocation<-------------");
        if(lbsResult.ErrorCode == LBSErrorCode.SUCCESS)
        {
            // The new location is stored first because CreateMapMarkers reads it. The markers are
            // cleared and rebuilt so they surround the new center instead of the old one. The map
            // view may already be null if the screen was left before this callback ran.
            _myLocation = lbsResult.Location;
            if (_mapMapView != null)
            {
                _mapMapView.SetCenterCoordinate(new ACoordinate(_myLocation.Latitude,_myLocation.Longtitude));
                _mapMapView.ClearAllMarkers();
                _mapMapView.AddMarkers(CreateMapMarkers());
            }
        }
        else
        {
            // On failure the old location, center and markers stay as they were; only the error
            // details are logged.
            Assets.Plugins.Common.Log.LogE("------------>OnGetMyLocation ErrorCode:" + lbsResult.ErrorCode);
            Assets.Plugins.Common.Log.LogE("------------>OnGetMyLocation ErrorMsg:" + lbsResult.ErrorMsg);
            Assets.Plugins.Common.Log.LogE("------------>OnGetMyLocation HttpStatus:" + lbsResult.HttpStatus);
            Assets.Plugins.Common.Log.LogE("------------>OnGetMyLocation HttpMessage:" + lbsResult.HttpMessage);
            Assets.Plugins.Common.Log.LogE("------------>OnGetMyLocation ThirdErrorCode:" + lbsResult.ThirdErrorCode);
        }

    }

    private void OnMapViewValueChanged(ACoordinate centerCoordinate, float zoomLevel)
    {
        Assets.Plugins.Common.Log.LogE("------------>OnMapViewValueChanged<--------------");
    }

    private List<IAMarker> CreateMapMarkers()
    {
        var markerList = new List<IAMarker>();
        // Always ten markers, each with its own icon and its own random offset.
        for (int i = 0; i < 10; ++i)
        {
            IAMarker marker = new AMarker();
            marker.SetIcon(CreateMapMarkerIcon());
            // Each offset is Random.Range(-1000, 1000) / 100000, so at most 0.01 degrees either
            // way; a draw of 500 adds 0.005.
            marker.Position = new ACoordinate(_myLocation.Latitude + UnityEngine.Random.Range(-1000f, 1000f) / 100000f, _myLocation.Longtitude + UnityEngine.Random.Range(-1000f, 1000f) / 100000f);
            // All markers share one handler, which receives an index rather than the marker
            // itself.
            marker.AddClickedCallback(OnMapMarkerCliced);
            markerList.Add(marker);
        }
        return markerList;
    }

    private AMarkerIcon CreateMapMarkerIcon()
    {
        Assets.Plugins.Common.Log.LogE("------------>CreateMapMarkerIcon<--------------");
        var labelList = new List<IALabel>();
        labelList.Add(CreateMarkerLabel("圣斗士"));
        // A 133 by 133 icon whose offset is minus about half its width and minus its full height,
        // carrying the single label.
        var markerIcon = new AMarkerIcon(new ASize(133, 133), new AOffset(-66, -133), null, labelList);
        return markerIcon;
    }

    private IAImageView CreateMarkerImageView(string filepath, int x, int y, int width, int height)
    {
        IAImageView imageView = new AImageView();
        // Wraps the file path in a default-type AImage and places the view at the given rectangle.
        imageView.Image = new AImage(AImageType.Default, null, null, filepath);
        imageView.Rect = new ARect(new APoint(x, y), new ASize(width, height));
        return imageView;
    }

    private IALabel CreateMarkerLabel(string name)
    {
        IALabel label = new ALabel();
        // Each label is 100 by 40 at the icon's origin and uses the same color value as the map
        // buttons.
        label.Rect = new ARect(new APoint(0, 0), new ASize(100, 40));
        label.Text = name;
        label.TextColor = new AColor(255, 0, 0, 255);
        return label;
    }

    private void OnMapMarkerCliced(int idx)
    {
        Assets.Plugins.Common.Log.LogE("------------>OnMapMarkerCliced<--------------" + idx);
    }

}
