/*
 * Event data carrying the text the user searched for together with the search criteria last in
 * effect; both are fixed by the constructor and exposed read-only.
 */
using System;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Search.EventArguments
{
    /// <summary>
    /// 关键字搜索参数
    /// </summary>
    public class SearchTextEventArgs : EventArgs
    {
        private string searchContent = string.Empty;

        private SearchCriteria lastSearchCriteria;

        /// <summary>
        /// 最后一次搜索条件
        /// </summary>
        public SearchCriteria LastSearchCriteria
        {
            get { return lastSearchCriteria; }
        }

        /// <summary>
        /// 搜索内容
        /// </summary>
        public string SearchContent
        {
            get { return searchContent; }
        }

        /// <summary>
        /// Stores both arguments as given, without any null check.
        /// </summary>
        public SearchTextEventArgs(SearchCriteria lastSearchCriteria, string searchContent)
        {
            this.lastSearchCriteria = lastSearchCriteria;
            this.searchContent = searchContent;
        }
    }
}
