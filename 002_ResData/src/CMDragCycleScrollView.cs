/*
 * Passes NGUI press, click and drag events on this object to a CMCycleScrollView. The target is
 * the assigned scrollView or, when none is set, the nearest one among the parents. FindScrollView
 * runs in Start and again on later enables.
 */
using UnityEngine;

public class CMDragCycleScrollView : MonoBehaviour
{
    public CMCycleScrollView scrollView;

    private Transform mTrans;
    private CMCycleScrollView mScroll;
    bool mAutoFind = false;
    bool mStarted = false;


    void OnEnable()
    {
        mTrans = transform;

        // Before Start has run, the lookup is left to Start.
        if (mStarted)
        {
            if (mAutoFind || mScroll == null)
            {
                FindScrollView();
            }
        }
    }

    private void Start()
    {
        mStarted = true;

        FindScrollView();
    }

    void FindScrollView()
    {
        CMCycleScrollView sv = NGUITools.FindInParents<CMCycleScrollView>(mTrans);

        if (scrollView == null || (mAutoFind && sv != scrollView))
        {
			scrollView = sv;
            mAutoFind = true;
        }
        else if (scrollView == sv)
        {
            mAutoFind = true;
        }

        mScroll = scrollView;
    }

    void OnPress(bool pressed)
    {
        if (mAutoFind && mScroll != scrollView)
        {
            mScroll = scrollView;
            mAutoFind = false;
        }

        if (scrollView)
        {
            scrollView.HandleDragButtonPress(gameObject, pressed);

			// On release, an auto-found target is looked up again, so an object that moved follows
			// the carousel it now sits under.
			if(!pressed && mAutoFind)
			{
                scrollView = NGUITools.FindInParents<CMCycleScrollView>(mTrans);
                mScroll = scrollView;
			}
        }
    }

    void OnClick()
    {
        if (scrollView)
        {
            scrollView.HandleDragButtonClick(gameObject);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView)
        {
            scrollView.HandleDragButtonDrag(gameObject, delta);
        }
    }
}
