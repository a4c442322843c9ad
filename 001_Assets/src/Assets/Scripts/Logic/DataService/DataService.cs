using Assets.Plugins.Common;

namespace Assets.Scripts.Logic.DataService
{
    /// <summary>
    /// 数据服务
    /// </summary>
    public class DataService : Singleton<DataService>
    {
        private readonly MoveSyncData _moveSyncData = new MoveSyncData();

        public MoveSyncData MoveSyncData { get { return _moveSyncData; } }
    }
}
