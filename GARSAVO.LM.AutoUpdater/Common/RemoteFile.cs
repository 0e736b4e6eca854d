/*
 * Describes one file offered for update, read once from an XML element's attributes. The values
 * are exposed only through getters, so an instance cannot change after construction. The
 * constructor maps the attributes id, path, url, lastver, mark, fitmark, size, isDepress,
 * isAutoRun, encryption and direction onto the matching fields.
 */
using System;
using System.Xml;

namespace GARSAVO.LM.AutoUpdater.Common
{
    public class RemoteFile
    {
        private string id="";
        private string path="";
        private string url="";
        private string lastver="";
        private string mark = "";
        private string fitmark = "";
        private long size;
        private bool isDepress;
        private bool isAutoRun;
        private string encryption = "";
        private string direction = "";

        
        /// <summary>
        /// Exposes the id attribute under the name FileID.
        /// </summary>
        public string FileID
        {
            get
            {
                return id;
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
        }

        public string Url
        {
            get
            {
                return url;
            }
        }

        public string LastVer
        {
            get
            {
                return lastver;
            }
        }

        public string Mark
        {
            get
            {
                return mark;
            }
        }

        public string FitMark
        {
            get
            {
                return fitmark;
            }
        }

        public long Size
        {
            get
            {
                return size;
            }
        }

        public bool IsDepress
        {
            get
            {
                return isDepress;
            }
        }

        public bool IsAutoRun
        {
            get
            {
                return isAutoRun;
            }
        }

        public string EncryPtion
        {
            get
            {
                return encryption;
            }
        }

        public string Direction
        {
            get
            {
                return direction;
            }
        }

        /// <summary>
        /// Every listed attribute must be present: for a missing one the indexer returns null and
        /// the .Value access throws, so the node is rejected as a whole.
        /// </summary>
        public RemoteFile(XmlNode node)
        {
            id = node.Attributes["id"].Value;
            path = node.Attributes["path"].Value;
            url = node.Attributes["url"].Value;
            lastver = node.Attributes["lastver"].Value;
            mark = node.Attributes["mark"].Value;
            fitmark = node.Attributes["fitmark"].Value;
            // Convert.ToInt64 needs a whole-number string such as "20480"; any other text throws
            // FormatException.
            size = Convert.ToInt64(node.Attributes["size"].Value);
            // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
            // FormatException for anything else, such as "1".
            isDepress = Convert.ToBoolean(node.Attributes["isDepress"].Value);
            isAutoRun = Convert.ToBoolean(node.Attributes["isAutoRun"].Value);
            encryption = node.Attributes["encryption"].Value;
            direction = node.Attributes["direction"].Value;
        }
    }
}
