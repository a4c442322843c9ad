/*
 * Checks the UIPanel on the same GameObject every frame, in edit mode too. When the panel's depth
 * differs from the public depth field, it copies the depth across and calls OnDepthChanged, which
 * returns at once when Module is empty.
 */
using UnityEngine;

using Assets.Plugins.Common;
using Assets.Plugins.Common.CNS;
using Assets.Scripts.Framework.Lua;
using Assets.Scripts.Logic.Pandora;



[ExecuteInEditMode]
public class PandoraNode : MonoBehaviour
{
    private UIPanel _panel;
    public int depth;
    public string Module;

    public PandoraNode()
    {
    }

    void Awake()
    {
        _panel = GetComponent<UIPanel>();
        // Without a panel, the error is logged once here and CheckDepth returns early on every
        // frame.
        if (_panel == null)
        {
            Log.LogE("There is no panel in pandora node.");
        }
    }

    void Update()
    {
        CheckDepth();
    }

    private void CheckDepth()
    {
        if (_panel == null)
        {
            return;
        }

        if (depth != _panel.depth)
        {
            depth = _panel.depth;
            OnDepthChanged();
        }
    }

    private void OnDepthChanged()
    {
        if (string.IsNullOrEmpty(Module))
        {
            return;
        }
    }
}
