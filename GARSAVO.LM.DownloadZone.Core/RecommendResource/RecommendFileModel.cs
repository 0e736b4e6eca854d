/*
 * Plain data holders for one recommendation: a module, a catalog, and the files chosen under them,
 * keyed by resource id. RecommandManager fills the file entries from the resource cache and sorts
 * or filters dictionaries of these models.
 */
using System.Collections.Generic;
using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;

namespace GARSAVO.LM.DownloadZone.Core.RecommendResource
{
    public class RecommandFileModel
    {
        private Module recommandModule;
        public Module RecommandModule
        {
            get { return recommandModule; }
            set { recommandModule = value; }
        }

        private Catalog recommandCatalog;
        public Catalog RecommandCatalog
        {
            get { return recommandCatalog; }
            set { recommandCatalog = value; }
        }

        /// <summary>
        /// Keyed by resource id and filled by GetNotDownloadResourceFile, which stores at most five
        /// entries.
        /// </summary>
        private Dictionary<int, RecommandFileInfo> recommandFile;
        public Dictionary<int, RecommandFileInfo> RecommandFile
        {
            get { return recommandFile; }
            set { recommandFile = value; }
        }
    }


    /// <summary>
    /// One resource's id, its display name from _Name, and its brief from _INTRO.
    /// </summary>
    public class RecommandFileInfo
    {
        private int fileId;
        public int FileId
        {
            get { return fileId; }
            set { fileId = value; }
        }
        private string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        private string fileBrief;
        public string FileBrief
        {
            get { return fileBrief; }
            set { fileBrief = value; }
        }
    }

}
