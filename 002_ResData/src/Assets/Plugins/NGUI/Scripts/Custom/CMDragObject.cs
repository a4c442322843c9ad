/*
 * Moves this object to the current touch point on each drag frame, keeping its own z. When
 * BoundsRect is set, a drag frame whose point falls outside a box built once from that rect's
 * world corners is ignored, so the object stays where it was.
 */
using UnityEngine;

namespace Assets.Plugins.NGUI.Scripts.Custom
{
    public class CMDragObject : MonoBehaviour
    {
        public UIRect BoundsRect;

        private Transform _transform;
        private Bounds _bounds;

        private void Awake()
        {
            _transform = transform;
        }

        private void OnDrag(Vector2 delta)
        {
            if (BoundsRect != null)
            {
                // A zero width means the box is not built yet. A rect with zero width is rebuilt
                // on every drag.
                if (Mathf.Approximately(_bounds.size.x, 0))
                {
                    var corners = BoundsRect.worldCorners;
                    _bounds = new Bounds(corners[0], Vector3.zero);

                    for (var i = 1; i < 4; ++i)
                    {
                        _bounds.Encapsulate(corners[i]);
                    }

                    // Shrinks width and height by 10% of their size (5% on each side) and adds
                    // 1000 to the depth, so z never rules a point out.
                    Vector3 expand = -_bounds.size * 0.1f;
                    expand.z = 1000;
                    _bounds.Expand(expand);
                }
            }

            var realPosition = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
            realPosition.z = _transform.position.z;

            if (BoundsRect != null)
            {
                if (!_bounds.Contains(realPosition))
                {
                    return;
                }
            }

            _transform.position = realPosition;
        }
    }
}
