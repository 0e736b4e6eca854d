namespace GARSAVO.LM.LocalDataProviders.Caches.DataStructures
{
    /// <summary>
    /// 模块（目录第一级）的数据结构
    /// </summary>
    public class Module : BaseObject
    {
    }
}
