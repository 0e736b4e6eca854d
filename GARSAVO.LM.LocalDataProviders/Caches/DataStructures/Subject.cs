namespace GARSAVO.LM.LocalDataProviders.Caches.DataStructures
{
    /// <summary>
    /// 学科的数据结构
    /// </summary>
    public class Subject : BaseObject
    {
        /// <summary>
        /// 学科ID集合
        /// </summary>
        public string IDS { get; set; }
    }
}
