/*
 * Turns a search string into a DataTable filter and copies the matching cached resources into
 * LocalCache.CurrentDataSet. Assigning SearchText stores the text and passes the current
 * SearchMode along. The search then runs only when SearchTextChange has a handler and the trimmed
 * text is not empty. ISBN mode builds an exact match on the text with its dashes removed. Other
 * modes match names by each space-separated word and also match the teacher IDs looked up for
 * those words. The result set is built before the event is raised, so handlers see the new data;
 * any exception is swallowed and the event is then skipped.
 */
using System;
using System.Data;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.ServiceAuxiliaryModules.Search.EventArguments;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Search
{
    /// <summary>
    /// Only ISBN gets its own filter; Null and SearchText both fall through to the name and teacher
    /// search.
    /// </summary>
    public enum SearchCriteria
    {
        Null,
        ISBN,
        SearchText,
    }

    public class SearchManager
    {
        private static string searchText = string.Empty;

        public static event EventHandler<SearchTextEventArgs> SearchTextChange;

        /// <summary>
        /// Read at the moment SearchText is assigned, so change the mode before setting the text.
        /// </summary>
        public static SearchCriteria SearchMode = SearchCriteria.SearchText;

        public static string SearchText 
        {
            get { return searchText; }
            set
            {
                searchText = value;
                OnSearchTextChangeed(null, new SearchTextEventArgs(SearchMode,value));
            }
        }

        private static string selectNCIText = string.Empty;

        internal static void OnSearchTextChangeed(object sender,SearchTextEventArgs e)
        {
            try
            {
                // With no subscriber, or text that is empty or only spaces, the previous
                // CurrentDataSet stays as it is and no event is raised.
                if (SearchTextChange != null && !string.IsNullOrEmpty(searchText.Trim()))
                {
                    SearchCriteria temp = e.LastSearchCriteria;
                    if (temp == SearchCriteria.ISBN)
                    {
                        // Single quotes are doubled for the DataTable expression literal; for
                        // example "978-7'1" becomes "[_ISBN] = '9787''1'".
                        selectNCIText = string.Format("[_ISBN] = '{0}'", searchText.Replace("-", "").Replace("'", "''"));
                    }
                    else
                    {
                        ResetSelectNCIText();
                    }
                    Search(e.LastSearchCriteria);
                    SearchTextChange(null,e);
                }
            }
            catch
            {
            }
        }

        private static void ResetSelectNCIText()
        {
            selectNCIText = string.Empty;

            string name = string.Empty;
            string teacher = string.Empty;

            if (!string.IsNullOrEmpty(searchText.Trim()))
            {
                // For "math li" this builds "[_NAME] LIKE '*math*' OR [_NAME] LIKE '*li*' OR ",
                // and the trailing " OR " is cut below.
                string[] strArr = searchText.Trim().Split(' ');
                foreach (string item in strArr)
                {
                    string temp = item;
                    temp = temp.Replace("'", "''");

                    name += string.Format("[_NAME] LIKE '*{0}*' OR ", temp);

                    // The dictionary is looked up with the quote-escaped word, and its value is a
                    // comma-separated list of teacher IDs.
                    if (LocalCache.TeacherDictionary.ContainsKey(temp))
                    {
                        string[] strArr2 = LocalCache.TeacherDictionary[temp].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string item2 in strArr2)
                        {
                            teacher += string.Format("[_TEACHERID] = '{0}' OR ", item2);
                        }
                    }
                }

                // LastIndexOf finds the trailing " OR " appended after the last word, so only that
                // one is removed.
                name = name.Substring(0, name.LastIndexOf(" OR"));

                if (!string.IsNullOrEmpty(teacher))
                {
                    teacher = teacher.Substring(0, teacher.LastIndexOf(" OR"));
                    // The result takes the form "(name terms OR teacher terms)", so a row matches
                    // by either its name or its teacher ID.
                    selectNCIText = string.Format("({0} OR {1})", name, teacher);
                }
                else
                {
                    selectNCIText = string.Format("({0})", name);
                }
            }
        }

        private static void Search(SearchCriteria searchCriteria)
        {
            // An empty filter or an unloaded cache returns without touching CurrentDataSet.
            if (LocalCache.ResourceCache == null || string.IsNullOrEmpty(selectNCIText))
            {
                return;
            }

            // Clone copies the schema, not the rows, so the matches are imported into an empty
            // table of the same shape.
            DataTable dt = LocalCache.ResourceCache.Clone();

            System.Data.DataRow[] dataRows = LocalCache.ResourceCache.Select(selectNCIText, "_NAME");

            foreach (System.Data.DataRow row in dataRows)
            {
                // At most 500 rows are kept, taken in _NAME order.
                if (dt.Rows.Count >= 500)
                {
                    break;
                }
                // Rows.Contains searches the clone's primary key by the row's _ID, so duplicates
                // are skipped; a table without a primary key throws here.
                if (!dt.Rows.Contains(row["_ID"]))
                {
                    dt.ImportRow(row);
                }
            }

            // The whole DataSet is replaced, not merged with the previous results.
            LocalCache.CurrentDataSet = new DataSet();
            LocalCache.CurrentDataSet.Tables.Add(dt);
            LocalCache.CurrentDataSet.DataSetName = "Search";
        }
    }
}
