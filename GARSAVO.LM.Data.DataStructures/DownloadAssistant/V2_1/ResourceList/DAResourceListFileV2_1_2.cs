/*
 * Builds a binary resource-list file from cached catalog, resource, grade and directory tables.
 * CreateFile first builds a directory tree from the catalog rows, then flattens it breadth-first
 * into fixed-size directory records and builds one resource record per surviving row. Next it
 * computes each block's byte address from the record counts and the accumulated name and summary
 * lengths, then seeks to each address and writes. The school, grade, subject and publisher blocks
 * are placed one after another from their written lengths. The 128-byte header goes last, and its
 * checksum is patched in after everything else is on disk.
 */
namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
	using System;
	using System.IO;
	using System.Text;
	using System.Data;
	using System.Windows.Forms;

	using GARSAVO.LM.Models;
	using GARSAVO.LM.Utilities;
	using GARSAVO.LM.Utilities.Helpers;
	using GARSAVO.LM.LocalDataProviders.Caches;
	using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1;
	using GARSAVO.LM.SysEnvironments.LMSys;


	/// <summary>
	/// Each instance accumulates its offsets, tree and blocks in fields that start empty only at
	/// construction, and CreateFile runs the whole pipeline over them in order.
	/// </summary>
	public class DAResourceListFileV2_12
	{
		private FileHeader2_1 fileHeader;
		private DirectoryBlock2_1 directoryBlock = new DirectoryBlock2_1();
		private ResourceBlock2_1 resourceBlock = new ResourceBlock2_1();
		private BlockInfo2_1 blockInfo;
		private ResourceAttributeBlockAddress2_1 resourceAttributeBlockAddress = new ResourceAttributeBlockAddress2_1();
		private SchoolBlock2_1 schoolBlock = new SchoolBlock2_1();
		private GradeBlock2_1 gradeBlock = new GradeBlock2_1();
		private SubjectBlock2_1 subjectBlock = new SubjectBlock2_1();
		private PublisherBlock2_1 publisherBlock = new PublisherBlock2_1();

		/// <summary>
		/// Catalog rows captured by CreateDirectoryTree and read again by InitializeResourceBlock,
		/// so the tree must be built before the resource block.
		/// </summary>
		private System.Data.DataRowCollection dataRows;

		private string m_strMoldelName = String.Empty;						//模块名称
		
		/// <summary>
		/// These four are running byte totals. Each record stores the current value as its offset
		/// into its name or summary area, then adds its own length, so each total ends as that
		/// area's size.
		/// </summary>
		private uint directoryNameRAddress = 0;								//以上数据目录名称文件中的相对地址
		private uint resourceNameRAddress = 0;								//资源名称相对地址
		private uint resourceInnerNameRAddress = 0;							//资源内部名相对地址	
		private uint resourceContentSummaryRAddress = 0;					//摘要信息相对地址

		private GARSAVO.LM.Models.Model currentModel;
		/// <summary>
		/// Root of the tree; its own Name key is the model ID and its ResourceCount becomes the
		/// number of rows that passed the filters.
		/// </summary>
		private DATreeNode rootNode = new DATreeNode();

		private string filePath = string.Empty;
		/// <summary>
		/// Static, so CreateFile calls on different instances are serialized, not just calls on one
		/// instance.
		/// </summary>
		private static object lockObject = new object();

		/// <summary>
		/// Create a thread sleep 1ms after process 200 rows.
		/// </summary>
		private int sleepValue = 200;

		public DAResourceListFileV2_12(GARSAVO.LM.Models.Model model, string filePath)
		{
			this.currentModel = model;
			this.filePath = filePath;
		}
		
		/// <summary>
		/// 此处使用多线程...
		/// </summary>
		public void CreateFile()
		{	
			lock(lockObject)
			{			
				// The order is required: block info needs the directory and resource counts and
				// name lengths, the attribute block needs blockInfo's addresses, and WriteFile
				// needs all of them.
				CreateDirectoryTree();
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
			rootNode.Text = this.currentModel.Alias;
			rootNode.Name = this.currentModel.ID.ToString();

			dataRows = LocalCache.CatalogCache.Rows;
			int reCount = 0;
			int GradeValue = 0;
			for(int i = 0; i < dataRows.Count; ++i)
			{
              if ((i % sleepValue) == 0)
              {
                System.Threading.Thread.Sleep(1);
              }

              
				string gradeGroup = dataRows[i]["_GRADEGROUP"].ToString();

				if(gradeGroup.StartsWith("小学"))//小学资源跳过
					continue;

				string resourceID = dataRows[i]["_RESOURCEID"].ToString();

				// Rows whose resource is missing from ResourceCache are skipped and do not advance
				// reCount, so resource indices count only kept rows.
				DataRow dataRow = LocalCache.ResourceCache.Rows.Find(resourceID);
				if(dataRow==null)
					continue;
				// A resource whose grade row has group "小学" is also dropped unless its name
				// contains "五四制"; InitializeResourceBlock repeats these filters so its n-th
				// resource matches index n here.
				if(!string.IsNullOrEmpty(CustomConvert.ToString(dataRow["_GRADEID"])))
				{
					DataRow resourceGradeRow =LocalCache.GradeCache.Rows.Find(dataRow["_GRADEID"]);
					if(resourceGradeRow!=null)
					{
						if (CustomConvert.ToString(resourceGradeRow["_GRADEGROUP"]).Trim().Equals("小学") && !CustomConvert.ToString(dataRow["_NAME"]).Contains("五四制"))
							continue;//过滤小学资源
					}
				}

				DATreeNode cNode = rootNode;
				// ModuleGrade is 2 for group "中学" and 0 for every other group.
				GradeValue =0;
				if(gradeGroup.Equals("中学"))
					GradeValue = 2;

				// Columns 0 to 13 of the catalog row are the directory IDs along the path. Columns
				// below 10 make nodes of sub-type 1 and columns 10 to 13 make nodes of sub-type 2.
				for (int j= 0; j<14; j++)
				{
					string directoryNameID = string.Empty;
					directoryNameID = CustomConvert.ToString(dataRows[i][j]);
					// A node takes its children's sub-type when it first gets one; an existing
					// node found below is overwritten with the sub-type of its column.
					if(cNode.SubNodeType == 0)
					{
						if(j < 10)
							cNode.SubNodeType = 1;
						else 
							cNode.SubNodeType = 2;
					}					
					// An empty or "-1" column is skipped without moving cNode. For example, IDs
					// "5", "12", "-1", "30" give the path root→5→12→30. Column 10 alone falls back
					// to the _DIRECTORY6 column.
					if(string.IsNullOrEmpty(directoryNameID)||directoryNameID.Equals("-1"))
					{
						if(j == 10 )
						{
							directoryNameID = CustomConvert.ToString(dataRows[i]["_DIRECTORY6"]);
							if(string.IsNullOrEmpty(directoryNameID)||directoryNameID.Equals("-1"))
								continue;
						}
						else
							continue;
					}
					
					DataRow directoryRow = null;
					string directoryName = string.Empty;
					if(j < 10)
					{
						if(j == 0)	
							directoryRow = LocalCache.ModuleNameCache.Rows.Find(directoryNameID);
						else		
							directoryRow = LocalCache.DirectoryNameCache.Rows.Find(directoryNameID);
						// An ID missing from its name cache stops this row's path at the current
						// depth, but the row still counts as a resource below.
						if(directoryRow ==null)
							break;
						directoryName = CustomConvert.ToString(directoryRow["_NAME"]);
						
						// At the second level the row's _ALIAS, when present, replaces the cached
						// directory name.
						if(j == 1)
						{
							string alisa = dataRows[i]["_ALIAS"].ToString();
							directoryName = string.IsNullOrEmpty(alisa) ? directoryName : alisa;
						}
					}
					else
					{			
						directoryRow = LocalCache.DirectoryNameCache.Rows.Find(directoryNameID);
						if(directoryRow == null)
							break;
						directoryName = CustomConvert.ToString(directoryRow["_NAME"]);						
					}	
					// Only the text before the first '$' is kept as the display name.
					directoryName = directoryName.Split('$')[0].Trim();

					directoryNameID = directoryNameID.Trim();

					// Children are keyed by trimmed directory ID and searched one level deep only,
					// so rows sharing a prefix of IDs share those nodes.
					TreeNode[] tNodes = cNode.Nodes.Find(directoryNameID,false);
					if(tNodes.Length == 0)
					{
						DATreeNode directoryNode = new DATreeNode();
						if(j < 10)
							directoryNode.SubNodeType = 1;
						else 
							directoryNode.SubNodeType = 2;

						directoryNode.Name =directoryNameID;
						directoryNode.DirectoryNameId = CustomConvert.ToInt(directoryNameID);
						directoryNode.ModuleGrade = GradeValue;
						
						directoryNode.Text = directoryName;
						// A new node records the index of the first kept row that reaches it; its
						// record later turns this into a byte offset into the resource block.
						directoryNode.ResourceStartIndex = reCount;
						
						directoryNode.ResourceCount += 1;
						// ParentIndex is the node's position among its siblings, taken as the
						// child count before it is added.
						directoryNode.ParentIndex = cNode.Nodes.Count;

						cNode.Nodes.Add(directoryNode);
						cNode = directoryNode;
					}
					else if(tNodes.Length == 1)
					{
						// An existing node gains one more resource and becomes the current node
						// for the next column.
						cNode = tNodes[0] as DATreeNode;
						if(j < 10)
							cNode.SubNodeType = 1;
						else 
							cNode.SubNodeType = 2;

						cNode.ResourceCount += 1;
					}
				}
				
				// Only rows that got past every filter are counted, whether or not their path was
				// complete.
				++reCount;
			}
			rootNode.ResourceCount = reCount;
		}

		private void InitializeDirectoryBlock()
		{
			// The tree is handed to DataProcessing.HandlerTreeNode before it is flattened.
			DataProcessing.HandlerTreeNode(this.rootNode);
			System.Collections.Generic.List<DATreeNode> list = new System.Collections.Generic.List<DATreeNode>();
			list.Add(rootNode);
			DATreeNode node = null;


			int index = 0;//记录资源模块
			int gradeIndex = 0;

			// list is used as a breadth-first queue: index reads the nodes in order while children
			// are appended at the end, and the loop ends when index catches up with the count.
			while(true)
			{
				if(index == list.Count)	return;
              if ((index % sleepValue) == 0)
              {
                System.Threading.Thread.Sleep(1);
              }
              
				node = list[index];
				gradeIndex = node.ModuleGrade;

				// Leaf records store 0 for the sub-type, first-child offset and child count.
				if(node.Nodes.Count == 0)
				{	
					Directory2_1 directoryResource = new Directory2_1
						(
						node.Text, 
						directoryNameRAddress, 
						(uint)(node.ParentIndex),
						0,
						0,
						0,
						(uint)(node.ResourceStartIndex*Resource2_1.StructSize),
						(uint)node.ResourceCount,
						(uint)node.DirectoryNameId,
						gradeIndex,
						(uint)node.Level
						);
					directoryBlock.Directorys.Add(directoryResource);
					directoryNameRAddress = (directoryNameRAddress + directoryResource.NameLength);
                    
				}
				else
				{
					// For an inner node, list.Count is where its first child is about to be
					// appended. Breadth-first order keeps siblings contiguous, so for the root
					// (list.Count 1) the child offset is 1×Directory2_1.StructSize from the block
					// start.
					Directory2_1 directoryResource = new Directory2_1
						(
						node.Text, 
						directoryNameRAddress, 
						(uint)(node.ParentIndex),
						(uint)(node.SubNodeType),
						(uint)(list.Count*Directory2_1.StructSize),
						(uint)(node.Nodes.Count),
						(uint)(node.ResourceStartIndex*Resource2_1.StructSize),
						(uint)node.ResourceCount,
						(uint)node.DirectoryNameId,
						gradeIndex,
						(uint)node.Level
						);

					directoryBlock.Directorys.Add(directoryResource);
					directoryNameRAddress = (directoryNameRAddress + directoryResource.NameLength );
				}
				// Appending the children right after the record is what makes the list.Count child
				// offset above point at them.
				for(int i =0; i<node.Nodes.Count;++i)
				{
					list.Add(node.Nodes[i] as DATreeNode);
				}
				++index;
			}
		}

		/// <summary>
		/// Builds one Resource2_1 per kept catalog row, in the same order and with the same filters
		/// as CreateDirectoryTree, so the resource offsets stored in directory records land on the
		/// right records.
		/// </summary>
		private void InitializeResourceBlock()
		{	
			int reSN = 0;//记录资源资源的SN
			for(int i = 0; i< dataRows.Count; ++i)
			{
              if ((i % sleepValue) == 0)
              {
                System.Threading.Thread.Sleep(1);
              }

				DataRow dataRow = LocalCache.ResourceCache.Rows.Find(dataRows[i]["_RESOURCEID"]);
				if(dataRow==null)
					continue;
				string gradeGroup = dataRows[i]["_GRADEGROUP"].ToString();

				if(gradeGroup.StartsWith("小学"))//小学资源跳过
					continue;

				if(!string.IsNullOrEmpty(CustomConvert.ToString(dataRow["_GRADEID"])))
				{
					DataRow resourceGradeRow =LocalCache.GradeCache.Rows.Find(dataRow["_GRADEID"]);
					if(resourceGradeRow!=null)
					{
						if (CustomConvert.ToString(resourceGradeRow["_GRADEGROUP"]).Trim().Equals("小学") && !CustomConvert.ToString(dataRow["_NAME"]).Contains("五四制"))
							continue;//过滤小学资源
					}
				}
                
				string resourceID = dataRow["_ID"].ToString();

				uint gradeIDS = DataProcessing.HandlerGradeIDS(dataRow);
				uint publishID = DataProcessing.HandlerPublishID(dataRow["_PUBLISHERID"].ToString());
				uint resourceIDUInt = CustomConvert.ToUInt(resourceID);
				DateTime resourceTime =CustomConvert.ToDateTime(dataRow["_UPDATETIME"].ToString());
				// The age is the absolute number of whole days between now and _UPDATETIME, so
				// future times also count as recent.
				TimeSpan nowtaimespan = new TimeSpan(DateTime.Now.Ticks);
				TimeSpan taimespan=new TimeSpan(resourceTime.Ticks);
				int resourceDate=nowtaimespan.Subtract(taimespan).Days;
				resourceDate = Math.Abs(resourceDate);

				uint moduleID = 0, catalogID = 0, packageType = 0;
				string format = string.Empty;
				
				// Module, catalog and format come from the first catalog row with this resource
				// ID; with no match they stay 0 and empty.
				DataRow[] dRows = LocalCache.CatalogCache.Select(string.Format
					("_RESOURCEID={0}", resourceIDUInt));
				if(dRows != null && dRows.Length > 0)
				{
					moduleID = CustomConvert.ToUInt(dRows[0]["_MODULESID"]);
					catalogID = CustomConvert.ToUInt(dRows[0]["_CATALOGID"]);
					format = DataProcessing.GetDistinctFormat(dRows[0]["_FORMAT"].ToString());
				}
				// For example, a resource updated 10 days ago gets 1 and one updated 45 days ago
				// keeps 0.
				if(resourceDate <= 30)
					packageType = 1u;//有效资源  0 已到期 1 有效						

				string resourceIntroContent = DataProcessing.HandleIntroContent(dataRow["_INTRO"].ToString());
				Resource2_1 resource = new Resource2_1(
					resourceIDUInt,
					CustomConvert.ToString(dataRow["_NAME"]),
					resourceNameRAddress,
					CustomConvert.ToUInt(dataRow["_FILESIZE"]),
					CustomConvert.ToUInt(dataRow["_SCHOOLID"]),
					gradeIDS,
					CustomConvert.ToUInt(dataRow["_SUBJECTID"]),
					publishID,
					resourceIntroContent,
					resourceContentSummaryRAddress,
					CustomConvert.ToUInt(dataRow["_TEACHERID"]),
					moduleID,
					catalogID,
					packageType,
					DataProcessing.GetFormatCode(format),
					(uint)DataProcessing.HaveIntroContent(resourceIntroContent),
					(uint)reSN++
					);


				resourceBlock.Resources.Add(resource);
				// Each record's name and summary offsets are relative to its own area, and the
				// totals later give those areas' sizes.
				resourceNameRAddress = (resourceNameRAddress  + resource.NameLength);
				resourceContentSummaryRAddress = (resourceContentSummaryRAddress + resource.ContentSummaryLength);
			}
		}
		private void InitializeFileHeader()
		{
			// The file size is the end of the publisher block, so this must run after WriteFile
			// has placed and measured that block.
			uint length = (uint)(this.blockInfo.PublisherBlockAddress + this.blockInfo.PublisherBlockLength);
			string versionDateTime = DateTimeHelper.GetStringDataTime(1);

			fileHeader = new FileHeader2_1(length,"dlt",
				2u,
				versionDateTime,
 				0,
				0,CustomConvert.ToUInt(LMSysEnvironment.CurrentModelID),
				LMSysEnvironment.CurrentModelName,
				"GARSAVO");
		}

		private void InitializeBlockInfo()
		{
			this.blockInfo = new BlockInfo2_1();
			this.blockInfo.StructID = "bloc";
			// Directory records follow the 128-byte header and the block-info structure.
			this.blockInfo.DirectoryBlockAddress = FileHeader2_1.StructSize + BlockInfo2_1.StructSize; 
			this.blockInfo.DirectoryNumber = (uint)(directoryBlock.Directorys.Count);
			this.blockInfo.DirectoryNameBlockAddress = blockInfo.DirectoryBlockAddress
				+ (uint)(directoryBlock.Directorys.Count * Directory2_1.StructSize);
			// The stored length is the unpadded byte count. The running total is then padded to a
			// multiple of 4, so 37 bytes give length 37 and the resource block starts 40 bytes
			// after the names.
			this.blockInfo.DirectoryNameBlockLength = directoryNameRAddress;
			//补齐四字节
			if((directoryNameRAddress%4) !=0 )
				directoryNameRAddress += (uint)(4-directoryNameRAddress%4);

			this.blockInfo.ResourceBlockAddress = (uint)(this.blockInfo.DirectoryNameBlockAddress + directoryNameRAddress);
			this.blockInfo.ResourceNumber = (uint)resourceBlock.Resources.Count;
			
			this.blockInfo.ResourceAttributeBlockAddress = this.blockInfo.ResourceBlockAddress + this.blockInfo.ResourceNumber * Resource2_1.StructSize;
			// The attribute area holds its own header, then resource names, then inner names
			// (which stay 0 bytes), then summaries, and the school block follows it.
			this.blockInfo.SchoolBlockAddress = this.blockInfo.ResourceAttributeBlockAddress + (uint)(ResourceAttributeBlockAddress2_1.StructSize 
				+ resourceNameRAddress + resourceInnerNameRAddress + resourceContentSummaryRAddress);
		}

		private void InitializeResourceAttributeBlockAddress()
		{
			resourceAttributeBlockAddress.StructID = "raba";
			// Names start right after the attribute header and summaries right after the names,
			// matching the sizes summed in InitializeBlockInfo.
			resourceAttributeBlockAddress.NameBlockAddress = this.blockInfo.ResourceAttributeBlockAddress + ResourceAttributeBlockAddress2_1.StructSize;
			resourceAttributeBlockAddress.NameBlockLength = resourceNameRAddress;
			resourceAttributeBlockAddress.ContentSummaryBlockAddress = resourceAttributeBlockAddress.NameBlockAddress + resourceAttributeBlockAddress.NameBlockLength;
			resourceAttributeBlockAddress.ContentSummaryBlockLength = resourceContentSummaryRAddress;
		}

		private void WriteFile()
		{
			// FileMode.Create truncates any existing file; every block is written by seeking to
			// its address, so the write order differs from the layout order.
			using(FileStream fileStream = new FileStream(this.filePath,
					 FileMode.Create, FileAccess.ReadWrite))
			{
				using(BinaryWriter binaryWriter = new BinaryWriter(fileStream,
						  Encoding.GetEncoding("GB2312")))
				{
					//撰写学校块
					schoolBlock.WriteFile(binaryWriter, this.blockInfo.SchoolBlockAddress);
					// Each of these four blocks starts where the previous one ended, using the
					// length it reports after writing.
					this.blockInfo.SchoolBlockLength = this.schoolBlock.Length;
					//撰写年级块
					this.blockInfo.GradeBlockAddress = this.blockInfo.SchoolBlockAddress + this.blockInfo.SchoolBlockLength;
					gradeBlock.WriteFile(binaryWriter, this.blockInfo.GradeBlockAddress);
					this.blockInfo.GradeBlockLength = this.gradeBlock.Length;
					//撰写科目块
					this.blockInfo.SubjectBlockAddress = this.blockInfo.GradeBlockAddress + this.blockInfo.GradeBlockLength;
					this.subjectBlock.WriteFile(binaryWriter, this.blockInfo.SubjectBlockAddress);
					this.blockInfo.SubjectBlockLength = subjectBlock.Length;
					//撰写出版社块
					this.blockInfo.PublisherBlockAddress = this.blockInfo.SubjectBlockAddress + this.blockInfo.SubjectBlockLength;
					this.publisherBlock.WriteFile(binaryWriter, this.blockInfo.PublisherBlockAddress);
					this.blockInfo.PublisherBlockLength = publisherBlock.Length;

					//初始化文件头
					this.InitializeFileHeader();

					// Written only after the school-to-publisher chain, which is safe because
					// these addresses were all fixed earlier in InitializeBlockInfo.
					resourceAttributeBlockAddress.WriteFile(binaryWriter, blockInfo.ResourceAttributeBlockAddress);
					resourceBlock.WriteFile(binaryWriter, blockInfo.ResourceBlockAddress,
						resourceAttributeBlockAddress.NameBlockAddress,
						resourceAttributeBlockAddress.ContentSummaryBlockAddress);
					// The directory block gets the name-area address so it can place each name at
					// the same offset its record stores.
					directoryBlock.WriteFile(binaryWriter, FileHeader2_1.StructSize + BlockInfo2_1.StructSize,
						blockInfo.DirectoryNameBlockAddress);
					blockInfo.WriteFile(binaryWriter, FileHeader2_1.StructSize);

					// The header is written last at offset 0, after the publisher block length it
					// depends on is known.
					fileHeader.WriteFile(binaryWriter, 0);
					using(BinaryReader binaryReader = new BinaryReader(fileStream, Encoding.GetEncoding("GB2312")))
					{
						// The checksum is read back from the bytes just written and then stored
						// over the header's first four bytes.
						fileHeader.WriteCheckSum(binaryReader,binaryWriter, 0);
					}
					binaryWriter.Close();
				}
   
				fileStream.Close();
			}
		}
	}
}
namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
	using System;
	using System.IO;
	using System.Text;

	using GARSAVO.LM.Utilities;


	/// <summary>
	/// 资源列表文件格式头
	/// </summary>
	class FileHeader2_1
	{
		/// <summary>
		/// The initial 128 is what WriteFile puts in the first four bytes; WriteCheckSum then
		/// overwrites it in the file.
		/// </summary>
		private uint checkSum = 128u;
		private byte[] structID = new byte[4];
		private uint fileSize;
		private byte[] fileExtension =new byte[4];
		private uint version;
		private byte[] updateTime = new byte[16];
		private uint encryption;
		private uint encodingType;
		private uint modelID;
		private byte[] modelName = new byte[32];
		private byte[] corpTag = new byte[8];
		private byte[] reserved = new byte[36];
        
		public uint CheckSum
		{
			get{return this.checkSum;}
			set{this.checkSum = value;}
		}
		public string StructID
		{
			get{return Encoding.GetEncoding("GB2312").GetString(this.structID);}
			set{CustomConvert.StringToBytes(this.structID, value,"GB2312");}
		}
		public static uint StructSize
		{
			get	{return FileHeader2_1.structSize;}
		}

		public uint FileSize
		{
			get	{return this.fileSize;}
			set	{this.fileSize = value;}
		}

		public string FileExtension
		{
			get{return Encoding.GetEncoding("GB2312").GetString(this.fileExtension);}
			set{CustomConvert.StringToBytes(this.fileExtension, value,"GB2312");}
		}

		public uint Version
		{
			get{return this.version;}
			set{this.version = value;}
		}

		public string UpdateTime
		{
			get{return Encoding.GetEncoding("GB2312").GetString(this.updateTime);}
			set{CustomConvert.StringToBytes(this.updateTime, value,"GB2312");}
		}

		public uint Encryption
		{
			get{return this.encryption;}
			set{this.encryption = value;}
		}

		public uint EncodingType
		{
			get{return this.encodingType;}
			set{this.encodingType = value;}
		}

		public uint ModelID
		{
			get{return this.modelID;}
			set{this.modelID = value;}
		}

		public string ModelName
		{
			get{return Encoding.GetEncoding("GB2312").GetString(this.modelName);}
			set{CustomConvert.StringToBytes(this.modelName, value,"GB2312");}
		}

		public string CorpTag
		{
			get{return Encoding.GetEncoding("GB2312").GetString(this.corpTag);}
			set{CustomConvert.StringToBytes(this.corpTag, value, "GB2312");}
		}

		/// <summary>
		/// The written widths add up to 128: eight 4-byte fields, 16 for the time, 32 for the model
		/// name, 8 for the tag and 36 reserved.
		/// </summary>
		private static uint structSize = 128u; // 每个文件头结构128字节

		public FileHeader2_1(uint fileSize,string fileExtension,uint version,string updateTime,
			uint encryption,uint encodingType,uint modelID,string modelName,string corpTag)
		{
			this.StructID = "head";
			this.FileSize = fileSize;
			this.FileExtension = fileExtension;
			this.Version = version;
			this.UpdateTime = updateTime;
			this.Encryption = encryption;
			this.EncodingType = encodingType;
			this.ModelID = modelID;
			this.ModelName = modelName;
			this.CorpTag = corpTag;
		}

		/// <summary>
		/// 将信息按照特定的格式写入到流中
		/// </summary>
		/// <param name="binaryWriter">二进制文件写入器</param>
		/// <param name="fileHeaderAddress">文件块起始地址</param>
		public void WriteFile(BinaryWriter binaryWriter, uint fileHeaderAddress)
		{
			binaryWriter.BaseStream.Position = fileHeaderAddress;
			binaryWriter.Write(this.CheckSum);
			// The text fields are written as chars through the writer's GB2312 encoding; the field
			// widths come from the fixed-size byte arrays behind these properties.
			binaryWriter.Write(this.StructID.ToCharArray());
			binaryWriter.Write(FileHeader2_1.structSize);
			binaryWriter.Write(this.FileSize);
			binaryWriter.Write(this.FileExtension.ToCharArray());
			binaryWriter.Write(this.Version);
			binaryWriter.Write(this.UpdateTime.ToCharArray());
			binaryWriter.Write(this.Encryption);
			binaryWriter.Write(this.EncodingType);
			binaryWriter.Write(this.ModelID);
			binaryWriter.Write(this.ModelName.ToCharArray());
			binaryWriter.Write(this.CorpTag.ToCharArray());
			binaryWriter.Write(reserved);
		}
        
		/// <summary>
		/// Must run after WriteFile so that the summed bytes are the final header contents.
		/// </summary>
		public void WriteCheckSum(BinaryReader binaryReader,BinaryWriter binaryWriter, uint fileHeaderAddress)
		{
			uint result = this.MakeSum(binaryReader, fileHeaderAddress);
			binaryWriter.BaseStream.Position = fileHeaderAddress;
			binaryWriter.Write(result);
		}

		private uint MakeSum(BinaryReader binaryReader, uint fileHeaderAddress)
		{
			uint result = 0u;
			binaryReader.BaseStream.Position = fileHeaderAddress + 4;
			// Sums bytes one by one from four bytes past the address up to absolute position 128,
			// skipping the checksum slot itself. With the header at offset 0 that is 124 bytes, at
			// most 124×255 = 31620, so the uint cannot overflow.
			while(binaryReader.BaseStream.Position < 128)
			{
				result += CustomConvert.ToUInt(binaryReader.ReadByte());
			}
			return result;
		}
	}
}
namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
	using System;
	using System.IO;
	using System.Text;
	using System.Collections.Generic;

  /// <summary>
  /// 目录资源块
  /// </summary>
	class DirectoryBlock2_1
	{
		/// <summary>
		/// Records in breadth-first order as appended by InitializeDirectoryBlock; a record's
		/// position in this list is its index in the file.
		/// </summary>
		private List<Directory2_1> directorys = new List<Directory2_1>();

		public List<Directory2_1> Directorys
		{
			get{	return this.directorys;}
		}

		public void WriteFile(BinaryWriter binaryWriter, uint directoryBlockAddress, uint directoryNameAddress)
		{
			for (int i = 0; i < this.directorys.Count; i ++)
			{
				// Record i goes at the base address plus i fixed-size records, so the child
				// offsets computed from list positions stay valid.
				this.directorys[i].WriteFile(binaryWriter,
					(uint)(directoryBlockAddress + Directory2_1.StructSize * i), 
					(uint)(directoryNameAddress));
				// The name address advances by each name length in the same order the running
				// total was built, so each name lands where its record says.
				directoryNameAddress += this.directorys[i].NameLength;
			}
		}
	}
}
