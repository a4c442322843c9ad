namespace Assets.Plugins.Resource
{
    /// <summary>
    /// 资源包信息
    /// </summary>
    public static class ResourcePackInfo
    {
        /// <summary>
        /// 包在解压目录下的相对路径：主包 PkgBase，扩展包 PkgExt_{id}
        /// </summary>
        public static string GetPkgPath(PkgType type, int extId)
        {
            return type == PkgType.Base ? "PkgBase" : string.Format("PkgExt_{0}", extId);
        }
    }
}
