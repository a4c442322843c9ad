namespace Assets.Scripts.Framework.AssetService.Preloader
{
    /// <summary>
    /// 预加载器
    /// </summary>
    public static class Preloader
    {
        /// <summary>
        /// 预加载时包装资源
        /// </summary>
        public static bool PreloadWrap = true;
    }
}
