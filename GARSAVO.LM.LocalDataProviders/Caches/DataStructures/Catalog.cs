namespace GARSAVO.LM.LocalDataProviders.Caches.DataStructures
{
    /// <summary>
    /// 目录的数据结构
    /// </summary>
    public class Catalog : BaseObject
    {
        /// <summary>
        /// 别名
        /// </summary>
        public string Alias { get; set; }
    }

    /// <summary>
    /// 目录第二级的数据结构
    /// </summary>
    public class Directory2 : BaseObject
    {
    }

    /// <summary>
    /// 目录第三级的数据结构
    /// </summary>
    public class Directory3 : BaseObject
    {
    }
}
