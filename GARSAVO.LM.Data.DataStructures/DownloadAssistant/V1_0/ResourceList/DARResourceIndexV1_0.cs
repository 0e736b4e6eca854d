using System.IO;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList
{
    #region 资源下载管理器，列表文件格式说明

    //FileHeader
    //                校验和          checksum
    //                块信息对象      tag blx d 块数据结构大小（checksum + 块id）
    //                学科块          tag sjc d 块数据结构大小（checksum + 块id）
    //                出版社块        tag ccs d 块数据结构大小（checksum + 块id）
    //                索引块
    //                    字段：学段、学科、出版社、文件大小、是否更新、是否视频、资源存在的起始偏移结尾、资源的长度 
    //                        // - _SUBJECT   _SCHOOLID  _PUBLISHERID     _FILESIZE   _UPDATETIME      _NAME       _RESOURCEID - 
    //                        // - 学段        学科        出版社          文件大小      更新时间           名称        资源ID         -
    //                        //      |            |          |              |          |               |               |      -
    //                        // - unint       unint       unint           uint      uint            uint            uint    -
    //                    tag ity d 块数据结构大小（checksum + 索引数 * 块数据结构大小 + 资源存在的起始偏移 + 资源的长度）
    //                资源块
    //                    tag rsq d 块数据结构大小（checksum + 索引数 * 块数据结构大小 + 资源存在的起始偏移 + 资源的长度）

    #endregion

    public class DARResourceIndexV1_0
    {
        /// <summary>
        /// 校验和
        /// </summary>
        private uint checkSum = 44;


        /// <summary>
        /// Written as the first field of each index record.
        /// </summary>
        public uint CheckSum
        {
            get { return checkSum; }
            set { checkSum = value; }
        }
        /// <summary>
        /// 块数据结构大小
        /// </summary>
        public static uint StructSize
        {
            get { return structSize; }
        }
        /// <summary>
        /// 48 bytes per record: nine 4-byte values plus 12 reserved bytes.
        /// </summary>
        private static uint structSize = 48;

        //----以下部分是索引部分----
        /// <summary>
        /// 学段
        /// </summary>
        private uint gradeID;

        public uint GradeID
        {
            get { return gradeID; }
            set { gradeID = value; }
        }

        /// <summary>
        /// 出版社
        /// </summary>
        private uint publisherID;
        public uint PublisherID
        {
            get { return publisherID; }
            set { publisherID = value; }
        }

        /// <summary>
        /// 学科
        /// </summary>
        private uint subjectID;
        public uint SubjectID
        {
            get { return subjectID; }
            set { subjectID = value; }
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        private uint resourceSize;
        public uint ResourceSize
        {
            get { return resourceSize; }
            set { resourceSize = value; }
        }

        /// <summary>
        /// 最近是否更新
        /// </summary>
        private uint laterUpdate;
        public uint LaterUpdate
        {
            get { return laterUpdate; }
            set { laterUpdate = value; }
        }

        /// <summary>
        /// 资源是否最热(1)/普通(0)
        /// </summary>
        private uint hot;
        public uint Hot
        {
            get { return hot; }
            set { hot = value; }
        }
        /// <summary>
        /// 资源存储起始位置
        /// </summary>
        private uint resourceRAddress;
        public uint ResourceRAddress
        {
            get { return resourceRAddress; }
            set { resourceRAddress = value; }
        }
        /// <summary>
        /// 资源存储长度
        /// </summary>
        private uint resourcelength;

        public uint Resourcelength
        {
            get { return resourcelength; }
            set { resourcelength = value; }
        }
        /// <summary>
        /// 保留部分12
        /// </summary>
        private byte[] reserved = new byte[12];
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gradeID">学段</param>
        /// <param name="publisherID">出版社</param>
        /// <param name="subjectID">学科</param>
        /// <param name="resourceSize">文件大小</param>
        /// <param name="laterUpdate">最近是否更新</param>
        /// <param name="hot">资源是否最热(1)/普通(0)</param>
        /// <param name="resourceRAddress">资源存储起始位置</param>
        /// <param name="resourceLength">资源存储长度</param>
        public DARResourceIndexV1_0(uint gradeID, uint publisherID, uint subjectID, uint resourceSize, uint laterUpdate, uint hot, uint resourceRAddress, uint resourceLength)
        {
            this.gradeID = gradeID;
            this.publisherID = publisherID;
            this.subjectID = subjectID;
            this.resourceSize = resourceSize;
            this.laterUpdate = laterUpdate;
            this.hot = hot;
            this.resourceRAddress = resourceRAddress;
            this.resourcelength = resourceLength;
        }
        /// <summary>
        /// 写入文档
        /// </summary>
        /// <param name="binaryWriter">BinaryWriter对象</param>
        /// <param name="resourceIndexAddress">开始寻址</param>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceIndexAddress)
        {//写入资源索引块
            binaryWriter.BaseStream.Position = resourceIndexAddress;
            binaryWriter.Write(CheckSum);
            // The order of the written fields differs from the order of the constructor
            // parameters. A reader follows this write order.
            binaryWriter.Write(GradeID);
            binaryWriter.Write(SubjectID);
            binaryWriter.Write(PublisherID);
            binaryWriter.Write(ResourceSize);
            binaryWriter.Write(LaterUpdate);
            binaryWriter.Write(Hot);
            binaryWriter.Write(ResourceRAddress);
            binaryWriter.Write(Resourcelength);
            binaryWriter.Write(reserved);
        }
    }
}
