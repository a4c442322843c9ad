using System.Collections.Generic;
using Assets.Plugins.Common;
using Assets.Scripts.Framework.AssetService.Loader;

namespace Assets.Scripts.Framework.UI
{
    /// <summary>
    /// 功能模块：拥有自己的界面中介，声明需要预加载的资源，定期处理逻辑
    /// </summary>
    public class ModuleBase
    {
        private readonly List<UIMediator> _mediators = new List<UIMediator>();

        public virtual void Create()
        {
        }

        /// <summary>
        /// 销毁模块与其界面中介
        /// </summary>
        public virtual void Destroy()
        {
            foreach (UIMediator mediator in _mediators)
            {
                Singleton<UIStateService>.GetInstance().RemoveMediator(mediator);
            }
            _mediators.Clear();
        }

        /// <summary>
        /// 收集模块需要预加载的资源
        /// </summary>
        public virtual void GetPrepareAssetData(AssetCollectFilter collection)
        {
        }

        /// <summary>
        /// 定期处理（每10秒）
        /// </summary>
        public virtual void ProcessControl()
        {
        }

        public void CreateMediator<TM>() where TM : UIMediator, new()
        {
            TM mediator = new TM();
            _mediators.Add(mediator);
            Singleton<UIStateService>.GetInstance().AddMediator(mediator);
        }
    }
}
