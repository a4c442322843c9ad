/*
 * Checks whether a world point would be on screen from a given camera pose. It does this by moving
 * the cached main camera to that pose, projecting the point, and then putting the camera back.
 */
using UnityEngine;
using System;
using System.Linq;
using XLua;

namespace Assets.Scripts.Logic.LevelEditor
{
    public class NpcConfigHelper : MonoBehaviour
    {
        Transform cameraTrans = null;
        Camera camera;
        void Start()
        {
            camera = Camera.main;
            if (camera == null)
            {
                return;
            }

            cameraTrans = camera.transform;
        }

        /// <summary>
        /// Returns false without a main camera. The camera's live pose is saved and restored around
        /// the test, so the caller's view does not visibly move; the result needs the point inside
        /// the screen rectangle with positive depth z.
        /// </summary>
        public bool CheckNpcInCameraArea(Vector3 cameraInitPos, Quaternion cameraInitRot, Vector3 initControlPos)
        {
            if (cameraTrans == null)
            {
                return false;
            }

            bool result = false;
            Vector3 curPos = cameraTrans.position;
            Quaternion curRot = cameraTrans.rotation;
            cameraTrans.position = cameraInitPos;
            cameraTrans.rotation = cameraInitRot;
            Rect rect = new Rect(0, 0, Screen.width, Screen.height);
            if (rect.Contains(camera.WorldToScreenPoint(initControlPos)) && camera.WorldToScreenPoint(initControlPos).z > 0)
            {
                result = true;
            }

            if (!rect.Contains(camera.WorldToScreenPoint(initControlPos)))
            {
                result = false;
            }

            cameraTrans.position = curPos;
            cameraTrans.rotation = curRot;
            return result;
        }
    }
}
