using Assets.Plugins.Common;
using Assets.Scripts.Logic.Update;
using UnityEngine;

namespace Assets.Scripts.Logic.Boot
{
    /// <summary>
    /// 启动组件：首个场景中唯一的对象，启动游戏
    /// </summary>
    public class Boot : MonoBehaviour
    {
        public static bool OpenRepeatCutScene;
        public static bool OpenAutoTestStory;
        public static int ForceLOD;
        public static bool ForceResize720;
        public static bool EnableSceneAnalyze;
        public static bool EnableSkillAnalyze;
        public static bool EnableLowEnergyPolicy;
        public static bool EnableStaticBatchForScene;
        public static bool DisableUIEffect;

        private void Start()
        {
            Log.LogD("Boot - Start(): app version {0}", VersionInfo.GetAppVersion());
            gameObject.AddComponent<FingerInputManager>();
            Singleton<UpdateService>.GetInstance().StartUpdate();
        }
    }
}
