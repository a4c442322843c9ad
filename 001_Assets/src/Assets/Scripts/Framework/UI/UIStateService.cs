using System.Collections.Generic;
using Assets.Plugins.Common;

namespace Assets.Scripts.Framework.UI
{
    /// <summary>
    /// 界面状态：切换状态时通知离开与进入的状态所属的中介，界面动作交给中介处理
    /// </summary>
    public class UIStateService : Singleton<UIStateService>
    {
        private readonly List<UIMediator> _mediators = new List<UIMediator>();

        public string CurrentState { get; private set; }

        public void AddMediator(UIMediator mediator)
        {
            _mediators.Add(mediator);
        }

        public void RemoveMediator(UIMediator mediator)
        {
            _mediators.Remove(mediator);
            mediator.Uninitialize();
        }

        public void ChangeState(string newStateName, object stateParam = null)
        {
            string oldStateName = CurrentState;
            CurrentState = newStateName;
            foreach (UIMediator mediator in _mediators.ToArray())
            {
                if (mediator.BelongsTo(oldStateName) && !mediator.BelongsTo(newStateName))
                {
                    mediator.StateOut(EUIStateChangeType.Switch, oldStateName, newStateName);
                }
            }
            foreach (UIMediator mediator in _mediators.ToArray())
            {
                if (mediator.BelongsTo(newStateName))
                {
                    mediator.StateIn(EUIStateChangeType.Switch, oldStateName, newStateName, stateParam);
                }
            }
        }

        /// <summary>
        /// 界面动作：交给各中介直到有一个处理
        /// </summary>
        public bool Action(string id, object param = null)
        {
            foreach (UIMediator mediator in _mediators.ToArray())
            {
                if (mediator.Action(id, param))
                {
                    return true;
                }
            }
            Log.LogD("UIStateService - action {0} not handled", id);
            return false;
        }
    }
}
