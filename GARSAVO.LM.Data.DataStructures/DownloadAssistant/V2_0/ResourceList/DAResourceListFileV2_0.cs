/*
 * Builds a V2.0 download-assistant resource list file from the local catalog and resource caches
 * for one model. CreateFile runs the steps in a fixed order under a lock shared by every instance.
 * It builds a directory tree from catalog rows, flattens it breadth-first into directory records,
 * and makes one resource record per catalog row whose resource is cached. It then computes every
 * block address from the counts and the accumulated name and summary lengths, and writes all
 * blocks, the header last with its checksum. The block lists and running offsets are instance
 * fields that are never reset, so a second CreateFile on the same instance adds to what the first
 * built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.IO;
using System.Windows.Forms;
using System.Data;

using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Models;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities.Helpers;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList
{
    /// <summary>
    /// 下载助手资源列表文件
    /// </summary>
    public class DAResourceListFileV2_0
    {
        /// <summary>
        /// 同步锁
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// 文件头
        /// </summary>
        private FileHeader fileHeader;
        /// <summary>
        /// 块信息
        /// </summary>
        private BlockInfo blockInfo;
        /// <summary>
        /// 目录块
        /// </summary>
        private DirectoryBlock directoryBlock = new DirectoryBlock();
        /// <summary>
        /// 目录名称的偏移
        /// </summary>
        private uint directoryNameRAddress = 0;
        /// <summary>
        /// 资源块
        /// </summary>
        private ResourceBlock resourceBlock = new ResourceBlock();
        /// <summary>
        /// 资源名称的偏移
        /// </summary>
        private uint resourceNameRAddress = 0;
        /// <summary>
        /// 资源名称内部偏移
        /// </summary>
        private uint resourceInnerNameRAddress = 0;
        /// <summary>
        /// 资源属性地址块
        /// </summary>
        private ResourceAttributeBlockAddress resourceAttributeBlockAddress = new ResourceAttributeBlockAddress();
        /// <summary>
        /// 资源摘要的偏移
        /// </summary>
        private uint resourceContentSummaryRAddress = 0;
        /// <summary>
        /// 学校块
        /// </summary>
        private SchoolBlock schoolBlock = new SchoolBlock();
        /// <summary>
        /// 年级块
        /// </summary>
        private GradeBlock gradeBlock = new GradeBlock();
        /// <summary>
        /// 科目块
        /// </summary>
        private SubjectBlock subjectBlock = new SubjectBlock();
        /// <summary>
        /// 出版社块
        /// </summary>
        private PublisherBlock publisherBlock = new PublisherBlock();
        /// <summary>
        /// 模块名
        /// </summary>
        private string m_strMoldelName = string.Empty;
        /// <summary>
        /// 模块
        /// </summary>
        private Model currentModel;
        /// <summary>
        /// 目录缓存
        /// </summary>
        private DataRowCollection dataRows;
        /// <summary>
        /// 目录树根节点
        /// </summary>
        private DATreeNode rootNode = new DATreeNode();
        /// <summary>
        /// 文件路径
        /// </summary>
        private string filePath = string.Empty;
        /// <summary>
        /// Sleep的值
        /// </summary>
        private int sleepValue = 200;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="model">模块。</param>
        /// <param name="filePath">文件路径。</param>
        public DAResourceListFileV2_0(Model model, string filePath)
        {
            // Only stores the model and path; nothing is read from the caches until CreateFile
            // runs.
            this.currentModel = model;
            this.filePath = filePath;
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        public void CreateFile()
        {
            // The lock is static, so CreateFile calls on different instances in the process also
            // wait for each other while they read the shared LocalCache tables.
            lock (lockObject)
            {
                CreateDirectoryTree();
                // Each step below reads fields set by the step before it. The directory block
                // needs the tree, block info needs the record counts and the name and summary
                // totals, and the attribute block needs block info's resource attribute address.
                InitializeDirectoryBlock();
                InitializeResourceBlock();
                InitializeBlockInfo();
                InitializeResourceAttributeBlockAddress();
                WriteFile();
            }
        }
        /// <summary>
        /// 创建目录树
        /// </summary>
        public void CreateDirectoryTree()
        {
            // The root's Name is the model ID; its children are keyed by directory name ID.
            rootNode.Text = currentModel.Name;
            rootNode.Name = currentModel.ID.ToString();
            dataRows = LocalCache.CatalogCache.Rows;
            int resourceIndex = 0;
            for (int i = 0; i < dataRows.Count; i++)
            {
                // Every 200 rows, starting at row 0, the thread sleeps 1 ms, so a long build
                // yields the CPU.
                if (i % this.sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                string resourceId = dataRows[i]["_RESOURCEID"].ToString();//每条目录记录中的资源ID
                DataRow resource = LocalCache.ResourceCache.Rows.Find(resourceId);//是这个资源ID对应的资源记录
                // Rows whose resource is not in the resource cache add no node and do not advance
                // resourceIndex. resourceIndex therefore counts found resources in catalog order,
                // the same order InitializeResourceBlock uses to lay out resource records.
                if (resource != null)//如果资源不为空
                {
                    DATreeNode currentNode = rootNode;//当前节点等于目录树根节点
                    int grade = 0;//grade为0
                    string gradeGroup = dataRows[i]["_GRADEGROUP"].ToString();//年级组为目录字段年级组
                    if (gradeGroup.Equals("中学"))//如果中学
                        grade = 2;
                    else if (gradeGroup.Equals("小学"))//如果为小学
                        grade = 1;//否则为0
                    // Columns 0 to 13 of the catalog row are read by position as one path. Column
                    // 0 is a module name ID and columns 1 to 9 are directory levels whose parent
                    // node is marked as a folder. Columns 10 to 13 are levels whose parent is
                    // marked with type 2.
                    for (int j = 0; j < 14; j++)
                    {
                        string directoryNameId = string.Empty;
                        directoryNameId = CustomConvert.ToString(dataRows[i][j]);
                        // An empty or "-1" cell skips that level; only column 10 gets a second
                        // chance, from the _DIRECTORY6 column.
                        if (string.IsNullOrEmpty(directoryNameId) || directoryNameId.Equals("-1"))//如果为空
                        {
                            if (j == 10)//第6级目录
                            {
                                directoryNameId = CustomConvert.ToString(dataRows[i]["_DIRECTORY6"]);
                            }
                            if ((string.IsNullOrEmpty(directoryNameId)) || directoryNameId.Equals("-1"))
                            {
                                continue;
                            }
                        }
                        DataRow dataRowDirectoryName = null;
                        string directoryName = string.Empty;
                        if (j < 10)
                        {
                            if (j == 0)
                            {
                                dataRowDirectoryName = LocalCache.ModuleNameCache.Rows.Find(directoryNameId);
                            }
                            else
                            {
                                dataRowDirectoryName = LocalCache.DirectoryNameCache.Rows.Find(directoryNameId);
                            }
                            // An ID with no cached name ends the path at this depth; the resource
                            // is still counted by the nodes already passed.
                            if (dataRowDirectoryName == null)
                            {
                                break;
                            }
                            directoryName = CustomConvert.ToString(dataRowDirectoryName["_NAME"]);
                            if (j == 1)
                            {
                                //目录别名
                                string directoryAliasName = dataRows[i]["_ALIAS"].ToString();
                                directoryName = string.IsNullOrEmpty(directoryAliasName) ? directoryName : directoryAliasName;//如果目录别名为空，则目录名称还是第1级目录名称
                            }
                            // The type is set on the node that will receive this level's child,
                            // not on the child, and a later row can overwrite it.
                            currentNode.SubNodeType = 1;//当前节点的子节点类型为1，文件夹
                        }
                        else if (j >= 10)
                        {
                            dataRowDirectoryName = LocalCache.DirectoryNameCache.Rows.Find(directoryNameId);
                            if (dataRowDirectoryName == null)//如果没有对应的目录NAME，则返回
                            {
                                break;
                            }
                            directoryName = CustomConvert.ToString(dataRowDirectoryName["_NAME"]);
                            currentNode.SubNodeType = 2;//当前节点的子节点类型为2，文件
                        }
                        // The trimmed ID becomes the node key. The display name keeps only the
                        // text before the first '$', so "Unit 1$x" shows as "Unit 1".
                        directoryNameId = directoryNameId.Trim();

                        //有特殊字符的，把特殊字符去掉
                        directoryName = directoryName.Split(new char[1] { '$' })[0].Trim();

                        // Only direct children are searched, and TreeNodeCollection.Find compares
                        // keys without regard to case. If more than one child matched, neither
                        // branch runs and the path continues from the same node.
                        TreeNode[] treeNodes = currentNode.Nodes.Find(directoryNameId, false);//在当前节点的Nodes里查找name，不区分大小写
                        if (treeNodes.Length == 0)//找到的结果为0，即不存在
                        {
                            DATreeNode newTreeNode = new DATreeNode();//新建个目录节点
                            newTreeNode.Name = directoryNameId;
                            newTreeNode.DirectoryNameId = CustomConvert.ToInt(directoryNameId);//目录NAMEID
                            newTreeNode.ModuleGrade = grade;
                            newTreeNode.Text = directoryName;
                            // Example: resource 0 runs M1 then D5, and resource 1 runs M1 then D7.
                            // M1 gets start 0 and count 2, D5 start 0 and count 1, and D7 start 1,
                            // count 1 and ParentIndex 1.
                            newTreeNode.ResourceStartIndex = resourceIndex;//开始资源索引
                            newTreeNode.ResourceCount += 1;//资源计数+1
                            // Taken before Add, so the first child gets 0, the second 1, and so
                            // on.
                            newTreeNode.ParentIndex = currentNode.Nodes.Count;//新建节点的父节点索引
                            currentNode.Nodes.Add(newTreeNode);//当前节点加入新建节点
                            currentNode = newTreeNode;//当前目录节点=新建节点
                        }
                        else if (treeNodes.Length == 1)//找到的结果为1，即存在
                        {
                            currentNode = treeNodes[0] as DATreeNode;//当前节点为查找结果
                            currentNode.ResourceCount += 1;//当前节点的资源数加1
                        }
                    }
                    resourceIndex++;//+1
                }
            }
            // The root's count is the total of found resources, not the number of catalog rows.
            rootNode.ResourceCount = resourceIndex;
        }
        /// <summary>
        /// 初始化目录块
        /// </summary>
        private void InitializeDirectoryBlock()
        {
            //处理目录，设置目录名称偏移，处理目录名称
            DataProcessing.HandlerTreeNode(rootNode);
            //目录队列
            List<DATreeNode> directoryQueue = new List<DATreeNode>();
            //根目录入队列
            directoryQueue.Add(rootNode);
            DATreeNode dequeueDirectory = null;
            //目录计数
            int directoryCount = 0;
            int grade = 0;
            // The list serves as a breadth-first queue read by directoryCount. The loop ends once
            // every queued node has become a record, so record k in the block is the k-th node in
            // breadth-first order, starting with the root.
            while (true)
            {
                //如果目录计数等于目录队列的个数
                if (directoryCount == directoryQueue.Count)
                {
                    return;
                }
                if (directoryCount % this.sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                //当前出目录队列
                dequeueDirectory = directoryQueue[directoryCount];
                //声明年级段
                grade = dequeueDirectory.ModuleGrade;
                //当前出目录队列的孩子个数为0
                if (dequeueDirectory.Nodes.Count == 0)
                {
                    //这个目录的属性（名称，地址，父目录索引，子目录类型，子目录块偏移量，子目录数，子资源开始，子资源数，目录NameID,年级段）
                    Directory directory = new Directory(dequeueDirectory.Text, directoryNameRAddress, (uint)dequeueDirectory.ParentIndex, 0, 0, 0, (uint)(dequeueDirectory.ResourceStartIndex * Resource.StructSize), (uint)dequeueDirectory.ResourceCount, (uint)dequeueDirectory.DirectoryNameId, grade);
                    //加入到目录容器
                    directoryBlock.Directorys.Add(directory);
                    //目录名称的偏移量加上目录名称长度
                    directoryNameRAddress += directory.NameLength;
                }
                else
                {
                    //else的目录属性与if一样
                    Directory directory = new Directory(dequeueDirectory.Text, directoryNameRAddress, (uint)dequeueDirectory.ParentIndex, (uint)dequeueDirectory.SubNodeType, (uint)(directoryQueue.Count * Directory.StructSize), (uint)dequeueDirectory.Nodes.Count, (uint)(dequeueDirectory.ResourceStartIndex * Resource.StructSize), (uint)dequeueDirectory.ResourceCount, (uint)dequeueDirectory.DirectoryNameId, grade);
                    // A leaf writes type, child offset and child count as 0. Here the child offset
                    // is the queue length at dequeue time times the record size, because this
                    // node's children are appended right after, at exactly those positions.
                    // Example: the root is dequeued with 1 node queued, so its children begin at
                    // record 1, offset 1 × StructSize. If it has 3 children, the first child is
                    // dequeued with 4 queued, and its own children begin at record 4.
                    directoryBlock.Directorys.Add(directory);
                    // Each record's name offset is the running byte total of the names before it.
                    // Its resource field is ResourceStartIndex times the resource record size, a
                    // byte offset inside the resource block.
                    directoryNameRAddress += directory.NameLength;
                }
                for (int i = 0; i < dequeueDirectory.Nodes.Count; i++)
                {
                    // Appending children in order keeps siblings adjacent in the block, which the
                    // child offset and child count fields rely on.
                    directoryQueue.Add(dequeueDirectory.Nodes[i] as DATreeNode);//目录队列增加
                }
                directoryCount++;
            }
        }
        /// <summary>
        /// 初始化资源块
        /// </summary>
        private void InitializeResourceBlock()
        {
            //资源标识，附加在资源名称后
            int resourceIdentity = 0;
            //从0开始，资源记录数
            for (int i = 0; i < dataRows.Count; i++)
            {
                if (i % this.sleepValue == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                //与目录缓存对应的资源=资源缓存查找目录缓存
                DataRow dataRow = LocalCache.ResourceCache.Rows.Find(dataRows[i]["_RESOURCEID"]);
                // This is the same test CreateDirectoryTree used, so the n-th record added here is
                // the resource that got resourceIndex n there, which is what the directories'
                // resource offsets point at.
                if (dataRow != null)//如果这个缓存不为空
                {
                    string resourceId = dataRow["_ID"].ToString();//资源ID=资源缓存资源ID
                    uint gradeId = CustomConvert.ToUInt(dataRow["_GRADEID"].ToString());//年级ID=资源缓存年级
                    uint publisherId = CustomConvert.ToUInt(dataRow["_PUBLISHERID"].ToString());//出版社ID=资源缓存出版社
                    uint id = CustomConvert.ToUInt(resourceId);//ID就是资源ID
                    DateTime updateDateTime = CustomConvert.ToDateTime(dataRow["_UPDATETIME"].ToString());//资源更新时间
                    TimeSpan dt1 = new TimeSpan(DateTime.Now.Ticks);//dt1系统时间存储的总天数和刻度数
                    TimeSpan dt2 = new TimeSpan(updateDateTime.Ticks);//存储的当前更新时间引用对象的总天数(Days)和刻度数
                    int newday = dt1.Subtract(dt2).Days;//第一个时间减第二个时间的天数
                    newday = Math.Abs(newday);//天数的绝对值
                    uint modulesId = 0;//知识模块ID
                    uint catalogId = 0;//典藏ID
                    uint isRecentlyUpdate = 0;
                    string resType = string.Empty;

                    // Only the first catalog row for the resource supplies module, catalog and
                    // format; with no match these stay 0 and empty.
                    DataRow[] resDataRows = LocalCache.CatalogCache.Select(string.Format("_RESOURCEID={0}", id));
                    if (resDataRows != null && resDataRows.Length > 0)
                    {
                        modulesId = CustomConvert.ToUInt(resDataRows[0]["_MODULESID"]);
                        catalogId = CustomConvert.ToUInt(resDataRows[0]["_CATALOGID"]);
                        resType = DataProcessing.GetDistinctFormat(resDataRows[0]["_FORMAT"].ToString());
                    }
                    // The day count is absolute, so an update time up to 30 days in the future
                    // also counts as recent. Example: updated 12 days ago gives 12 and flag 1; 45
                    // days ago leaves the flag at 0.
                    if (newday <= 30)
                    {
                        isRecentlyUpdate = 1;
                    }
                    // The <*n*> suffix numbers records in order, so names stay distinct even when
                    // two resources share a title; for example, the third record gets <*2*>.
                    Resource resource = new Resource(
                        id,//资源标识
                        CustomConvert.ToString(dataRow["_NAME"]) + string.Format("<*{0}*>", resourceIdentity++),//资源名称+资源名称后的资源标识
                        resourceNameRAddress,//资源名称的偏移
                        CustomConvert.ToUInt(dataRow["_FILESIZE"]),//资源大小
                        CustomConvert.ToUInt(dataRow["_SCHOOLID"]),//学校类别ID
                        gradeId,//年级ID
                        CustomConvert.ToUInt(dataRow["_SUBJECTID"]),//科目ID
                        publisherId,//出版社ID
                        DataProcessing.HandleIntroContent(dataRow["_INTRO"].ToString()),//intro
                        resourceContentSummaryRAddress,//内容摘要的偏移
                        CustomConvert.ToUInt(dataRow["_TEACHERID"]),//教师ID
                        modulesId,// 知识模块ID
                        catalogId,//典藏ID
                        isRecentlyUpdate,//是否新资源
                        DataProcessing.GetFormatCode(resType));//资源类型

                    // Name and summary offsets are running byte totals, so each record's text
                    // follows the previous one's with no padding.
                    resourceBlock.Resources.Add(resource);
                    //资源名称的偏移
                    resourceNameRAddress += resource.NameLength;
                    //内容摘要的偏移
                    resourceContentSummaryRAddress += resource.ContentSummaryLength;
                }
            }
        }
        /// <summary>
        /// 初始化文件头
        /// </summary>
        private void InitializeFileHeader()
        {
            // The first value is the end of the publisher block, the last block laid out, so this
            // runs only after WriteFile has written and measured the four category blocks. Model
            // ID and name come from LMSysEnvironment.
            fileHeader = new FileHeader(blockInfo.PublisherBlockAddress + blockInfo.PublisherBlockLength, "dlt", 2, DateTimeHelper.GetStringDataTime(1), 0, 0, CustomConvert.ToUInt(LMSysEnvironment.CurrentModelID), LMSysEnvironment.CurrentModelName, "GARSAVO");
        }
        /// <summary>
        /// 初始化块信息
        /// </summary>
        private void InitializeBlockInfo()
        {
            blockInfo = new BlockInfo();
            blockInfo.StructID = "bloc";
            //目录块地址，文件头，块信息
            blockInfo.DirectoryBlockAddress = FileHeader.StructSize + BlockInfo.StructSize;
            //目录计算
            blockInfo.DirectoryNumber = (uint)directoryBlock.Directorys.Count;
            //目录名称块的偏移
            blockInfo.DirectoryNameBlockAddress = blockInfo.DirectoryBlockAddress + (uint)directoryBlock.Directorys.Count * Directory.StructSize;
            //目录名称块长度
            blockInfo.DirectoryNameBlockLength = directoryNameRAddress;
            // The name block length keeps the exact byte total, but the field is then rounded up
            // to a multiple of 4 so the resource block starts aligned. For example, 13 bytes of
            // names gives a length of 13, and the resource block starts 16 bytes later. The field
            // keeps the padded value afterwards.
            if (directoryNameRAddress % 4 != 0)
            {
                directoryNameRAddress = directoryNameRAddress + (4 - directoryNameRAddress % 4);
            }
            //资源块的偏移
            blockInfo.ResourceBlockAddress = blockInfo.DirectoryNameBlockAddress + directoryNameRAddress;
            //资源数
            blockInfo.ResourceNumber = (uint)resourceBlock.Resources.Count;
            //资源属性偏移
            blockInfo.ResourceAttributeBlockAddress = blockInfo.ResourceBlockAddress + (blockInfo.ResourceNumber * Resource.StructSize);
            //学校块的偏移
            blockInfo.SchoolBlockAddress = blockInfo.ResourceAttributeBlockAddress + ResourceAttributeBlockAddress.StructSize + resourceNameRAddress + resourceInnerNameRAddress + resourceContentSummaryRAddress;
        }
        /// <summary>
        /// 初始化资源属性地址块
        /// </summary>
        private void InitializeResourceAttributeBlockAddress()
        {
            resourceAttributeBlockAddress.StructID = "raba";

            // Names start right after the attribute record and summaries right after the names,
            // matching the sum InitializeBlockInfo used to place the school block.
            resourceAttributeBlockAddress.NameBlockAddress = blockInfo.ResourceAttributeBlockAddress + ResourceAttributeBlockAddress.StructSize;
            resourceAttributeBlockAddress.NameBlockLength = resourceNameRAddress;
            resourceAttributeBlockAddress.ContentSummaryBlockAddress = resourceAttributeBlockAddress.NameBlockAddress + resourceAttributeBlockAddress.NameBlockLength;
            resourceAttributeBlockAddress.ContentSummaryBlockLength = resourceContentSummaryRAddress;
        }
        /// <summary>
        /// 写文件
        /// </summary>
        private void WriteFile()
        {
            // FileMode.Create replaces any existing file. Blocks are then written by seeking to
            // each computed address, not in file order.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream, System.Text.Encoding.GetEncoding("GB2312")))
                {
                    // The four category blocks go first because each one's address is the previous
                    // address plus the previous Length, which is known only after that block is
                    // written.
                    schoolBlock.WriteFile(binaryWriter, blockInfo.SchoolBlockAddress);
                    blockInfo.SchoolBlockLength = schoolBlock.Length;
                    //年级块的偏移=学校块的偏移+学校块长度
                    blockInfo.GradeBlockAddress = blockInfo.SchoolBlockAddress + blockInfo.SchoolBlockLength;
                    gradeBlock.WriteFile(binaryWriter, blockInfo.GradeBlockAddress);
                    blockInfo.GradeBlockLength = gradeBlock.Length;

                    //科目块的偏移=年段块的偏移+年段块长度
                    blockInfo.SubjectBlockAddress = blockInfo.GradeBlockAddress + blockInfo.GradeBlockLength;
                    subjectBlock.WriteFile(binaryWriter, blockInfo.SubjectBlockAddress);
                    blockInfo.SubjectBlockLength = subjectBlock.Length;
                    //出版社块的偏移=科目块的偏移+科目块长度
                    blockInfo.PublisherBlockAddress = blockInfo.SubjectBlockAddress + blockInfo.SubjectBlockLength;
                    publisherBlock.WriteFile(binaryWriter, blockInfo.PublisherBlockAddress);
                    blockInfo.PublisherBlockLength = publisherBlock.Length;

                    InitializeFileHeader();
                    resourceAttributeBlockAddress.WriteFile(binaryWriter, blockInfo.ResourceAttributeBlockAddress);
                    resourceBlock.WriteFile(binaryWriter, blockInfo.ResourceBlockAddress, resourceAttributeBlockAddress.NameBlockAddress, resourceAttributeBlockAddress.ContentSummaryBlockAddress);
                    directoryBlock.WriteFile(binaryWriter, FileHeader.StructSize + BlockInfo.StructSize, blockInfo.DirectoryNameBlockAddress);
                    // Block info is written after all category lengths and addresses have been
                    // filled in.
                    blockInfo.WriteFile(binaryWriter, FileHeader.StructSize);

                    fileHeader.WriteFile(binaryWriter, 0);
                    //写文件头的校验信息
                    using (BinaryReader binaryReader = new BinaryReader(fileStream, System.Text.Encoding.GetEncoding("GB2312")))
                    {
                        // WriteCheckSum is given a reader on the same stream and runs after every
                        // block has been written.
                        fileHeader.WriteCheckSum(binaryReader, binaryWriter, 0);
                    }
                    binaryWriter.Close();
                }
                fileStream.Close();
            }
        }
    }
}
