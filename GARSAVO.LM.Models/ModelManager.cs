/*
 * Loads a catalogue of products and their vehicle models from an XML file into static lookup
 * tables, and holds one selected model. FromXML treats each element child of the root as a product
 * and each element child of a product as a model. Each model is registered by alias and by ID in
 * two shared dictionaries and in its product's own dictionary. Its label and version lists are
 * then filled from comma-separated child text. FromXML never clears the tables, so loading the
 * same aliases or IDs twice throws on the repeated key.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GARSAVO.LM.Models
{
    /// <summary>
    /// 车型管理器，负责读取和管理车型信息。
    /// </summary>
    public class ModelManager
    {
        /// <summary>
        /// 车型数据，以车型别名分配的车型。
        /// </summary>
        private static Dictionary<string, Model> models = new Dictionary<string, Model>();

        /// <summary>
        /// 车型数据，以车型ID分配的车型。
        /// </summary>
        private static Dictionary<int, Model> models_ = new Dictionary<int, Model>();

        /// <summary>
        /// 产品，以产品别名作为区分的产品。
        /// </summary>
        private static Dictionary<string, Produce> produces = new Dictionary<string, Produce>();

        /// <summary>
        /// 车型数据
        /// </summary>
        public static Dictionary<string, Model> Models
        {
            // Returns the live dictionary rather than a copy, so callers can add or remove entries
            // directly; keys use the default case-sensitive string comparison.
            get { return ModelManager.models; }
        }

        /// <summary>
        /// 车型数据，以车型ID分配的车型。
        /// </summary>
        public static Dictionary<int, Model> Models_
        {
            // Holds the same model objects as Models, keyed by the parsed id attribute; FromXML
            // fills both tables together.
            get { return ModelManager.models_; }
        }

        /// <summary>
        /// 产品，以产品别名作为区分的产品。
        /// </summary>
        public static Dictionary<string, Produce> Produces
        {
            // Each product in this table also keeps its own alias-keyed dictionary of its models.
            get { return ModelManager.produces; }
        }

        /// <summary>
        /// Starts null and changes only through the setter; FromXML never sets it, and nothing here
        /// checks that the assigned model is one of the loaded ones.
        /// </summary>
        private static Model currentModel = null;
        public static Model CurrentModel
        {
            get { return currentModel; }
            set { currentModel = value; }
        }

        /// <summary>
        /// 从XML文件读取车型。
        /// </summary>
        /// <param name="xmlDocumentFilename">XML文件路径</param>
        public static void FromXML(string xmlDocumentFilename)
        {
            // Any exception ends loading at that point and is passed on to the caller. Entries added
            // before the failure stay in the tables, so a bad file can leave them partly filled.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                xDoc.XmlResolver = null;
                xDoc.Load(xmlDocumentFilename);

                // Only element children pass the NodeType check below; comments, whitespace and
                // text under the root are skipped.
                foreach (XmlNode node in xDoc.DocumentElement.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            // 产品
                            Produce produce = new Produce(element.GetAttribute("name"), element.GetAttribute("alias"));
                            // A repeated product alias makes Add throw and stops the load partway.
                            ModelManager.produces.Add(produce.Alias, produce);

                            foreach (XmlNode cnode in element.ChildNodes)
                            {
                                if (cnode.NodeType == XmlNodeType.Element)
                                {
                                    XmlElement celement = cnode as XmlElement;
                                    if (celement != null)
                                    {
                                        // 车型
                                        Model model = new Model(Convert.ToInt32(celement.GetAttribute("id")), celement.GetAttribute("name"), celement.GetAttribute("alias"));
                                        // Replaces the empty Produce that every Model starts with;
                                        // the id attribute parsed just above must be numeric, or
                                        // Convert.ToInt32 throws before anything is stored.
                                        model.Produce = produce;
                                        ModelManager.models.Add(model.Alias, model);
                                        // An id already in use throws here after the alias was
                                        // already added on the line above, so the two tables then
                                        // differ by one entry.
                                        ModelManager.models_.Add(model.ID, model);
                                        produce.Models.Add(model.Alias, model);
                                        // 内标签
                                        XmlElement innerVolumeLabelsElement = celement["innerVolumeLabels"];
                                        // The indexer returns the first child element with this
                                        // name or null, and a missing element makes InnerText
                                        // throw; for text "A,,B," the split gives A, "", B, "" and
                                        // only A and B are kept, untrimmed.
                                        foreach (string innerVolumeLabel in innerVolumeLabelsElement.InnerText.Split(','))
                                        {
                                            if (!string.IsNullOrEmpty(innerVolumeLabel))
                                            {
                                                model.InnerVolumeLabels.Add(innerVolumeLabel);
                                            }
                                        }
                                        // 版本
                                        XmlElement versionsElement = celement["versions"];
                                        // Parsed like the labels, but each entry is trimmed before
                                        // it is stored.
                                        foreach (string version in versionsElement.InnerText.Split(','))
                                        {
                                            if (!string.IsNullOrEmpty(version))
                                            {
                                                // Trimming happens after the empty check, so for
                                                // "1.0, ,2.0" the middle entry passes the check and
                                                // is stored as an empty string.
                                                model.Versions.Add(version.Trim());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception){ throw; }
        }
    }

    /// <summary>
    /// 产品类
    /// </summary>
    public class Produce
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 产品别名
        /// </summary>
        private string alias = string.Empty;

        /// <summary>
        /// 产品对应的车型
        /// </summary>
        private Dictionary<string, Model> models = new Dictionary<string, Model>();

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Produce()
        { 
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Produce(string name, string alias)
            : this()
        { 
            this.name = name;
            this.alias = alias;
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// 产品别名
        /// </summary>
        public string Alias
        {
            get { return this.alias; }
            set { this.alias = value; }
        }

        /// <summary>
        /// 产品车型
        /// </summary>
        public Dictionary<string, Model> Models
        {
            get { return this.models; }
            // Replacing the dictionary detaches the models FromXML added to the old one from this
            // product, though ModelManager's tables still hold them.
            set { this.models = value; }
        }
    }

    /// <summary>
    /// 车型类
    /// </summary>
    public class Model
    {
        /// <summary>
        /// 车型id
        /// </summary>
        private int id;

        /// <summary>
        /// 车型名称
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 车型别名
        /// </summary>
        private string alias = string.Empty;

        /// <summary>
        /// 内标签
        /// </summary>
        private List<string> innerVolumeLabels = new List<string>();

        /// <summary>
        /// 其他版本
        /// </summary>
        private List<string> versions = new List<string>();

        /// <summary>
        /// Gives every model a non-null product from the start; FromXML swaps in the shared parent
        /// instance.
        /// </summary>
        private Produce produce = new Produce();
        public Model() { }

        /// <summary>
        /// The lists and produce keep their field initialisers; only these three values are set.
        /// </summary>
        public Model(int id, string name, string alias)
        {
            this.id = id;
            this.name = name;
            this.alias = alias;
        }

        /// <summary>
        /// 车型ID
        /// </summary>
        public int ID 
        {
            get { return id; }
            // Changing ID, Name or Alias after loading does not rekey ModelManager's dictionaries,
            // which keep the old keys.
            internal set { id = value; }
        }

        /// <summary>
        /// 车型名称
        /// </summary>
        public string Name 
        {
            get { return name; }
            internal set { name = value; }
        }

        /// <summary>
        /// 车型别名
        /// </summary>
        public string Alias 
        {
            get { return alias; }
            internal set { alias = value; }
        }

        /// <summary>
        /// 内标签
        /// </summary>
        public List<string> InnerVolumeLabels
        {
            get { return innerVolumeLabels; }
            // Swapping the list drops labels FromXML added to the previous one.
            internal set { innerVolumeLabels = value; }
        }

        /// <summary>
        /// 车型版本
        /// </summary>
        public List<string> Versions
        {
            get { return versions; }
            internal set { versions = value; }
        }

        public Produce Produce 
		{ 
			get { return produce; }
			// Setting a new product does not add this model to that product's Models or remove it
			// from the old one.
			internal set { produce = value; }
		}
    }
}
