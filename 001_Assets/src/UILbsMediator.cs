/*
 * Ties the UILbsRoot prefab to the "Lbs" UI state: entering the state creates the prefab, and
 * leaving the state or uninitializing disposes it and clears the field, so the next entry builds a
 * fresh one.
 */
using Assets.Scripts.Framework.UI;
using Gcloud.Map;
using XLua;

public class UILbsMediator : UIMediator
{

    private UILbsRoot _rootPc;
    protected override string[] GetBelongsUIStateName()
    {
        return new string[] { "Lbs" };
    }

    protected override void OnUIStateIn(EUIStateChangeType changeType, string oldStateName, string newStateName, object stateParam)
    {
        // The null check stops repeated state entries from creating a second prefab while one is
        // still live.
        if (_rootPc == null)
        {
            _rootPc = CreatePrefabClass<UILbsRoot>();
        }
    }

    protected override void OnUIStateOut(EUIStateChangeType changeType, string oldStateName, string newStateName)
    {
        if (_rootPc != null)
        {
            DisposePrefabClass(ref _rootPc);
            // Clearing the field is what lets a later entry into the state create the prefab
            // again.
            _rootPc = null;
        }
    }

    protected override void OnUninitialize()
    {
        if (_rootPc != null)
        {
            DisposePrefabClass(ref _rootPc);
            _rootPc = null;
        }
    }

    protected override bool OnUpdateUI(string id, object param)
    {
        return false;
    }


    protected override bool OnAction(string id, object param)
    {
        return false;
    }
}
