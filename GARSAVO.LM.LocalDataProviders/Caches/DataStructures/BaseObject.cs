namespace GARSAVO.LM.LocalDataProviders.Caches.DataStructures
{
    /// <summary>
    /// 基础数据结构
    /// </summary>
    public class BaseObject
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int SN { get; set; }
    }
}
