using System.IO;
using System.Text;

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

    //            tag rst dat 块数据结构大小
    //            资源属性
    //                    校验和              checksum
    //                    索引                index
    //                    资源名称地址        eba(资源名称地址 + 资源名称的长度)
    //                    出版社地址          pca
    //                    教师                tca
    //                    更新时间地址        uta
    //                    IBSN                ibsna
    //                    资源地址            uria
    //                    ID                  ida
    //                    版本地址            va
    //                    资源名称            string
    //                    出版社              string
    //                    教师                string
    //                    更新时间            string
    //                    ISBN                ibsn
    //                    资源地址            string
    //                    ID                  string
    //                    版本                string

    #endregion

    /// <summary>
    /// 从本地缓存层得到的资源对象，资源用于搜索信息的完善
    /// </summary>
    public class DARResourceV1_0
    {
        private DARResourceAttributeInfoV1_0 daResourceAttributeInfoV1_0 = new DARResourceAttributeInfoV1_0();
        /// <summary>
        /// 资源属性对象
        /// </summary>
        public DARResourceAttributeInfoV1_0 ResourceInfo
        {
            get { return daResourceAttributeInfoV1_0; }
        }

        /// <summary>
        /// 存储资源的结构长度
        /// </summary>
        public uint StructSize
        {
            // The size is the fixed attribute struct, plus the GB2312 byte length of each of the
            // eight strings, plus 4 bytes for the trailing Index. It must agree with the bytes
            // WriteFile emits.
            get { return DARResourceAttributeInfoV1_0.StructSize + (uint)Encoding.GetEncoding("GB2312").GetByteCount(name) + (uint)Encoding.GetEncoding("GB2312").GetByteCount
                (publisher) + (uint)Encoding.GetEncoding("GB2312").GetByteCount(teacher) + (uint)Encoding.GetEncoding("GB2312").GetByteCount(updateTime) +
                (uint)Encoding.GetEncoding("GB2312").GetByteCount(isbn) + (uint)Encoding.GetEncoding("GB2312").GetByteCount(uri) + (uint)Encoding.GetEncoding("GB2312").
                GetByteCount(id) + (uint)Encoding.GetEncoding("GB2312").GetByteCount(edition) + 4; }
        }

        private string name = string.Empty;
        /// <summary>
        /// 资源名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string publisher = string.Empty;
        /// <summary>
        /// 出版者
        /// </summary>
        public string Publisher
        {
            get { return publisher; }
            set { publisher = value; }
        }

        private string teacher = string.Empty;
        /// <summary>
        /// 教材编写者名称
        /// </summary>
        public string Teacher
        {
            get { return teacher; }
            set { teacher = value; }
        }

        private string updateTime= string.Empty;
        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }

        private string isbn = string.Empty;
        /// <summary>
        /// ISBN
        /// </summary>
        public string ISBN
        {
            get { return isbn; }
            set { isbn = value; }
        }

        private string uri = string.Empty;
        /// <summary>
        /// 资源地址
        /// </summary>
        public string Uri
        {
            get { return uri; }
            set { uri = value; }
        }

        private string id = string.Empty;
        /// <summary>
        /// 资源ID
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string edition = string.Empty;
        /// <summary>
        /// 资源版本
        /// </summary>
        public string Edition
        {
            get { return edition; }
            set { edition = value; }
        }

        private uint index;
        /// <summary>
        /// 资源在索引块中的数组下标
        /// </summary>
        public uint Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">资源名称</param>
        /// <param name="publisher">出版者</param>
        /// <param name="teacher">教材编写者名称</param>
        /// <param name="updateTime">更新时间</param>
        /// <param name="isbn">ISBN</param>
        /// <param name="uri">资源地址</param>
        /// <param name="id">资源ID</param>
        /// <param name="edition">资源版本</param>
        /// <param name="index">资源在索引块中的数组下标</param>
        public DARResourceV1_0(string name, string publisher, string teacher,
            string updateTime, string isbn, string uri, string id, string edition, uint index)
        {
            this.name = name;
            this.Publisher = publisher;
            this.Teacher = teacher;
            this.UpdateTime = updateTime;
            this.ISBN = isbn;
            this.Uri = uri;
            this.ID = id;
            this.Edition = edition;
            this.Index = index;
            // The relative offsets chain together. Each string starts where the previous one ends,
            // and the first starts just after the attribute struct. For example, a 10-byte name
            // puts the publisher at StructSize + 10.
            this.daResourceAttributeInfoV1_0.NameRAddress = DARResourceAttributeInfoV1_0.StructSize;
            this.daResourceAttributeInfoV1_0.PublisherRAddress = daResourceAttributeInfoV1_0.NameRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.name);
            this.daResourceAttributeInfoV1_0.TeacherRAddress = daResourceAttributeInfoV1_0.PublisherRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.publisher);
            this.daResourceAttributeInfoV1_0.UpdateTimeRAddress = daResourceAttributeInfoV1_0.TeacherRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.teacher);
            this.daResourceAttributeInfoV1_0.ISBNRAddress = daResourceAttributeInfoV1_0.UpdateTimeRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.updateTime);
            this.daResourceAttributeInfoV1_0.UriRAddress = daResourceAttributeInfoV1_0.ISBNRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.isbn);
            this.daResourceAttributeInfoV1_0.IDRAddress = daResourceAttributeInfoV1_0.UriRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.uri);
            this.daResourceAttributeInfoV1_0.VersionRAddress = daResourceAttributeInfoV1_0.IDRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.id);
            // This attribute Index is the end offset of the edition string, not the array index
            // stored in this object's Index.
            this.daResourceAttributeInfoV1_0.Index = daResourceAttributeInfoV1_0.VersionRAddress + (uint)Encoding.GetEncoding("GB2312").GetByteCount(this.edition);
        }

        /// <summary>
        /// The strings must be written in the same order as the offsets computed in the
        /// constructor.
        /// </summary>
        public void WriteFile(BinaryWriter binaryWriter, uint resourceAddress)
        {//写入资源
            binaryWriter.BaseStream.Position = resourceAddress;
            daResourceAttributeInfoV1_0.WriteFile(binaryWriter, resourceAddress);
            //写入资源名称
            binaryWriter.Write(Name.ToCharArray());
            //写入出版社名称
            binaryWriter.Write(Publisher.ToCharArray());
            //写入教师名称
            binaryWriter.Write(Teacher.ToCharArray());
            //写入更新名称
            binaryWriter.Write(UpdateTime.ToCharArray());
            //写入ISBN名称
            binaryWriter.Write(ISBN.ToCharArray());
            //写入资源地址名称
            binaryWriter.Write(Uri.ToCharArray());
            //写入ID名称
            binaryWriter.Write(ID.ToCharArray());
            //写入版本名称
            binaryWriter.Write(Edition.ToCharArray());
            // The trailing 4 bytes counted in StructSize.
            binaryWriter.Write(Index);
        }
    }
}
