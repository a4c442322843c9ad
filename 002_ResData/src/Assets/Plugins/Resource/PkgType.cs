namespace Assets.Plugins.Resource
{
    /// <summary>
    /// 资源包类型：主包与扩展包
    /// </summary>
    public enum PkgType
    {
        Base,
        Ext,
    }
}
