/*
 * Forwards finger drag begin, move and end events from FingerInputManager to three callbacks set
 * with ListenFingerInput, dropping events the map should not handle. RegisterFingerInputDrag
 * subscribes the handlers and OnDestroy unsubscribes them. Each handler drops the event when the
 * first UICamera's eventReceiverMask has bit 2048 set, or when a ray from the current UI camera
 * through the finger hits layer 17. _dragBegun ties an end to a forwarded begin.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Assets.Scripts.Framework.UI;


public class UnionTerritoryBigMapListener : MonoBehaviour
{
    /// <summary>
    /// Null until ListenFingerInput runs; each handler checks for null before invoking.
    /// </summary>
    private FingerInputManager.FingerDragBeginEventHandler DragBeginOnLua;
    private FingerInputManager.FingerDragMoveEventHandler DragMoveOnLua;
    private FingerInputManager.FingerDragEndEventHandler DragEndOnLua;
    /// <summary>
    /// Set when a begin is forwarded and cleared when an end is forwarded.
    /// </summary>
    private bool _dragBegun;

    public UnionTerritoryBigMapListener()
    {
        
    }

    void OnDestroy()
    {
        UnRegisterFingerInputDrag();
    }
    
    public void RegisterFingerInputDrag()
    {
        // Each call adds another subscription, so calling twice delivers every event twice until
        // it is unregistered twice.
        FingerInputManager.OnFingerDragBegin += OnFingerDragBegin;
        FingerInputManager.OnFingerDragMove += OnFingerDrag;
        FingerInputManager.OnFingerDragEnd += OnFingerDragEnd;
    }

    public void UnRegisterFingerInputDrag()
    {
        // Removing a handler that was never added leaves the event unchanged, so OnDestroy can
        // call this whether or not registration happened.
        FingerInputManager.OnFingerDragBegin -= OnFingerDragBegin;
        FingerInputManager.OnFingerDragMove -= OnFingerDrag;
        FingerInputManager.OnFingerDragEnd -= OnFingerDragEnd;
    }

    public void ListenFingerInput(FingerInputManager.FingerDragBeginEventHandler dragBegin,
        FingerInputManager.FingerDragMoveEventHandler dragMove, FingerInputManager.FingerDragEndEventHandler dragEnd)
    {
        // Replaces any earlier callbacks; a null argument silences that stage.
        DragBeginOnLua = dragBegin;
        DragMoveOnLua = dragMove;
        DragEndOnLua = dragEnd;
    }

    public void OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
        // Stays 0 unless both cameras exist, in which case the bit test below lets the event
        // through.
        int eventReceiverMask = 0;
        //获取UICamera上的eventReceiverMask属性
        if(UICamera.first != null && UICamera.currentCamera != null)
        {
            eventReceiverMask = UICamera.first.eventReceiverMask;
        }
        // With 2048 (1 << 11) set in the mask, the event is ignored entirely.
        if ((eventReceiverMask & 2048) != 0)
        {
            return;
        }
        if (UICamera.first != null && UICamera.currentCamera != null)
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(fingerPos);
            RaycastHit hitInfo = new RaycastHit();
            // The mask 1 << 17 limits the ray, of unlimited length, to layer 17.
            if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity,
                1 << 17))
            {
                // grid 将会在当前Frame下自行处理拖拽逻辑
                return;
            }
        }
        // Marked only after both filters passed, just before the callback.
        _dragBegun = true;
        if (DragBeginOnLua != null) DragBeginOnLua(fingerIndex, fingerPos, startPos);
    }

    public void OnFingerDrag(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        int eventReceiverMask = 0;
        //获取UICamera上的eventReceiverMask属性
        if(UICamera.first != null && UICamera.currentCamera != null)
        {
            eventReceiverMask = UICamera.first.eventReceiverMask;
        }
        if ((eventReceiverMask & 2048) != 0)
        {
            return;
        }
        if (UICamera.first != null && UICamera.currentCamera != null)
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(fingerPos);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity,
                1 << 17))
            {
                // 聚焦某个建筑物了，则不处理移动逻辑
                return;
            }
        }
        // No _dragBegun check here, so moves over layer 17 are dropped even in the middle of a
        // forwarded drag.
        if (DragMoveOnLua != null) DragMoveOnLua(fingerIndex, fingerPos, delta);
    }
    public void OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        int eventReceiverMask = 0;
        //获取UICamera上的eventReceiverMask属性
        if(UICamera.first != null && UICamera.currentCamera != null)
        {
            eventReceiverMask = UICamera.first.eventReceiverMask;
        }
        // Returning here leaves _dragBegun as it was.
        if ((eventReceiverMask & 2048) != 0)
        {
            return;
        }
        if (UICamera.first != null && UICamera.currentCamera != null)
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(fingerPos);
            RaycastHit hitInfo = new RaycastHit();
            // A drag whose begin reached the script gets its end wherever it is released.
            if (!_dragBegun && Physics.Raycast(ray, out hitInfo, Mathf.Infinity,
                1 << 17))
            {
                // 聚焦某个建筑物了，则不处理移动逻辑
                return;
            }
        }
        // Cleared before the callback so the next drag starts unmarked.
        _dragBegun = false;
        if (DragEndOnLua != null) DragEndOnLua(fingerIndex, fingerPos);
    }
}
