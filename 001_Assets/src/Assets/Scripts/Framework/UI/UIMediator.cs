namespace Assets.Scripts.Framework.UI
{
    /// <summary>
    /// 界面中介：属于若干界面状态，进入/离开这些状态时创建/销毁界面，处理界面动作
    /// </summary>
    public abstract class UIMediator
    {
        /// <summary>
        /// 所属的界面状态名
        /// </summary>
        protected abstract string[] GetBelongsUIStateName();

        protected virtual void OnUIStateIn(EUIStateChangeType changeType, string oldStateName, string newStateName, object stateParam)
        {
        }

        protected virtual void OnUIStateOut(EUIStateChangeType changeType, string oldStateName, string newStateName)
        {
        }

        protected virtual void OnUninitialize()
        {
        }

        protected virtual bool OnUpdateUI(string id, object param)
        {
            return false;
        }

        protected virtual bool OnAction(string id, object param)
        {
            return false;
        }

        protected T CreatePrefabClass<T>() where T : UIPrefabClass, new()
        {
            T prefabClass = new T();
            prefabClass.Create(null);
            return prefabClass;
        }

        protected void DisposePrefabClass<T>(ref T prefabClass) where T : UIPrefabClass
        {
            if (prefabClass != null)
            {
                prefabClass.Dispose();
                prefabClass = null;
            }
        }

        internal bool BelongsTo(string stateName)
        {
            return stateName != null && System.Array.IndexOf(GetBelongsUIStateName(), stateName) >= 0;
        }

        internal void StateIn(EUIStateChangeType changeType, string oldStateName, string newStateName, object stateParam)
        {
            OnUIStateIn(changeType, oldStateName, newStateName, stateParam);
        }

        internal void StateOut(EUIStateChangeType changeType, string oldStateName, string newStateName)
        {
            OnUIStateOut(changeType, oldStateName, newStateName);
        }

        internal void Uninitialize()
        {
            OnUninitialize();
        }

        internal bool Action(string id, object param)
        {
            return OnAction(id, param);
        }
    }
}
