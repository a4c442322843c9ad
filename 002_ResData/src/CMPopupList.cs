/*
 * Drives a drop-down choice. Clicking this widget shows or hides the PullList panel. Clicking one
 * of the itemData objects picks its label text as value, closes the panel and raises onChange.
 * FlodState shows while the panel is open and UnFlodState while it is closed. Awake gathers the
 * choice labels and applies defaultIndex, so onChange can fire from Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class CMPopupList : UIWidgetContainer
{
    /// <summary>
    /// Points at the list raising onChange while its callbacks run, then is restored.
    /// </summary>
    public static CMPopupList current;

    public int defaultIndex;
    public bool isLocalized;
    public GameObject PullList;
    public GameObject[] itemData;
    public GameObject UnFlodState;
    public GameObject FlodState;

    /// <summary>
    /// The chosen label text. selectedIndex is its position in items.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    protected string mSelectedItem;

    /// <summary>
    /// No code here sets it. A click in the frame it holds is ignored.
    /// </summary>
    [System.NonSerialized]
    protected int mOpenFrame = 0;

    [System.NonSerialized]
    protected bool mExecuting = false;

    /// <summary>
    /// Label texts of itemData in order. Entries without a label are left out.
    /// </summary>
    List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public virtual string value
    {
        get
        {
            return mSelectedItem;
        }
        set
        {
            // Any non-null assignment fires onChange, even when the text is unchanged. Null is
            // stored without firing.
            mSelectedItem = value;

            if (mSelectedItem == null) return;

            if (mSelectedItem != null)
            {
                TriggerCallbacks();
            }
        }
    }

    public virtual int selectedIndex
    {
        get
        {
            // Gives -1 when nothing is selected or the text is not in items. With duplicate texts,
            // the first match wins.
            return items.IndexOf(mSelectedItem);
        }
        set
        {
            // Out-of-range indices are ignored.
            if (value > -1 && value < items.Count)
            {
                this.value = items[value];
            }
        }
    }

    private void Awake()
    {
        if (itemData != null)
        {
            for (int i = 0; i < itemData.Length; ++i)
            {
                GameObject go = itemData[i];

                if (go != null)
                {
                    UIButton btn = go.GetComponent<UIButton>();

                    if (btn == null) btn = go.AddComponent<UIButton>();

                    // EventDelegate.Set replaces any existing click handlers on the item's button
                    // with OnItemClick.
                    EventDelegate.Set(btn.onClick, OnItemClick);

                    if (go.GetComponent<Collider>() == null)
                    {
                        NGUITools.AddWidgetCollider(go, true);
                    }
                }

                // Empty slots and entries without a label are skipped in items, so item indices can
                // drift from itemData indices.
                UILabel lbl = go != null ? go.GetComponentInChildren<UILabel>() : null;

                if (lbl != null) items.Add(lbl.text);
            }
        }

        // The default goes through the value setter, so onChange runs during Awake.
        if (defaultIndex >= 0 && defaultIndex < items.Count)
        {
            value = items[defaultIndex];
        }

        // Starts closed, with the folded indicator shown.
        if (PullList != null)
        {
            NGUITools.SetActive(PullList, false);
        }

        if (FlodState != null)
        {
            NGUITools.SetActiveSelf(FlodState, false);
        }

        if (UnFlodState != null)
        {
            NGUITools.SetActiveSelf(UnFlodState, true);
        }
    }

    protected void TriggerCallbacks()
    {
        // mExecuting blocks re-entry when a handler sets value again, so nested changes do not run
        // onChange a second time.
        if (!mExecuting)
        {
            mExecuting = true;
            // Saves the previous list so that nested calls restore it afterwards.
            CMPopupList current = CMPopupList.current;
            CMPopupList.current = this;

            if (EventDelegate.IsValid(onChange))
            {
                EventDelegate.Execute(onChange);
            }

            CMPopupList.current = current;
            mExecuting = false;
        }
    }

    protected virtual void OnClick()
    {
        if (mOpenFrame == Time.frameCount)
            return;

        if (PullList != null)
        {
            GameObject go = PullList;
            // Flips the panel's own active flag, and the two indicators follow the new state.
            bool open = !go.activeSelf;
            NGUITools.SetActiveSelf(go, open);

            if (FlodState != null)
            {
                NGUITools.SetActiveSelf(FlodState, open);
            }

            if (UnFlodState != null)
            {
                NGUITools.SetActiveSelf(UnFlodState, !open);
            }
        }
    }

    protected virtual void OnItemClick()
    {
        if (UICamera.current != null)
        {
            if (itemData != null)
            {
                // The clicked item is taken from UICamera.selectedObject.
                GameObject go = UICamera.selectedObject;

                if (go != null)
                {
                    for (int i = 0; i < itemData.Length; ++i)
                    {
                        // Matches the clicked object and selects its label's text, then closes the
                        // list and restores the folded indicator whether or not anything matched.
                        if (go == itemData[i])
                        {
                            UILabel lbl = go.GetComponentInChildren<UILabel>();
                            if (lbl != null) value = lbl.text;
                            break;
                        }
                    }
                }
            }
        }

        if (PullList != null)
        {
            NGUITools.SetActive(PullList, false);
        }

        if (FlodState != null)
        {
            NGUITools.SetActiveSelf(FlodState, false);
        }

        if (UnFlodState != null)
        {
            NGUITools.SetActiveSelf(UnFlodState, true);
        }
    }
}
