using System;

using System.Text;

using System.IO;
namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList
{
    /// <summary>
    /// DATreeNode的资源类
    /// </summary>
    internal class Resource2_1
    {
        /// <summary>
        /// 结构标识StructID 4byte 0~3
        /// </summary>
        private byte[] structID = new byte[4];
        /// <summary>
        /// 结构标识StructID
        /// </summary>
        /// <value>结构标识StructID。</value>
        public string StructID
        {
            set
            {
                // The setter fills the fixed 4-byte buffer, so the identifier always occupies
                // exactly bytes 0~3 of the record, whatever the string length.
                GARSAVO.LM.Utilities.CustomConvert.StringToBytes(this.structID, value, "GB2312");//确保值是byte[4]
            }
            get
            {
                // This decodes all four bytes, so any unused trailing bytes appear in the returned
                // string.
                return (System.Text.Encoding.GetEncoding("GB2312").GetString(this.structID));
            }
        }

        /// <summary>
        /// 本结构大小StructSize 4byte 4~7
        /// </summary>
        private static uint structSize = 128;
        /// <summary>
        /// 本结构大小StructSize
        /// </summary>
        /// <value>本结构大小StructSize。</value>
        public static uint StructSize
        {
            // The record is fixed at 128 bytes: 19 four-byte fields (76 bytes) plus 52 reserved
            // bytes. Callers place record i at the block address plus i * 128, so this value must
            // match what WriteFile emits.
            get
            {
                return Resource2_1.structSize;
            }
        }

        /// <summary>
        /// 资源ID ID 4byte 8~11
        /// </summary>
        private uint id;
        /// <summary>
        /// 资源ID ID
        /// </summary>
        public uint ID
        {
            set
            {
                this.id = value;
            }
            get
            {
                return (this.id);
            }
        }
        /// <summary>
        /// 资源名称 Name
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// 资源名称 Name
        /// </summary>
        public string Name
        {
            set
            {
                this.name = value;
            }
            get
            {
                return (this.name);
            }
        }
        /// <summary>
        /// 资源名称在资源名称块的偏移 NameRAddress  4byte 12~15
        /// </summary>
        private uint nameRAddress;
        /// <summary>
        /// 资源大小 Size  4byte 20~23
        /// </summary>
        private uint size;
        /// <summary>
        /// 资源大小 Size
        /// </summary>
        public uint Size
        {
            set
            {
                this.size = value;
            }
            get
            {
                return (this.size);
            }
        }
        /// <summary>
        /// 学校类别ID SchoolID  4byte 24~27
        /// </summary>
        private uint schoolID;
        /// <summary>
        /// 学校类别ID SchoolID
        /// </summary>
        public uint SchoolID
        {
            set
            {
                this.schoolID = value;
            }
            get
            {
                return (this.schoolID);
            }
        }
        /// <summary>
        /// 年级ID GradeID  4byte 28~31
        /// </summary>
        private uint gradeID;
        /// <summary>
        /// 年级ID GradeID
        /// </summary>
        public uint GradeID
        {
            set
            {
                this.gradeID = value;
            }
            get
            {
                return (this.gradeID);
            }
        }
        /// <summary>
        /// 科目ID SubjectID  4byte 32~35
        /// </summary>
        private uint subjectID;
        /// <summary>
        /// 科目ID SubjectID
        /// </summary>
        public uint SubjectID
        {
            set
            {
                this.subjectID = value;
            }
            get
            {
                return (this.subjectID);
            }
        }
        /// <summary>
        /// 出版社ID PublisherID  4byte 36~39
        /// </summary>
        private uint publisherID;
        /// <summary>
        /// 出版社ID PublisherID
        /// </summary>
        public uint PublisherID
        {
            set
            {
                this.publisherID = value;
            }
            get
            {
                return (this.publisherID);
            }
        }
        /// <summary>
        /// 资源名称在资源名称块的偏移 NameRAddress
        /// </summary>
        public uint NameRAddress
        {
            set
            {
                this.nameRAddress = value;
            }
            get
            {
                return (this.nameRAddress);
            }
        }
        /// <summary>
        /// 资源名称块长度 NameLength
        /// </summary>
        private uint nameLength;
        /// <summary>
        /// 资源名称块长度 NameLength
        /// </summary>
        public uint NameLength
        {
            get
            {
                // This is recomputed on every read as the GB2312 byte count, not the character
                // count. For example, two Chinese characters give 4. The name block offsets are
                // built by summing this value, so it must use the same encoding as the writer.
                this.nameLength = (uint)(System.Text.Encoding.GetEncoding("GB2312").GetByteCount(name));
                return (this.nameLength);
            }
        }

        /// <summary>
        /// 摘要 ContentSummary
        /// </summary>
        private string contentSummary = string.Empty;
        /// <summary>
        /// 摘要 ContentSummary
        /// </summary>
        public string ContentSummary
        {
            set
            {
                this.contentSummary = value;
            }
            get
            {
                return (this.contentSummary);
            }
        }
        /// <summary>
        /// 摘要在摘要块的偏移 ContentSummaryRAddress
        /// </summary>
        private uint contentSummaryRAddress;
        /// <summary>
        /// 摘要在摘要块的偏移 ContentSummaryRAddress
        /// </summary>
        public uint ContentSummaryRAddress
        {
            set
            {
                this.contentSummaryRAddress = value;
            }
            get
            {
                return (this.contentSummaryRAddress);
            }
        }
        /// <summary>
        /// 摘要在摘要块的长度 ContentSummaryLength
        /// </summary>
        private uint contentSummaryLength;
        /// <summary>
        /// 摘要在摘要块的长度 ContentSummaryLength
        /// </summary>
        public uint ContentSummaryLength
        {
            get
            {
                // This is the GB2312 byte length of the summary, recomputed on each read. The
                // running summary offsets in the caller are sums of this value.
                this.contentSummaryLength = (uint)(System.Text.Encoding.GetEncoding("GB2312").GetByteCount(contentSummary));
                return (this.contentSummaryLength);
            }
        }
        /// <summary>
        /// 教师ID TeacherId  4byte 48~51
        /// </summary>
        private uint teacherId;
        /// <summary>
        /// 教师ID TeacherId
        /// </summary>
        public uint TeacherId
        {
            set
            {
                this.teacherId = value;
            }
            get
            {
                return (this.teacherId);
            }
        }
        /// <summary>
        /// 知识模块ID ResModule  4byte 52~55
        /// </summary>
        private uint resModule;
        /// <summary>
        /// 知识模块ID ResModule
        /// </summary>
        public uint ResModule
        {
            set
            {
                this.resModule = value;
            }
            get
            {
                return (this.resModule);
            }
        }
        /// <summary>
        /// 资源类别ID ResCategory  4byte 56~59
        /// </summary>
        private uint resCategory;
        /// <summary>
        /// 资源类别ID ResCategory
        /// </summary>
        public uint ResCategory
        {
            set
            {
                this.resCategory = value;
            }
            get
            {
                return (this.resCategory);
            }
        }
        /// <summary>
        /// 标识 1新资源 0 IsRecentlyUpdate  4byte 60~63
        /// </summary>
        private uint isRecentlyUpdate;
        /// <summary>
        /// 标识 1新资源 0 IsRecentlyUpdate
        /// </summary>
        public uint IsRecentlyUpdate
        {
            set
            {
                this.isRecentlyUpdate = value;
            }
            get
            {
                return (this.isRecentlyUpdate);
            }
        }
        /// <summary>
        /// 资源类型 ResType  4byte 64~67
        /// </summary>
        private byte[] resType = new byte[4];
        /// <summary>
        /// 资源类型 ResType
        /// </summary>
        public byte[] ResType
        {
            set
            {
                // The array is stored as given. WriteFile writes every byte of it, so it must hold
                // exactly 4 bytes or every later field in the record shifts.
                this.resType = value;
            }
            get
            {
                return (this.resType);
            }
        }
        /// <summary>
        /// 标识 1新资源 0 IsHaveIntro  4byte 68~71
        /// </summary>
        private uint isHaveIntro = 1;
        /// <summary>
        /// 标识 1新资源 0 IsHaveIntro
        /// </summary>
        public uint IsHaveIntro
        {
            set
            {
                this.isHaveIntro = value;
            }
            get
            {
                return (this.isHaveIntro);
            }
        }
        /// <summary>
        /// 保留 Reserved
        /// </summary>
        private byte[] reserved = new byte[52];

        /// <summary>
        /// 资源资源索引
        /// </summary>
        private uint resourceIndex;
        /// <summary>
        /// 资源资源索引
        /// </summary>
        /// <value>资源资源索引。</value>
        public uint ResourceIndex
        {
            set
            {
                this.resourceIndex = value;
            }
            get
            {
                return (this.resourceIndex);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">ID。</param>
        /// <param name="name">资源名称 Name。</param>
        /// <param name="nameRAddress">nameRAddress。</param>
        /// <param name="size">资源大小 Size。</param>
        /// <param name="schoolID">学校类别ID SchoolID。</param>
        /// <param name="gradeID">年级ID GradeID。</param>
        /// <param name="subjectID">科目ID SubjectID。</param>
        /// <param name="publisherID">出版社ID PublisherID。</param>
        /// <param name="contentSummary">摘要 ContentSummary。</param>
        /// <param name="contentSummaryRAddress">contentSummaryRAddress。</param>
        /// <param name="teacherId">教师ID TeacherId。</param>
        /// <param name="resModule">知识模块ID ResModule。</param>
        /// <param name="resCategory">资源类别ID ResCategory。</param>
        /// <param name="isRecentlyUpdate">标识 1新资源 0 IsRecentlyUpdate。</param>
        /// <param name="resType">资源类型 ResType。</param>
        /// <param name="isHaveIntro">标识 1新资源 0 IsHaveIntro。</param>
        /// <param name="resourceIndex">资源索引 ResourceIndex。</param>
        public Resource2_1(uint id, string name, uint nameRAddress, uint size, uint schoolID, uint gradeID, uint subjectID, uint publisherID, string contentSummary, uint contentSummaryRAddress, uint teacherId, uint resModule, uint resCategory, uint isRecentlyUpdate, int resType, uint isHaveIntro, uint resourceIndex)
        {
            // The tag has four ASCII letters, so it encodes to exactly the 4 bytes reserved for
            // StructID.
            StructID = "reso";
            ID = id;
            Name = name;
            NameRAddress = nameRAddress;
            Size = size;
            SchoolID = schoolID;
            GradeID = gradeID;
            SubjectID = subjectID;
            PublisherID = publisherID;
            ContentSummary = contentSummary;
            ContentSummaryRAddress = contentSummaryRAddress;
            TeacherId = teacherId;
            ResModule = resModule;
            ResCategory = resCategory;
            // The flag fields are assigned to the backing fields directly; the property setters do
            // the same thing.
            this.isRecentlyUpdate = isRecentlyUpdate;
            // An int becomes 4 bytes in machine byte order, which on Windows is little-endian.
            // This keeps ResType at 4 bytes, bytes 64~67.
            ResType = BitConverter.GetBytes(resType);
            this.isHaveIntro = isHaveIntro;
            ResourceIndex = resourceIndex;
        }
        /// <summary>
        /// 把资源的所用信息写到文件
        /// </summary>
        /// <param name="binaryWriter">二进制写入器</param>
        /// <param name="resourceAddress">资源块地址</param>
        /// <param name="nameAddress">名称块地址</param>
        /// <param name="contentSummaryAddress">摘要块地址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceAddress, uint nameAddress, uint contentSummaryAddress)
        {
            //移动位置到StructID 4byte 0~3
            binaryWriter.BaseStream.Position = resourceAddress;
            // The writer was created with GB2312, so the 4 ASCII characters become 4 bytes, not 8.
            binaryWriter.Write(StructID.ToCharArray());
            //本结构大小StructSize 4byte 4~7
            binaryWriter.Write(StructSize);
            //资源ID ID 4byte 8~11
            binaryWriter.Write(ID);
            //资源名称在资源名称块的偏移 NameRAddress  4byte 12~15
            binaryWriter.Write(NameRAddress);
            //资源名称块长度 NameLength 4byte 16~19
            binaryWriter.Write(NameLength);
            //资源大小 Size  4byte 20~23
            binaryWriter.Write(Size);
            //学校类别ID SchoolID  4byte 24~27
            binaryWriter.Write(SchoolID);
            //年级ID GradeID  4byte 28~31
            binaryWriter.Write(GradeID);
            //科目ID SubjectID  4byte 32~35
            binaryWriter.Write(SubjectID);
            //出版社ID PublisherID  4byte 36~39
            binaryWriter.Write(PublisherID);
            //摘要在摘要块的偏移 ContentSummaryRAddress 4byte 40~43
            binaryWriter.Write(ContentSummaryRAddress);
            //摘要在摘要块的长度 ContentSummaryLength 4byte 44~47
            binaryWriter.Write(ContentSummaryLength);
            //教师ID TeacherId  4byte 48~51
            binaryWriter.Write(TeacherId);
            //知识模块ID ResModule  4byte 52~55
            binaryWriter.Write(ResModule);
            //资源类别ID ResCategory  4byte 56~59
            binaryWriter.Write(ResCategory);
            //标识 1新资源 0老资源 IsRecentlyUpdate  4byte 60~63
            binaryWriter.Write(IsRecentlyUpdate);
            //资源类型ResType 4byte 64~67
            binaryWriter.Write(ResType);
            //标识 1新资源 0老资源(兼容v2.0) IsHaveIntro 4byte 68~71
            binaryWriter.Write(IsHaveIntro);
            //资源资源索引 4byte 72~75
            binaryWriter.Write(ResourceIndex);
            //保留 Reserved 52byte
            binaryWriter.Write(reserved);
            //数据块写入===============
            //移动位置到资源名称块
            binaryWriter.BaseStream.Position = nameAddress;
            //写入名称数据
            binaryWriter.Write(Name.ToCharArray());
            //移动位置到摘要名称块
            binaryWriter.BaseStream.Position = contentSummaryAddress;
            //写入摘要数据
            binaryWriter.Write(ContentSummary.ToCharArray());
        }
    }
}
