namespace Assets.Plugins.Resource
{
    /// <summary>
    /// 资源包配置
    /// </summary>
    public static class ResourcePackConfig
    {
        /// <summary>
        /// 资源版本文件名
        /// </summary>
        public static string ResourceVersionFile = "ResourceVersion.txt";
    }
}
