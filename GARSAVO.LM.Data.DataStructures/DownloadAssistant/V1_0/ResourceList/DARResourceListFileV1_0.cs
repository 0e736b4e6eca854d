/*
 * Builds a binary resource-list file for one model from the local catalog and resource caches.
 * CreateFile runs fixed steps: CreateDirectoryTree turns each catalog row into a path of
 * DATreeNode levels, and InitializeDirectoryBlock flattens that tree breadth-first into directory
 * records. InitializeResourceBlock creates one record and one index entry per resource,
 * InitializeBlockInfo computes each block's absolute address, and WriteFile emits the blocks. The
 * steps pass running offsets and the cached row set to each other through fields that nothing
 * resets, so each step relies on the earlier ones having run once on this instance.
 */
#region Using Directives
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using GARSAVO.LM.Models;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Utilities.Helpers;
#endregion

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    /// <summary>
    /// 资源列表文件结构
    /// </summary>
    public class DARResourceListFileV1_0
    {
        /// <summary>
        /// Created only inside WriteFile, after the publisher block lengths are known; it is null
        /// before that.
        /// </summary>
        private DARFileHeaderV1_0 daFileHeaderV1_0 = null;                      // 文件头结构体

        /// <summary>
        /// Created by InitializeBlockInfo. WriteFile and InitializeFileHeader dereference it, so
        /// that step must come first.
        /// </summary>
        private DARBlockInfoV1_0 daBlockInfoV1_0 = null;                        // 块信息结构体

        private DARDirectoryBlockV1_0 daDirectoryBlockV1_0 = new DARDirectoryBlockV1_0();         // 目录块结构体

        private DARResourceBlockV1_0 daResourceBlockV1_0 = new DARResourceBlockV1_0();            // 资源块结构体

        private DARPublisherBlockV1_0 daPublisherBlockV1_0 = new DARPublisherBlockV1_0();         // 出版者块结构体

        private string m_strMoldelName = string.Empty;																	// 模型名称

        /// <summary>
        /// Running byte offset into the directory-name block. Each directory record takes the
        /// current value as its name offset and then advances it by its NameLength.
        /// InitializeBlockInfo pads it to a multiple of 4.
        /// </summary>
        private uint directoryNameRAddress = 0;   // 目录相对地址

        /// <summary>
        /// Running byte offset into the resource records. After InitializeResourceBlock it equals
        /// their total length, which places the publisher block.
        /// </summary>
        private uint resourceRAddress = 0;    // 资源相对地址

        /// <summary>
        /// Absolute start of the resource records, just past the index entries. Set by
        /// InitializeBlockInfo and passed to the resource block writer.
        /// </summary>
        private uint m_nResourcesAbsoluteAddr = 0;    // 资源绝对地址

        /// <summary>
        /// Supplies the root node's text (Name) and key (ID), the header's model name, and the
        /// Alias checked for subject remapping.
        /// </summary>
        private Model currentModel = null;

        /// <summary>
        /// Assigned in CreateDirectoryTree. InitializeResourceBlock iterates the same rows, so it
        /// fails if the tree step has not run.
        /// </summary>
        private DataRowCollection dataRows = null;

        /// <summary>
        /// 资源块结构体
        /// </summary>
        public DARResourceBlockV1_0 DAResourceBlockV1_0
        {
            // Stays empty until InitializeResourceBlock fills it during CreateFile.
            get { return daResourceBlockV1_0; }
        }        

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="model"></param>
        /// <param name="filePath"></param>
        public DARResourceListFileV1_0(Model model, string filePath)
        {
            // Only stores the arguments; no cache is read and no file is touched until CreateFile.
            currentModel = model;
            this.filePath = filePath;
        }

        /// <summary>
        /// 文件根结点
        /// </summary>
        private DATreeNode rootNode = new DATreeNode();

        /// <summary>
        /// 生成文件
        /// </summary>
        public void CreateFile()
        {
            // The order matters: the directory block needs the tree, the block info needs both
            // blocks' sizes, and WriteFile needs the block info addresses.
            CreateDirectoryTree();

            InitializeDirectoryBlock();

            InitializeResourceBlock();

            InitializeBlockInfo();

            WriteFile();
        }

        /// <summary>
        /// 生成文件树
        /// </summary>
        public void CreateDirectoryTree()
        {
            rootNode.Text = currentModel.Name;
            rootNode.Name = currentModel.ID.ToString();
            // Kept in the dataRows field so InitializeResourceBlock walks the same rows in the
            // same order and numbers resources the same way as the tree.
            this.dataRows = LocalCache.CatalogCache.Rows; 

            int resourceIndex = 0;
            for (int rowIndex = 0; rowIndex < dataRows.Count; rowIndex++)
            {
                #region 等待
                // With sleepValue 200 the thread sleeps 1 ms at rows 0, 200, 400 and so on.
                if (rowIndex % sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                } 
                #endregion

                string resourceID = dataRows[rowIndex]["_RESOURCEID"].ToString();
                // Rows.Find searches by the cache's primary key. Catalog rows without a matching
                // resource are skipped and do not advance resourceIndex.
                DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(resourceID);
                if (resourceRow != null)
                {
                    #region
                    DATreeNode currentNode = rootNode;
                    // Columns 0–13 of the catalog row are read by position as the directory IDs of
                    // successive levels, each nesting under the one before.
                    for (int fieldIndex = 0; fieldIndex < 14; fieldIndex++)
                    {
                        string directID = string.Empty;

                        directID = CustomConvert.ToString(dataRows[rowIndex][fieldIndex]);
                        // A "100" in column 0 sets isAdvUtil. That column then adds no level, and
                        // the column-1 name gets the subject name prefixed further down.
                        bool isAdvUtil = CustomConvert.ToString(dataRows[rowIndex][0]) == "100";
                        if (isAdvUtil && fieldIndex == 0)
                        {
                            // 课外工具：跳过学科字段
                        }
                        else
                        {
                            // An empty or "-1" ID adds no level, and the next column is tried.
                            // Only column 10 first falls back to the _DIRECTORY6 column.
                            if (string.IsNullOrEmpty(directID) || directID.Equals("-1"))
                            {
                                if (fieldIndex == 10)
                                {
                                    directID = CustomConvert.ToString(dataRows[rowIndex]["_DIRECTORY6"]);
                                }
                                if (string.IsNullOrEmpty(directID) || directID.Equals("-1"))
                                {
                                    continue;
                                }
                            }

                            #region
                            DataRow nameRow = null;
                            string directName = string.Empty;
                            // Columns 0–5 and 7–9 take names from the caches here. Column 6 is
                            // skipped below, and columns 10–13 go to the else branch.
                            if (fieldIndex < 10 && fieldIndex != 6)
                            {
                                #region
                                if (fieldIndex == 0)
                                {
                                    nameRow = LocalCache.ModuleNameCache.Rows.Find(directID);
                                }
                                else
                                {
                                    nameRow = LocalCache.DirectoryNameCache.Rows.Find(directID);
                                }
                                if (nameRow == null)
                                {
                                    // A missing name ends the descent for this row and deeper
                                    // columns are ignored. The resource is still counted by
                                    // resourceIndex below.
                                    break;
                                }
                                directName = CustomConvert.ToString(nameRow["_NAME"]);
                                if (fieldIndex == 1)
                                {
                                    // A non-empty _ALIAS replaces the cached name for column 1.
                                    string aliasName = dataRows[rowIndex]["_ALIAS"].ToString();
                                    directName = string.IsNullOrEmpty(aliasName) ? directName : aliasName;
                                } 
                                #endregion
                                // Stores 1 on the parent for children named from columns below 10;
                                // the else branch stores 2 for columns 10–13.
                                currentNode.SubNodeType = 1;
                            }
                            else
                            {
                                #region
                                if (fieldIndex == 6)
                                {
                                    // Column 6 never becomes a tree level, even when it holds a
                                    // usable ID.
                                    continue;
                                }
                                else
                                {
                                    if (fieldIndex >= 10)
                                    {
                                        nameRow = LocalCache.DirectoryNameCache.Rows.Find(directID);
                                        if (nameRow == null)
                                        {
                                            break;
                                        }
                                        directName = CustomConvert.ToString(nameRow["_NAME"]);
                                        currentNode.SubNodeType = 2;
                                    }
                                }
                                #endregion
                            }
                            // Keeps only the trimmed text before the first '$', so "Algebra $ x"
                            // becomes "Algebra". A name without '$' is only trimmed.
                            directName = directName.Split('$')[0].Trim();
                            if (isAdvUtil && fieldIndex == 1)
                            {
                                // 课外工具 学科不为空，加上所在学科名称
                                string subjectID = CustomConvert.ToString(dataRows[rowIndex]["_SUBJECTID"]);
                                DataRow nameRow2 = LocalCache.SubjectCache.Rows.Find(subjectID);
                                string subjectName = nameRow2 == null ? string.Empty : CustomConvert.ToString(nameRow2["_NAME"]);

                                // If the subject row is missing, the prefix is empty and the name
                                // stays unchanged.
                                directName = subjectName + directName;
                            }

                            directID = directID.Trim();
                            // Children are matched by their Name key among the current node's
                            // direct children only. Equal IDs under different parents therefore
                            // stay separate nodes.
                            TreeNode[] tns = currentNode.Nodes.Find(directID, false);
                            if (tns.Length == 0)
                            {
                                DATreeNode node = new DATreeNode();

                                node.Name = directID;
                                node.Text = directName;
                                // A new node's resources start at the current running index. Later
                                // rows that reach it only raise ResourceCount, so its range is
                                // this start plus the count.
                                node.ResourceStartIndex = resourceIndex;
                                node.ResourceCount += 1;
                                // This is the 1-based position among siblings: the first child
                                // added gets 1 and the third gets 3.
                                node.ParentIndex = currentNode.Nodes.Count + 1;
                                if (node.ResourceCount > 7999)
                                {
                                    break;
                                }

                                currentNode.Nodes.Add(node);
                                currentNode = node;
                            }
                            else if (tns.Length == 1)
                            {
                                DATreeNode node = tns[0] as DATreeNode;

                                // Caps a node at 8000 counted resources. At 7999 the row descends
                                // and raises the count to 8000; the next row finds 8000 > 7999 and
                                // stops at the parent.
                                if (node.ResourceCount > 7999)
                                {
                                    break;
                                }

                                currentNode = node;
                                currentNode.ResourceCount += 1;
                            } 
                            #endregion
                        }
                    }
                    #endregion
                    // Advances once per catalog row with a matching resource, whether or not the
                    // descent reached a leaf.
                    resourceIndex++;
                }
            }

            // The root count equals the number of matched catalog rows, which is also how many
            // records InitializeResourceBlock creates.
            rootNode.ResourceCount = resourceIndex;
        }

        /// <summary>
        /// 创建目录块结构体
        /// </summary>
        private void InitializeDirectoryBlock()
        {
            List<DATreeNode> nodes = new List<DATreeNode>();
            nodes.Add(rootNode);

            DATreeNode currentNode = null;
            int currentIndex = 0;
            // Breadth-first walk: a node's children are appended to the list when the node is
            // visited, so siblings sit together. The loop ends once every appended node has been
            // visited.
            while (currentIndex != nodes.Count)
            {
                #region 等待
                if (currentIndex % sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                #endregion

                currentNode = nodes[currentIndex];

                // Leaves get a zero child offset, a zero child length and child type 0.
                if (currentNode.Nodes.Count == 0)
                {
                    // Resource offset and length are in bytes. With index entry size S, a node
                    // starting at resource 5 with 3 resources gets 5·S and 3·S.
                    DARDirectoryV1_0 darDirectoryV1_0 = new DARDirectoryV1_0(
                        currentNode.Text,
                        this.directoryNameRAddress,
                        0,
                        0,
                        Convert.ToUInt32(currentNode.ResourceStartIndex * DARResourceIndexV1_0.StructSize),
                        Convert.ToUInt32(currentNode.ResourceCount * DARResourceIndexV1_0.StructSize),
                        2,  // 目录类型 2-资源 
                        0,
                        Convert.ToUInt32(currentNode.ParentIndex));

                    daDirectoryBlockV1_0.DADirectoryV1_0s.Add(darDirectoryV1_0);
                    // Names are laid out in visit order, each at the offset held before this
                    // increment.
                    directoryNameRAddress += darDirectoryV1_0.NameLength;
                }
                else
                {
                    // nodes.Count is read before the children are appended, so it is the list
                    // position the first child will take. For example, a root with 3 children sees
                    // nodes.Count 1, and the children take positions 1–3. If position 1 then has 2
                    // children, nodes.Count is 4 and they take positions 4–5.
                    DARDirectoryV1_0 darDirectoryV1_0 = new DARDirectoryV1_0(
                        currentNode.Text,
                        this.directoryNameRAddress,                         
                        Convert.ToUInt32( nodes.Count * DARDirectoryV1_0.StructSize),
                        Convert.ToUInt32(currentNode.Nodes.Count * DARDirectoryV1_0.StructSize),
                        Convert.ToUInt32(currentNode.ResourceStartIndex * DARResourceIndexV1_0.StructSize),
                        Convert.ToUInt32(currentNode.ResourceCount * DARResourceIndexV1_0.StructSize),
                        2, // 目录类型 2-资源 
                        1, // 子目录类型 1-有子目录
                        Convert.ToUInt32(currentNode.ParentIndex));

                    daDirectoryBlockV1_0.DADirectoryV1_0s.Add(darDirectoryV1_0);
                    directoryNameRAddress += darDirectoryV1_0.NameLength;

                    // Appending in order keeps the children at the positions implied by the offset
                    // computed above.
                    for (int i = 0; i < currentNode.Nodes.Count; i++)
                    {
                        nodes.Add(currentNode.Nodes[i] as DATreeNode);
                    }
                }
                currentIndex++;
            }
        }

        /// <summary>
        /// 创建资源块结构体
        /// </summary>
        private void InitializeResourceBlock()
        {
            int resourceIndex = 0;
            // Walks the rows saved by CreateDirectoryTree with the same ResourceCache match, so
            // record order follows the running index the tree used.
            for (int rowIndex = 0; rowIndex < dataRows.Count; rowIndex++)
            {
                #region 等待
                if (rowIndex % sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                } 
                #endregion

                DataRow row = LocalCache.ResourceCache.Rows.Find(dataRows[rowIndex]["_RESOURCEID"]);
                if (row != null)
                {
                    // Incremented before use, so resource numbers start at 1 while the tree's
                    // start index starts at 0. The resource at tree index 0 therefore carries 1.
                    resourceIndex++;
                    uint subjectID = CustomConvert.ToUInt(row["_SUBJECTID"]);
                    // 特殊处理物理、化学在本地
                    if (currentModel.Alias == "H3")
                    {
                        #region
                        // Only for model alias "H3": subject IDs 10 and 11 are swapped and 12
                        // becomes 2. Other IDs pass through unchanged.
                        switch (subjectID)
                        {
                            case 10:
                                {
                                    subjectID = 11;
                                    break;
                                }
                            case 11:
                                {
                                    subjectID = 10;
                                    break;
                                }
                            case 12:
                                {
                                    subjectID = 2;
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                        #endregion
                    }

                    uint gradeID = CustomConvert.ToUInt(row["_GRADEID"].ToString());
                    uint publisherID = CustomConvert.ToUInt(row["_PUBLISHERID"].ToString());
                    uint teacherID = CustomConvert.ToUInt(row["_TEACHERID"]);

                    DARResourceV1_0 darResourceV1_0 = new DARResourceV1_0(
                        CustomConvert.ToString(row["_NAME"]),
                        publisherID.ToString(),
                        teacherID.ToString(),
                        CustomConvert.ToString(row["_ADDTIME"]),
                        CustomConvert.ToString(row["_ISBN"]),
                        "",
                        CustomConvert.ToString(row["_ID"]),
                        CustomConvert.ToString(row["_EDITION"]),
                        Convert.ToUInt32(resourceIndex));

                    // Each index entry holds the record's offset from the first record and the
                    // record's size. The index list stays the same length as the record list.
                    DARResourceIndexV1_0 iDARResourceIndexV1_0 = new DARResourceIndexV1_0(
                        gradeID,
                        publisherID,
                        subjectID,
                        CustomConvert.ToUInt(row["_FILESIZE"]),
                        0,
                        0,
                        resourceRAddress,
                        darResourceV1_0.StructSize);

                    daResourceBlockV1_0.DAResourceV1_0s.Add(darResourceV1_0);
                    daResourceBlockV1_0.DAResourceIndexV1_0s.Add(iDARResourceIndexV1_0);
                    // Offsets accumulate record sizes. Records of 200 and 180 bytes sit at 0 and
                    // 200, leaving the offset at 380.
                    resourceRAddress += darResourceV1_0.StructSize;
                }
            }
        }

        /// <summary>
        /// 创建文件头结构体
        /// </summary>
        private void InitializeFileHeader()
        {
            // The file size is the end of the publisher ID block, the last block. Its lengths are
            // set in WriteFile only after the publisher block is written, so this must run after
            // that.
            daFileHeaderV1_0 = new DARFileHeaderV1_0(
                "head",
                daBlockInfoV1_0.PublisherNameBlockAddress +daBlockInfoV1_0.PublisherNameBlockLength +daBlockInfoV1_0.PublisherIDBlockLength,
                "dlt",
                17825792,
                0,
                0,
                "",
                currentModel.Name,
                DateTimeHelper.GetStringDataTime(1),
                "garsavo");
        }

        /// <summary>
        /// 创建块信息结构体
        /// </summary>
        private void InitializeBlockInfo()
        {
            daBlockInfoV1_0 = new DARBlockInfoV1_0();

            daBlockInfoV1_0.BlockID = "bloc";

            // The layout in order is: file header, block info, directory records, directory names,
            // resource index entries, resource records, publisher names, publisher IDs.
            daBlockInfoV1_0.DirectoryBlockAddress = (DARFileHeaderV1_0.StructSize + DARBlockInfoV1_0.StructSize);
            daBlockInfoV1_0.RootSubDirectoryLength = Convert.ToUInt32(rootNode.Nodes.Count * DARDirectoryV1_0.StructSize);
            daBlockInfoV1_0.DirectoryNameBlockAddress = daBlockInfoV1_0.DirectoryBlockAddress + Convert.ToUInt32(daDirectoryBlockV1_0.DADirectoryV1_0s.Count * DARDirectoryV1_0.StructSize);
            // The directory index address is set to the same value as the directory-name address.
            daBlockInfoV1_0.DirectoryIndexAddress = daBlockInfoV1_0.DirectoryNameBlockAddress;

            // Pads the name block to a 4-byte boundary so the resource index starts aligned; 30
            // bytes of names become 32.
            if (directoryNameRAddress % 4 != 0)
            {
                directoryNameRAddress += (4 - (directoryNameRAddress % 4));
            }

            daBlockInfoV1_0.ResourceBlockAddress = daBlockInfoV1_0.DirectoryNameBlockAddress + directoryNameRAddress;
            daBlockInfoV1_0.ResourceNumber = Convert.ToUInt32(daResourceBlockV1_0.DAResourceV1_0s.Count);

            // Resource records start after one index entry per resource.
            m_nResourcesAbsoluteAddr = daBlockInfoV1_0.ResourceBlockAddress + Convert.ToUInt32(daResourceBlockV1_0.DAResourceIndexV1_0s.Count * DARResourceIndexV1_0.StructSize);
            // Publisher names follow the records, whose total length is resourceRAddress.
            daBlockInfoV1_0.PublisherNameBlockAddress = m_nResourcesAbsoluteAddr + resourceRAddress;
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// 写文件
        /// </summary>
        private void WriteFile()
        {
            // FileMode.Create replaces any existing file at filePath.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, Encoding.GetEncoding("GB2312")))
                {
                    // Written first because its name and ID block lengths are only known
                    // afterwards. Those lengths complete the block info and the header's file
                    // size.
                    daPublisherBlockV1_0.WriteFile(binaryWriter, daBlockInfoV1_0.PublisherNameBlockAddress);

                    daBlockInfoV1_0.PublisherNameBlockLength = daPublisherBlockV1_0.PublisherNameBlockLength;
                    daBlockInfoV1_0.PublisherIDBlockAddress = daBlockInfoV1_0.PublisherNameBlockAddress + daBlockInfoV1_0.PublisherNameBlockLength;
                    daBlockInfoV1_0.PublisherIDBlockLength = daPublisherBlockV1_0.PublisherIDBlockLength;

                    InitializeFileHeader();

                    // Each remaining block is handed its absolute start address from the block
                    // info. The header is written last, at offset 0.
                    daResourceBlockV1_0.WriteFile(binaryWriter, daBlockInfoV1_0.ResourceBlockAddress, m_nResourcesAbsoluteAddr);

                    // Directory records begin right after the header and block info, the same
                    // address InitializeBlockInfo stored as DirectoryBlockAddress.
                    daDirectoryBlockV1_0.WriteFile(binaryWriter, (DARFileHeaderV1_0.StructSize + DARBlockInfoV1_0.StructSize), daBlockInfoV1_0.DirectoryNameBlockAddress);

                    daBlockInfoV1_0.WriteFile(binaryWriter, DARFileHeaderV1_0.StructSize);

                    daFileHeaderV1_0.WriteFile(binaryWriter, 0);

                    binaryWriter.Close();
                }
                fileStream.Close();
            }
        }

        /// <summary>
        /// Used as the modulo divisor in the three build loops, so it must stay above 0 or those
        /// loops throw.
        /// </summary>
        private int sleepValue = 200;      //   每循环200次，等待1毫秒
    }
}
