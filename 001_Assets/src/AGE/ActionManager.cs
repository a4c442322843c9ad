namespace AGE
{
    /// <summary>
    /// 技能动作管理
    /// </summary>
    public class ActionManager
    {
        private static ActionManager _instance;

        public static ActionManager Instance
        {
            get { return _instance ?? (_instance = new ActionManager()); }
        }

        /// <summary>
        /// 不播放特效
        /// </summary>
        public bool noEffect;
    }
}
