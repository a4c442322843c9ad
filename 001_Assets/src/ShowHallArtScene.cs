/*
 * On Awake, puts this GameObject on the Hall3D layer and then, if assigned, roadLayer on the Road
 * layer, so a roadLayer inside this hierarchy ends on Road.
 */
using UnityEngine;

public class ShowHallArtScene : MonoBehaviour {
    public Transform[] NodesList;
    public Transform SkyBoxNode;
    public Color[] SkyBoxColors;

    private int _curPos;
    private Coroutine _skyBoxChangeColorCoroutine;

    public GameObject roadLayer;

    void Awake()
    {
        NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Hall3D"));
        if (roadLayer != null)
        {
            NGUITools.SetLayer(roadLayer, LayerMask.NameToLayer("Road"));
        }
    }

}
