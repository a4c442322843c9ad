/*
 * Holds tuning values as a Unity ScriptableObject asset: movement sync reporting, joystick,
 * rotation, preload and instantiate distances and intervals, camera placement, name labels,
 * speed-up and Lua timing, plus several raw debug slots. Callers read the public fields directly.
 * Reset assigns defaults to only some fields. Fields it does not touch keep their field
 * initializers or type defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Logic.MoveSync
{
    [Serializable]
    public class MoveSyncDebugConfig: ScriptableObject
    {
        public bool UseKeyborad;
        /// <summary>
        /// Range attributes only bound Inspector editing, and values set from code are not clamped.
        /// </summary>
        [Range(4, 360)] public int MaxDirectionCount;
        public bool ReportOnChange;
        /// <summary>
        /// The lower bound of zero keeps intervals non-negative in the Inspector only.
        /// </summary>
        [Range(0, int.MaxValue)] public int DirectionFixInterval;
        [Range(0, int.MaxValue)] public int ReportInterval;
        public int ReportSize;
        /// <summary>
        /// ProbeCoefficient cannot be set below 0.1 in the Inspector.
        /// </summary>
        [Range(0.1f, float.MaxValue)] public float ProbeCoefficient;
        public bool IsOnline;
        public float MinTolerateDistance;
        public float MinTolerateNetworkDelay;
        public float MinTolerateCostTimeLead;
        public float RotationSpeed;
        public bool UseOfflineMoveSpeed;
        public float OfflineMoveSpeed;
        public float MinProbeDistance;
        public float MinPaddleMagnitude;
        public int MaxViewCount;
        public float MaxPreloadDistance;
        public float MaxInstantiateDistance;

        public int DebugId;


        [Range(0, int.MaxValue)] public int PreloadIntervalTime;
        [Range(0, int.MaxValue)] public int InstantiateIntervalTime;

        public int PreloadTest;

        public float EdgeMinDistance;
        /// <summary>
        /// These fields are plain storage with no logic here, and their meaning comes from whatever
        /// code reads them.
        /// </summary>
        public Vector2[] List;
        public int Time1;
        public int Time2;
        public float Speed;
        public Vector3 Result;
        public Vector2 Client;
        public float Distance;

        public Vector3 StopOffsetRotate;
        public Vector3 CameraPositionDiff;
        public Vector3 CameraRotation;
        public float CameraFov;
        public Vector3 NameLabelPositionDiff;
        public bool ShowNameIndex;
        public int MaxCoroutineLoadCount;
        public int HeartBeatIntervalTime;
        public int FightDistance;

        public int ViewScale;
        public int LuaPositionUpdateIntervalTime;

        public int VisibleCheckIntervalTime;
        /// <summary>
        /// NonSerialized keeps this flag out of the saved asset, so it is false whenever the asset
        /// is loaded.
        /// </summary>
        [NonSerialized] public bool UpdateScale;

        public int SpeedUpSpeed;
        public int SpeedUpTime;

        public int ModelId;

        public int UpdateMoveToPerFrame;
        public int MoveToEventMaxDelayFrame;
        public int MoveToCount;

        public int LuaGCPerSecond;

        public bool EnableMinMoveDistanceCheck;
        /// <summary>
        /// Reset does not touch these initializers, so they keep their declared values unless
        /// edited.
        /// </summary>
        public float MinMoveDistanceFactor = 0.5f;

        /// <summary>
        /// The camera trace bound and speed factors default per axis, so (2, 2, 2) gives the same
        /// bound on each axis.
        /// </summary>
        public Vector3 CamTraceBound=new Vector3(2, 2, 2);
        public float CamTraceSpeed=20;
        public Vector3 CamTracePosSpeedFactor=new Vector3(1, 1, 1);
        public float CamRotSpeed=60;
        public float CamRotSpeedFactor=0.4f;

        /// <summary>
        /// Fields missing from this list, such as ReportSize or DirectionFixInterval, stay at zero
        /// after Reset.
        /// </summary>
        public void Reset()
        {
            ViewScale = 150;
            // Equal height and back distance put the camera on a 45-degree line above and behind,
            // since atan(14.44 / 14.44) is 45 degrees, close to the 44-degree pitch below.
            CameraPositionDiff = new Vector3(0, 14.44f, -14.44f);
            CameraRotation = new Vector3(44.0f, 0, 0);
            CameraFov = 36.61f;
            LuaPositionUpdateIntervalTime = 1000;
            // A value of 16 lies inside the 4 to 360 range declared on the field.
            MaxDirectionCount = 16;
            ReportInterval = 100;
            MaxViewCount = 20;
            PreloadIntervalTime = 300;
            InstantiateIntervalTime = 300;
            MaxPreloadDistance = 50000;
            MaxInstantiateDistance = 50000;
            // Zero here is a valid value under the field's Range of 0 upward.
            VisibleCheckIntervalTime = 0;
            RotationSpeed = 60;
        }
    }
}
