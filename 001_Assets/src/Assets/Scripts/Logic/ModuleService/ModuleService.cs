/*
 * Keeps a list of modules, builds them in Initialize and drives them from a schedule-service timer
 * registered on this singleton. Each timer callback to OnScheduleHandle calls ProcessControl on
 * every live module in the order they were created. GetPrepareAssetData passes one filter through
 * the modules so each can add the assets it wants preloaded. Uninitialize destroys the modules in
 * reverse creation order and drops the list, so Initialize must run again before either loop is
 * used.
 */
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AssetService.Loader;
using Assets.Scripts.Framework.ScheduleService;
using Assets.Scripts.Framework.UI;
using Assets.Scripts.Logic.Management;
using Assets.Scripts.Logic.VersionUpdate;

namespace Assets.Scripts.Logic.ModuleService
{
    public class ModuleService : Singleton<ModuleService>, IScheduleHandler
    {
        private CMList<ModuleBase> _modules;
        public override bool Initialize()
        {
            // The timer's callbacks arrive in OnScheduleHandle, and AddTimer is called before
            // _modules is assigned.
            this.AddTimer(10000, true);
            _modules = new CMList<ModuleBase>();
            // Creation order matters: it is the order ProcessControl runs each tick, and the
            // reverse of the teardown order.
            Create<VersionUpdateLuaModule>();
            // LbsModule exists only when the platform service reports the Apollo SDK, so the
            // module count differs per platform.
            if (Singleton<Assets.Plugins.PlatformService.PlatformService>.GetInstance().IsApolloSDK())
            { Create<LbsModule>(); }
            return true;
        }

        public override void Uninitialize()
        {
            // Walking backwards destroys later modules before the earlier ones they were created
            // after.
            for (int i = _modules.Count - 1; i >= 0; i--)
            {
                _modules[i].Destroy();
            }
            _modules.Clear();
            _modules.Release();
            // After this, GetPrepareAssetData and OnScheduleHandle must not run until Initialize
            // rebuilds the list.
            _modules = null;
            this.RemoveTimer();
        }

        //获得预加载数据
        public void GetPrepareAssetData(AssetCollectFilter collection)
        {
            for (int i = 0; i < _modules.Count; i++)
            {
                _modules[i].GetPrepareAssetData(collection);
            }
        }

        /// <summary>
        /// The schedule type and id are ignored, and every tick means one ProcessControl call per
        /// non-null module.
        /// </summary>
        public void OnScheduleHandle(ScheduleType type, uint id)
        {
            for (int i = 0; i < _modules.Count; i++)
            {
                if (_modules[i] != null)
                {
                    _modules[i].ProcessControl();
                }
            }
        }

        #region 扩展

        /// <summary>
        /// The module's own Create runs before it joins the list, so a module is already set up by
        /// the time the timer first reaches it.
        /// </summary>
        private ModuleBase Create<T>() where T : ModuleBase,new ()
        {
            ModuleBase module = new T();
            module.Create();
            _modules.Add(module);
            return module;
        }

        /// <summary>
        /// Each wider overload builds the module through Create&lt;T&gt; and then attaches its
        /// mediators in the order of the type arguments.
        /// </summary>
        private void Create<T, TM>() where T : ModuleBase,new () where TM :UIMediator,new ()
        {
            ModuleBase module = Create<T>();
            module.CreateMediator<TM>();
        }

        private void Create<T, TM1, TM2>() where T : ModuleBase, new()
            where TM1 : UIMediator, new()
            where TM2 : UIMediator, new()
        {
            ModuleBase module = Create<T>();
            module.CreateMediator<TM1>();
            module.CreateMediator<TM2>();
        }

        private void Create<T, TM1, TM2, TM3>() where T : ModuleBase, new()
             where TM1 : UIMediator, new()
            where TM2 : UIMediator, new()
            where TM3 : UIMediator, new()
        {
            ModuleBase module = Create<T>();
            module.CreateMediator<TM1>();
            module.CreateMediator<TM2>();
            module.CreateMediator<TM3>();
        }


        private void Create<T, TM1, TM2, TM3,TM4>() where T : ModuleBase, new()
            where TM1 : UIMediator, new()
            where TM2 : UIMediator, new()
            where TM3 : UIMediator, new()
            where TM4 : UIMediator, new()
        {
            ModuleBase module = Create<T>();
            module.CreateMediator<TM1>();
            module.CreateMediator<TM2>();
            module.CreateMediator<TM3>();
            module.CreateMediator<TM4>();
        }

        private void Create<T, TM1, TM2, TM3, TM4,TM5>() where T : ModuleBase, new()
            where TM1 : UIMediator, new()
            where TM2 : UIMediator, new()
            where TM3 : UIMediator, new()
            where TM4 : UIMediator, new()
            where TM5 : UIMediator, new()
        {
            ModuleBase module = Create<T>();
            module.CreateMediator<TM1>();
            module.CreateMediator<TM2>();
            module.CreateMediator<TM3>();
            module.CreateMediator<TM4>();
            module.CreateMediator<TM5>();
        }
        #endregion
    }
}
