namespace GARSAVO.LM.LocalDataProviders.Caches.DataStructures
{
    /// <summary>
    /// 版本的数据结构
    /// </summary>
    public class Publisher : BaseObject
    {
        /// <summary>
        /// 版次
        /// </summary>
        public string Edition { get; set; }
        /// <summary>
        /// 版本图片路径
        /// </summary>
        public string ImagePath { get; set; }
    }
}
