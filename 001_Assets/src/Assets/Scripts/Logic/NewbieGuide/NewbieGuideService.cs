/*
 * Singleton holding one guide switch, which stays enabled unless other code clears it.
 */
using Assets.Plugins.Common;

namespace Assets.Scripts.Logic.NewbieGuide
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public class NewbieGuideService : Singleton<NewbieGuideService>
    {
        public bool EnableGuide = true;
    }
}
