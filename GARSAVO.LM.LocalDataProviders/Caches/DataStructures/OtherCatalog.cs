namespace GARSAVO.LM.LocalDataProviders.Caches.DataStructures
{
    /// <summary>
    /// 专题目录的数据结构
    /// </summary>
    public class OtherCatalog : BaseObject
    {
    }
}
