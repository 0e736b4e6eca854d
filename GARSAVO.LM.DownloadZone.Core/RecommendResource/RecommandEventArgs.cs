/*
 * Event data carrying a dictionary of recommended-file models keyed by string. The constructor
 * stores the reference it is given, and the read-only property returns that same dictionary, so
 * handlers share the sender's instance.
 */
using System;
using System.Collections.Generic;
using GARSAVO.LM.Utilities.Helpers;

namespace GARSAVO.LM.DownloadZone.Core.RecommendResource
{
    /// <summary>
    /// 推荐资源列表更新事件类型
    /// </summary>
    public class RecommandEventArgs : EventArgs
    {
         #region 读写属性

        /// <summary>
        /// 推荐资源列表字典
        /// </summary>
        Dictionary<string, RecommandFileModel> recommadnClassifyDictionary;
        public RecommandEventArgs(Dictionary<string, RecommandFileModel> recommadnClassifyDictionary)
        {
            this.recommadnClassifyDictionary = recommadnClassifyDictionary;
        }
        public Dictionary<string, RecommandFileModel> RecommadnClassifyDictionary
        {
            get
            {
                return recommadnClassifyDictionary;
            }
        } 
        #endregion
    }
}
