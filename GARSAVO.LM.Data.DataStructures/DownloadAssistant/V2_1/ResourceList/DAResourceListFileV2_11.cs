/*
 * Builds a binary resource list file for one model from the local caches. CreateFile runs a fixed
 * sequence under a lock shared by every instance. Catalog rows are filtered and folded into a
 * directory tree whose nodes record which resource indices pass through them. The tree is
 * flattened breadth-first into directory records, the same filtered rows become resource records,
 * and block addresses are derived from the accumulated name and summary lengths. WriteFile then
 * emits the variable-length lookup blocks first, because their lengths are only known after
 * writing, chains their addresses, and finishes with block info, header and checksum.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using GARSAVO.LM.Models;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.SysEnvironments.LMSys;
using Model = GARSAVO.LM.Models.Model;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    #region 文件格式说明
    /**
     * 文件Header + 目录块 + 资源块 + 目录名称块 + 资源基本信息块 + 层次资源基本信息块
     * + 资源名称块 + 资源文件名称块 + 资源简介块 + 资源ID块/资源名称编码为GB2312编码
     */
    /**
     * 资源下载管理器，列表文件对象相应结构
     */
    #endregion
    /// <summary>
    /// 资源下载管理器，列表文件对象
    /// </summary>
    public class DAResourceListFileV2_11
    {
        #region 资源下载管理器，列表文件对象相应结构

        /// <summary>
        /// Null until InitializeFileHeader runs inside WriteFile, once the end of the last block is
        /// known.
        /// </summary>
        private FileHeader2_1 fileHeader;

        internal FileHeader2_1 FileHeader
        {
            get { return fileHeader; }
            set { fileHeader = value; }
        }

        /// <summary>
        /// Null until InitializeBlockInfo runs; WriteFile fills in the lookup block addresses and
        /// lengths later.
        /// </summary>
        private BlockInfo2_1 blockInfo;

        public BlockInfo2_1 BlockInfo
        {
            get { return blockInfo; }
            set { blockInfo = value; }
        }

        private DirectoryBlock2_1 directoryBlock = new DirectoryBlock2_1();
        /// <summary>
        /// 目录块
        /// </summary>
        internal DirectoryBlock2_1 DirectoryBlock
        {
            get { return directoryBlock; }
            set { directoryBlock = value; }
        }

        private ResourceBlock2_1 resourceBlock = new ResourceBlock2_1();
        /// <summary>
        /// 资源块
        /// </summary>
        internal ResourceBlock2_1 ResourceBlock
        {
            get { return resourceBlock; }
            set { resourceBlock = value; }
        }

        private ResourceAttributeBlockAddress2_1 resourceAttributeBlockAddress = new ResourceAttributeBlockAddress2_1();
        /// <summary>
        /// 资源属性信息块地址
        /// </summary>
        internal ResourceAttributeBlockAddress2_1 ResourceAttributeBlockAddress
        {
            get { return resourceAttributeBlockAddress; }
            set { resourceAttributeBlockAddress = value; }
        }

        /// <summary>
        /// WriteFile writes the school, grade, subject and publisher blocks first, and each block's
        /// Length sets the address of the next one.
        /// </summary>
        private SchoolBlock2_1 schoolBlock = new SchoolBlock2_1();
        /// <summary>
        /// 学科块（学段）
        /// </summary>
        internal SchoolBlock2_1 SchoolBlock
        {
            get { return schoolBlock; }
            set { schoolBlock = value; }
        }

        private GradeBlock2_1 gradeBlock = new GradeBlock2_1();
        /// <summary>
        /// 年级块
        /// </summary>
        internal GradeBlock2_1 GradeBlock
        {
            get { return gradeBlock; }
            set { gradeBlock = value; }
        }

        private SubjectBlock2_1 subjectBlock = new SubjectBlock2_1();
        /// <summary>
        /// 学科块
        /// </summary>
        internal SubjectBlock2_1 SubjectBlock
        {
            get { return subjectBlock; }
            set { subjectBlock = value; }
        }

        private PublisherBlock2_1 publisherBlock = new PublisherBlock2_1();
        /// <summary>
        /// 出版社块
        /// </summary>
        internal PublisherBlock2_1 PublisherBlock
        {
            get { return publisherBlock; }
            set { publisherBlock = value; }
        }

        #endregion

        #region 变量

        /// <summary>
        /// Running byte offset inside the directory name block. After InitializeBlockInfo it is
        /// rounded up to a multiple of 4.
        /// </summary>
        private uint directoryNameRAddress;

        /// <summary>
        /// Running offset inside the resource name block; its final value is that block's length.
        /// The summary offset below works the same way.
        /// </summary>
        private uint resourceNameRAddress;

        private uint resourceInnerNameRAddress;

        private uint resourceContentSummaryRAddress;

        private string m_strMoldelName = String.Empty;

        private GARSAVO.LM.Models.Model currentModel;

        /// <summary>
        /// Catalog rows captured by CreateDirectoryTree and reused by InitializeResourceBlock,
        /// which therefore must run after it.
        /// </summary>
        private DataRowCollection dataRows;

        /// <summary>
        /// Root of the directory tree. Nothing clears it, so a second CreateFile on the same
        /// instance builds on the first tree, and the directory and resource lists keep growing in
        /// the same way.
        /// </summary>
        private DATreeNode rootNode = new DATreeNode();

        private string filePath = String.Empty;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only stores its arguments; nothing is read from the caches until CreateFile.
        /// </summary>
        public DAResourceListFileV2_11(Model model, string filePath)
        {
            currentModel = model;
            this.filePath = filePath;
        }
        #endregion

        #region 资源集合线程锁对象

        /// <summary>
        /// Static, so CreateFile calls are serialized across all instances, not just per file path.
        /// </summary>
        private static object lockObject = new object();

        #endregion

        /// <summary>
        /// 让出线程的时间间隔，当循环次数到200的倍数时让出1ms
        /// </summary>
        private int sleepValue = 200;
        #region 创建列表文件
        /// <summary>
        /// 创建列表文件
        /// </summary>
        public void CreateFile()
        {
            lock (lockObject)
            {
                // Order matters. The tree sets dataRows and the node indices used by the two block
                // steps. InitializeBlockInfo needs their counts and accumulated name lengths, and
                // the attribute address step reads blockInfo.
                CreateDirectoryTree();
                InitializeDirectoryBlock();
                InitializeResourceBlock();
                InitializeBlockInfo();
                InitializeResourceAttributeBlockAddress();
                this.WriteFile();
            }
        }
        #endregion

        #region 创建目录树
        /// <summary>
        /// 创建目录树
        /// </summary>
        public void CreateDirectoryTree()
        {
            // The root stands for the current model; its ResourceCount is set at the end to the
            // number of accepted rows.
            rootNode.Text = currentModel.Alias;
            rootNode.Name = currentModel.ID.ToString();
            //得到资源目录关系，这份关系中资源会有重复
            dataRows = LocalCache.CatalogCache.Rows;
            int resourceID = 0;
            int moduleGrade = 0;
            int count = LocalCache.CatalogCache.Rows.Count;
            for (int i = 0; i < dataRows.Count; i++)
            {
                // Sleeps 1 ms on every 200th row, starting with row 0, to yield the thread during
                // the long loop.
                if (i % sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                string gradeGroup = dataRows[i]["_GRADEGROUP"].ToString();
                // Filtering here must stay identical to InitializeResourceBlock. Both count
                // accepted rows with their own counter, and a node's ResourceStartIndex is valid
                // as an index into the resource block only if both skip the same rows.
                if (!gradeGroup.StartsWith("中学"))
                {
                    string resourceId = dataRows[i]["_RESOURCEID"].ToString();
                    // Looks the resource up by the resource cache's primary key. Catalog rows
                    // whose resource is missing are skipped and do not consume an index.
                    DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(resourceId);
                    if (resourceRow != null)
                    {
                        if (!String.IsNullOrEmpty(CustomConvert.ToString(resourceRow["_GRADEID"])))
                        {
                            DataRow gradeRow = LocalCache.GradeCache.Rows.Find(resourceRow["_GRADEID"]);
                            // Also skipped, moving on to the next catalog row: resources whose own
                            // grade group is 中学, or 小学 when the resource name contains 五四制.
                            if (gradeRow != null && (CustomConvert.ToString(gradeRow["_GRADEGROUP"]).Trim().Equals("中学") || (CustomConvert.ToString(gradeRow["_GRADEGROUP"]).Trim().Equals("小学") && (CustomConvert.ToString(resourceRow["_NAME"]).Contains("五四制")))))
                            {
                                continue;
                            }
                        }
                        // Every row descends from the root. parentNode moves down one level for
                        // each directory column that resolves.
                        DATreeNode parentNode = rootNode;
                        moduleGrade = 0;
                        // ModuleGrade is 1 only when the catalog grade group equals 小学 exactly,
                        // otherwise 0. It is stored only on nodes that this row creates.
                        if (gradeGroup.Equals("小学"))
                        {
                            moduleGrade = 1;
                        }
                        // Columns 0 to 13 of the catalog row hold directory IDs, read by position.
                        // Column 0 is looked up in the module name cache and the rest in the
                        // directory name cache. Columns below 10 are type 1 levels and 10 to 13
                        // are type 2.
                        for (int j = 0; j < 14; j++)
                        {
                            string directoryNameID = String.Empty;
                            directoryNameID = CustomConvert.ToString(dataRows[i][j]);
                            // A parent with no child type yet takes one from the level of the
                            // child being placed under it: j below 10 gives 1, otherwise 2.
                            if (parentNode.SubNodeType == 0)
                            {
                                if (j < 10)
                                {
                                    parentNode.SubNodeType = 1;
                                }
                                else
                                {
                                    parentNode.SubNodeType = 2;
                                }
                            }
                            // Empty or -1 means there is no directory at this level. The level is
                            // skipped and the next column attaches to the same parent. Column 10
                            // first falls back to _DIRECTORY6.
                            if (String.IsNullOrEmpty(directoryNameID) || directoryNameID.Equals("-1"))
                            {
                                if (j == 10)
                                {
                                    directoryNameID = CustomConvert.ToString(dataRows[i]["_DIRECTORY6"]);
                                }
                                if (String.IsNullOrEmpty(directoryNameID) || directoryNameID.Equals("-1"))
                                {
                                    continue;
                                }
                            }
                            DataRow directoryNameRow = null;
                            string directoryName = String.Empty;
                            if (j < 10)
                            {
                                if (j == 0)
                                {
                                    directoryNameRow = LocalCache.ModuleNameCache.Rows.Find(directoryNameID);
                                }
                                else
                                {
                                    directoryNameRow = LocalCache.DirectoryNameCache.Rows.Find(directoryNameID);
                                }
                                if (directoryNameRow == null)
                                {
                                    // An ID with no name row ends the descent for this row, but
                                    // the resource still gets its index below.
                                    break;
                                }
                                directoryName = CustomConvert.ToString(directoryNameRow["_NAME"]);
                                if (j == 1)
                                {
                                    // At level 1 the catalog alias, when present, replaces the
                                    // directory name.
                                    string tempAlias = dataRows[i]["_ALIAS"].ToString();
                                    directoryName = String.IsNullOrEmpty(tempAlias) ? directoryName : tempAlias;
                                }
                            }
                            else
                            {
                                directoryNameRow = LocalCache.DirectoryNameCache.Rows.Find(directoryNameID);
                                if (directoryNameRow == null)
                                {
                                    break;
                                }
                                directoryName = CustomConvert.ToString(directoryNameRow["_NAME"]);
                            }
                            // Only the text before the first '$' is kept; a name without '$'
                            // passes through trimmed.
                            directoryName = directoryName.Split('$')[0].Trim();
                            directoryNameID = directoryNameID.Trim();
                            // Nodes are keyed by directory ID among the direct children only, so
                            // the same ID under different parents yields separate nodes.
                            TreeNode[] treeNodes = parentNode.Nodes.Find(directoryNameID, false);
                            if (treeNodes.Length == 0)
                            {
                                DATreeNode node = new DATreeNode();
                                if (j < 10)
                                {
                                    node.SubNodeType = 1;
                                }
                                else
                                {
                                    node.SubNodeType = 2;
                                }
                                node.Name = directoryNameID;
                                node.DirectoryNameId = CustomConvert.ToInt(directoryNameID);
                                node.ModuleGrade = moduleGrade;
                                node.Text = directoryName;
                                // A new node records the index of the first resource that reached
                                // it and starts its count at 1.
                                node.ResourceStartIndex = resourceID;
                                node.ResourceCount = node.ResourceCount + 1;
                                // The position the node takes among its siblings, read before Add,
                                // so the first child gets 0.
                                node.ParentIndex = parentNode.Nodes.Count;
                                parentNode.Nodes.Add(node);
                                parentNode = node;
                            }
                            else if (treeNodes.Length == 1)
                            {
                                parentNode = treeNodes[0] as DATreeNode;
                                if (j < 10)
                                {
                                    parentNode.SubNodeType = 1;
                                }
                                else
                                {
                                    parentNode.SubNodeType = 2;
                                }
                                // Each further row that passes through an existing node adds one
                                // to its count.
                                parentNode.ResourceCount = parentNode.ResourceCount + 1;
                            }
                        }
                        // Counts once per accepted row, including rows whose descent stopped
                        // early, which keeps step with the resource list.
                        resourceID++;
                    }
                }
            }
            // Equals the number of Resource2_1 records that InitializeResourceBlock will create.
            rootNode.ResourceCount = resourceID;
        }
        #endregion

        #region 初始化目录块
        /// <summary>
        /// 初始化目录块
        /// </summary>
        private void InitializeDirectoryBlock()
        {
            //处理树节点将要写入到文件中的目录集合及对应属性
            DataProcessing.HandlerTreeNode(rootNode);
            //利用迭代来初始化目录块
            List<DATreeNode> nodes = new List<DATreeNode>();
            // Breadth-first flattening. The list grows as children are appended, so the loop
            // visits the tree level by level, and each node's list position equals its record
            // position in the directory block.
            nodes.Add(rootNode);
            DATreeNode node = null;
            int moduleGrade = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (i % sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                node = nodes[i];
                moduleGrade = node.ModuleGrade;
                if (node.Nodes.Count == 0)
                {
                    // For a leaf, the three positions that a parent fills with child type, child
                    // offset and child count are 0. The resource offset is ResourceStartIndex ×
                    // Resource2_1.StructSize.
                    Directory2_1 directory = new Directory2_1(node.Text, directoryNameRAddress, (uint)(node.ParentIndex),
                        0, 0, 0, (uint)(node.ResourceStartIndex * Resource2_1.StructSize), (uint)(node.ResourceCount), (uint)(node.DirectoryNameId), moduleGrade, (uint)(node.Level));
                    directoryBlock.Directorys.Add(directory);
                    // Each record's name offset is the running total of the names before it.
                    directoryNameRAddress = directoryNameRAddress + directory.NameLength;
                }
                else
                {
                    // This node's children will be appended starting at index nodes.Count, so that
                    // index times the record size is their offset. Example: the root at 0 with 3
                    // children sees nodes.Count 1, so its children sit at records 1 to 3. If
                    // record 1 then has 2 children, nodes.Count is 4 and they go at 4 and 5.
                    Directory2_1 directory = new Directory2_1(node.Text, directoryNameRAddress, (uint)(node.ParentIndex),
                        (uint)node.SubNodeType, (uint)(nodes.Count * Directory2_1.StructSize), (uint)(node.Nodes.Count), (uint)(node.ResourceStartIndex * Resource2_1.StructSize), (uint)(node.ResourceCount), (uint)(node.DirectoryNameId), moduleGrade, (uint)(node.Level));
                    directoryBlock.Directorys.Add(directory);
                    directoryNameRAddress = directoryNameRAddress + directory.NameLength;
                }
                // Appending only after the record is built is what keeps the child offset above
                // correct.
                for (int j = 0; j < node.Nodes.Count; j++)
                {
                    nodes.Add(node.Nodes[j] as DATreeNode);
                }
            }
        }
        #endregion

        #region 初始化资源块

        /// <summary>
        /// 初始化资源块
        /// </summary>
        private void InitializeResourceBlock()
        {
            // Starts at 0 and advances once per accepted row, matching the counter in
            // CreateDirectoryTree.
            int resourceID = 0;
            for (int i = 0; i < dataRows.Count; i++)
            {
                if (i % sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                string gradeGroup = dataRows[i]["_GRADEGROUP"].ToString();
                // Same filters as CreateDirectoryTree, in the same order; keep the two in step.
                if (!gradeGroup.StartsWith("中学"))
                {
                    DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(dataRows[i]["_RESOURCEID"]);
                    if (resourceRow != null)
                    {
                        if (!String.IsNullOrEmpty(CustomConvert.ToString(resourceRow["_GRADEID"])))
                        {
                            
                            DataRow gradeRow = LocalCache.GradeCache.Rows.Find(resourceRow["_GRADEID"]);
                            if (gradeRow != null && (CustomConvert.ToString(gradeRow["_GRADEGROUP"]).Trim().Equals("中学") || (CustomConvert.ToString(gradeRow["_GRADEGROUP"]).Trim().Equals("小学") && (CustomConvert.ToString(resourceRow["_NAME"]).Contains("五四制")))))
                            {
                                continue;
                            }
                        }
                        string resourceIDValue = resourceRow["_ID"].ToString();

                        #region 处理年级、出版社、目录、格式字段
                        uint gradeIDS = DataProcessing.HandlerGradeIDS(resourceRow);
                        uint publishID = DataProcessing.HandlerPublishID(resourceRow["_PUBLISHERID"].ToString());
                        // Numeric resource ID, used both as the record ID and in the catalog
                        // filter below.
                        uint resourceIDValueLast = CustomConvert.ToUInt(resourceIDValue);
                        DateTime updateTime = CustomConvert.ToDateTime(resourceRow["_UPDATETIME"].ToString());
                        TimeSpan currentTimeSpan = new System.TimeSpan(System.DateTime.Now.Ticks);
                        TimeSpan updateTimeSpan = new System.TimeSpan(updateTime.Ticks);
                        // Whole days between now and the update time, made absolute so a future
                        // date counts the same way. An update 10 days ago gives 10 and sets the
                        // recent flag; 45 days does not.
                        int timeSpanValue = currentTimeSpan.Subtract(updateTimeSpan).Days;
                        timeSpanValue = Math.Abs(timeSpanValue);
                        uint modulesID = 0;
                        uint catalogID = 0;
                        uint upgrade = 0;
                        string format = String.Empty;
                        // Only the first catalog row for the resource supplies module, catalog and
                        // format. With no matching row they stay 0 and empty.
                        DataRow[] values = LocalCache.CatalogCache.Select(string.Format("_RESOURCEID={0}", resourceIDValueLast));
                        if (values != null && values.Length > 0)
                        {
                            modulesID = CustomConvert.ToUInt(values[0]["_MODULESID"]);
                            catalogID = CustomConvert.ToUInt(values[0]["_CATALOGID"]);
                            format = DataProcessing.GetDistinctFormat(values[0]["_FORMAT"].ToString());
                        }
                        //timeSpanValue在指定的30天之内设置为最近更新
                        if (timeSpanValue <= 30)
                        {
                            upgrade = 1;
                        }
                        string introContent = DataProcessing.HandleIntroContent(resourceRow["_INTRO"].ToString());
                        uint haveIntroContent = (uint)DataProcessing.HaveIntroContent(introContent);
                        #endregion

                        // resourceID++ passes the current index and then advances it, so records
                        // are numbered 0, 1, 2 in list order.
                        Resource2_1 resource = new Resource2_1(resourceIDValueLast,
                            CustomConvert.ToString(resourceRow["_NAME"]),
                            resourceNameRAddress,
                            CustomConvert.ToUInt(resourceRow["_FILESIZE"]),
                            CustomConvert.ToUInt(resourceRow["_SCHOOLID"]),
                            gradeIDS,
                            CustomConvert.ToUInt(resourceRow["_SUBJECTID"]),
                            publishID,
                            introContent,
                            resourceContentSummaryRAddress,
                            CustomConvert.ToUInt(resourceRow["_TEACHERID"]),
                            modulesID,
                            catalogID,
                            upgrade,
                            DataProcessing.GetFormatCode(format), haveIntroContent, (uint)(resourceID++));

                        resourceBlock.Resources.Add(resource);
                        // Offsets into the name and summary blocks accumulate, so each record
                        // points just past the previous record's text. The final totals are the
                        // block lengths.
                        resourceNameRAddress = resourceNameRAddress + resource.NameLength;
                        resourceContentSummaryRAddress = resourceContentSummaryRAddress + resource.ContentSummaryLength;
                    }
                }
            }
        }
        #endregion

        #region 初始化文件头

        private void InitializeFileHeader()
        {
            // File size is the end of the publisher block, the last block written, so this can run
            // only after that block's length is known.
            fileHeader = new FileHeader2_1(blockInfo.PublisherBlockAddress + blockInfo.PublisherBlockLength, "dlt", 2, DateTimeHelper.GetStringDataTime(1), 0, 0,
                     CustomConvert.ToUInt(LMSysEnvironment.CurrentModelID), LMSysEnvironment.CurrentModelName, "GARSAVO");
        }

        #endregion

        #region 初始化块信息对象
        /// <summary>
        /// 初始化块信息对象
        /// </summary>
        private void InitializeBlockInfo()
        {
            blockInfo = new BlockInfo2_1();
            blockInfo.StructID = "bloc";
            // The directory block starts right after the header and this block info record.
            blockInfo.DirectoryBlockAddress = FileHeader2_1.StructSize + BlockInfo2_1.StructSize;
            blockInfo.DirectoryNumber = (uint)(directoryBlock.Directorys.Count);
            blockInfo.DirectoryNameBlockAddress = blockInfo.DirectoryBlockAddress + (uint)(directoryBlock.Directorys.Count * Directory2_1.StructSize);
            // The unpadded name length is recorded first. The running offset is then rounded up to
            // a multiple of 4 so the resource block starts aligned: 1030 becomes 1032, and 1032
            // stays.
            blockInfo.DirectoryNameBlockLength = directoryNameRAddress;
            if (directoryNameRAddress % 4 != 0)
            {
                directoryNameRAddress = directoryNameRAddress + (4 - directoryNameRAddress % 4);
            }
            blockInfo.ResourceBlockAddress = blockInfo.DirectoryNameBlockAddress + directoryNameRAddress;
            blockInfo.ResourceNumber = (uint)(resourceBlock.Resources.Count);
            // The resource attribute block follows the fixed-size resource records.
            blockInfo.ResourceAttributeBlockAddress = blockInfo.ResourceBlockAddress + blockInfo.ResourceNumber * Resource2_1.StructSize;
            // The lookup blocks begin after the attribute record plus the name and summary text;
            // this address is not padded.
            blockInfo.SchoolBlockAddress = blockInfo.ResourceAttributeBlockAddress + ResourceAttributeBlockAddress2_1.StructSize + resourceNameRAddress + resourceInnerNameRAddress + resourceContentSummaryRAddress;
        }
        #endregion

        #region 初始化资源属性块地址对象

        private void InitializeResourceAttributeBlockAddress()
        {
            resourceAttributeBlockAddress.StructID = "raba";
            // Must run after InitializeBlockInfo, because it builds on the attribute block
            // address. Names follow the attribute record, and summaries follow the names.
            resourceAttributeBlockAddress.NameBlockAddress = blockInfo.ResourceAttributeBlockAddress + ResourceAttributeBlockAddress2_1.StructSize;
            resourceAttributeBlockAddress.NameBlockLength = resourceNameRAddress;
            resourceAttributeBlockAddress.ContentSummaryBlockAddress = resourceAttributeBlockAddress.NameBlockAddress + resourceAttributeBlockAddress.NameBlockLength;
            resourceAttributeBlockAddress.ContentSummaryBlockLength = resourceContentSummaryRAddress;
        }

        #endregion

        #region 保存文档
        /// <summary>
        /// 保存文档
        /// </summary>
        private void WriteFile()
        {
            // FileMode.Create replaces any existing file. ReadWrite is needed because the checksum
            // is computed by reading the header back.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                // The GB2312 writer encoding makes the written character arrays match the GB2312
                // byte counts used to compute every offset.
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, Encoding.GetEncoding("GB2312")))
                {
                    // The lookup blocks come first because their lengths are only known after
                    // writing. Each address is the previous block's address plus its length.
                    schoolBlock.WriteFile(binaryWriter, blockInfo.SchoolBlockAddress);
                    blockInfo.SchoolBlockLength = schoolBlock.Length;

                    blockInfo.GradeBlockAddress = blockInfo.SchoolBlockAddress + blockInfo.SchoolBlockLength;
                    gradeBlock.WriteFile(binaryWriter, blockInfo.GradeBlockAddress);
                    blockInfo.GradeBlockLength = gradeBlock.Length;

                    blockInfo.SubjectBlockAddress = blockInfo.GradeBlockAddress + blockInfo.GradeBlockLength;
                    subjectBlock.WriteFile(binaryWriter, blockInfo.SubjectBlockAddress);
                    blockInfo.SubjectBlockLength = subjectBlock.Length;

                    blockInfo.PublisherBlockAddress = blockInfo.SubjectBlockAddress + blockInfo.SubjectBlockLength;
                    publisherBlock.WriteFile(binaryWriter, blockInfo.PublisherBlockAddress);
                    blockInfo.PublisherBlockLength = publisherBlock.Length;

                    // Needs PublisherBlockLength, which is set just above. The remaining writes
                    // seek to precomputed addresses. Their order matters only in that blockInfo is
                    // written after all lengths are filled in, and the header before its checksum.
                    InitializeFileHeader();

                    //写资源属性块地址
                    resourceAttributeBlockAddress.WriteFile(binaryWriter, blockInfo.ResourceAttributeBlockAddress);

                    //写资源块
                    resourceBlock.WriteFile(binaryWriter, blockInfo.ResourceBlockAddress, resourceAttributeBlockAddress.NameBlockAddress, resourceAttributeBlockAddress.ContentSummaryBlockAddress);

                    //写目录块
                    directoryBlock.WriteFile(binaryWriter, FileHeader2_1.StructSize + BlockInfo2_1.StructSize, blockInfo.DirectoryNameBlockAddress);

                    //写块信息
                    blockInfo.WriteFile(binaryWriter, FileHeader2_1.StructSize);

                    //写文件头信息
                    fileHeader.WriteFile(binaryWriter, 0);
                    // A reader on the same stream reads the just-written header back for
                    // WriteCheckSum.
                    using (BinaryReader binaryReader = new BinaryReader(fileStream, Encoding.GetEncoding("GB2312")))
                    {
                        fileHeader.WriteCheckSum(binaryReader, binaryWriter, 0);
                    }
                    binaryWriter.Close();
                }
                fileStream.Close();
            }
        }
        #endregion
    }
}
