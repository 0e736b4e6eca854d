/*
 * Builds a read-only snapshot of one resource row held in LocalCache.ResourceCache.
 * GetDataRowResource finds the row by primary key, converts each column into a private field, and
 * turns the school, teacher, grade, subject and publisher ID columns into objects through each of
 * those types' own static lookups. Every public property only returns its field, and nothing but
 * the factory assigns those fields. An empty id, a missing row or any exception during conversion
 * gives null rather than a partly filled object.
 */
using System;
using System.Data;
using System.Windows.Forms;

using GARSAVO.LM.DataStructures;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.Data.DataStructures
{
    /// <summary>
    /// 数据库行资源
    /// </summary>
    public class DataRowResource
    {
        /// <summary> 资源ID </summary>
        private int id;
        /// <summary>
        /// 名称
        /// </summary>
        private string name = String.Empty;
        /// <summary>
        /// 内部名
        /// </summary>
        private string innerName =String.Empty;
        /// <summary>
        /// 文件名
        /// </summary>
        private string fileName = String.Empty;
        /// <summary> 类型 </summary>
        private int type;
        /// <summary> 大小 </summary>
        private long size;
        /// <summary> 更新时间 </summary>
        private DateTime updatetime;
        /// <summary> 标准书号 </summary>
        private string isbn = String.Empty;
        /// <summary> 版本 </summary>
        private string edition = String.Empty;
        /// <summary> 学校 </summary>
        private School school;
        /// <summary> 讲课人 </summary>
        private Teacher teacher;
        /// <summary> 年级 </summary>
        private Grade grade;
        /// <summary> 学科 </summary>
        private Subject subject;
        /// <summary> 出版社 </summary>
        private Publisher publisher;
        /// <summary> 内容简介 </summary>
        private string contentSummary = String.Empty;
        /// <summary> 图片路径 </summary>
        private string imagePath = String.Empty;
        /// <summary> 是否为讲课资源 </summary>
        private bool lecture;
        /// <summary> 内容更新 </summary>
        private bool contentUpdate;
        /// <summary> 本地资源路径(HTML,VB) </summary>
        private string localResourcePath = String.Empty;

        /// <summary> 状态 </summary>
        private int state;
        /// <summary> 下载优先级 </summary>
        private int downloadPriority;

        /// <summary> 下载进度 </summary>
        private double downloadProgress;
        /// <summary> 下载完成时间 </summary>
        private DateTime downloadFinishedTime;
        /// <summary> 资源来源（0表数据库资源）</summary>
        private int dataSource;

        /// <summary> 资源ID </summary>
        public int ID
        {
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// 内部名
        /// </summary>
        public string InnerName
        {
            get
            {
                return this.innerName;
            }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        /// <summary> 类型 </summary>
        public int Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary> 大小 </summary>
        public long Size
        {
            get
            {
                return this.size;
            }
        }

        /// <summary> 更新时间 </summary>
        public DateTime Updatetime
        {
            get
            {
                return this.updatetime;
            }
        }

        /// <summary> 标准书号 </summary>
        public string ISBN
        {
            get
            {
                return this.isbn;
            }
        }

        /// <summary> 版本 </summary>
        public string Edition
        {
            get
            {
                return this.edition;
            }
        }

        /// <summary> 学校 </summary>
        public School School
        {
            get
            {
                return this.school;
            }
        }

        /// <summary> 讲课人 </summary>
        public Teacher Teacher
        {
            get
            {
                return this.teacher;
            }
        }

        /// <summary> 年级 </summary>
        public Grade Grade
        {
            get
            {
                return this.grade;
            }
        }

        /// <summary> 学科 </summary>
        public Subject Subject
        {
            get
            {
                return this.subject;
            }
        }

        /// <summary> 出版社 </summary>
        public Publisher Publisher
        {
            get
            {
                return this.publisher;
            }
        }

        /// <summary> 内容简介 </summary>
        public string ContentSummary
        {
            get
            {
                return this.contentSummary;
            }
        }

        /// <summary> 图片路径 </summary>
        public string ImagePath
        {
            get
            {
                return this.imagePath;
            }
        }

        /// <summary> 是否为讲课资源 </summary>
        public bool Lecture
        {
            get
            {
                return this.lecture;
            }
        }

        /// <summary> 内容更新 </summary>
        public bool ContentUpdate
        {
            get
            {
                return this.contentUpdate;
            }
        }

        /// <summary> 本地资源路径(HTML,VB) </summary>
        public string LocalResourcePath
        {
            get
            {
                return this.localResourcePath;
            }
        }

        /// <summary> 状态 </summary>
        public int State
        {
            get
            {
                return this.state;
            }
        }

        /// <summary> 下载优先级 </summary>
        public int DownloadPriority
        {
            get
            {
                return this.downloadPriority;
            }
        }

        /// <summary> 下载进度 </summary>
        public double DownloadProgress
        {
            get
            {
                return this.downloadProgress;
            }
        }

        /// <summary> 下载完成时间 </summary>
        public DateTime DownloadFinishedTime
        {
            get
            {
                return this.downloadFinishedTime;
            }
        }

        /// <summary> 资源来源 </summary>
        public int DataSource
        {
            get
            {
                return this.dataSource;
            }
        }

        /// <summary>
        /// 获取DBDataRowResource
        /// </summary>
        /// <param name="id">资源ID</param>
        /// <returns></returns>
        public static DataRowResource GetDataRowResource(Object id)
        {
            // Null, DBNull and any id whose ToString is empty return null before the cache is
            // touched. Callers can therefore pass a raw column value, such as a foreign-key cell,
            // straight in.
            if (id == DBNull.Value || id == null
                || string.IsNullOrEmpty(id.ToString()))
            {
                return null;
            }

            // The lookup and every conversion sit inside this try. The empty catch below turns any
            // exception into the null at the end, so a caller sees the same result for a row that
            // fails to convert as for one that is not there.
            try
            {
                // Rows.Find searches by the table's primary key. A null result skips the copy and
                // falls through to return null. If ResourceCache has no primary key, Find throws
                // and the catch also yields null.
                DataRow row = LocalCache.ResourceCache.Rows.Find(id);
                // The object is created before the row check, but it is only returned from inside
                // the branch below.
                DataRowResource dbResource = new DataRowResource();
                if (row != null)
                {
                    // ID comes from the argument, converted with CustomConvert.ToInt, not from a
                    // column of the row.
                    dbResource.id = CustomConvert.ToInt(id);
                    dbResource.name = CustomConvert.ToString(row["_Name"]);
                    dbResource.type = CustomConvert.ToInt(row["_Type"]);
                    dbResource.size = CustomConvert.ToLong(row["_Size"]);
                    // Updatetime is filled from the _AddTime column.
                    dbResource.updatetime = CustomConvert.ToDateTime(row["_AddTime"]);
                    dbResource.isbn = CustomConvert.ToString(row["_ISBN"]);
                    // Stored text holds the two-character sequences backslash-r and backslash-n
                    // literally. Replace turns each such pair into a real carriage return and line
                    // feed. For example, the stored A\r\nB (six characters) becomes A, CR, LF, B.
                    dbResource.edition = (CustomConvert.ToString(row["_Edition"]).Replace

("\\r\\n", "\r\n"));
                    // Each related object comes from its type's static lookup on the ID column.
                    // School.GetSchool, for one, returns a School named 未知 rather than null when
                    // the ID is empty or not found.
                    dbResource.school = School.GetSchool(row["_SchoolID"]);
                    dbResource.teacher = Teacher.GetTeacher(row["_TeacherID"]);
                    dbResource.grade = Grade.GetGrade(row["_GradeID"]);
                    dbResource.subject = Subject.GetSubject(row["_SubjectID"]);
                    dbResource.publisher = Publisher.GetPublisher(row["_PublisherID"]);
                    // Same escape rewrite as for Edition, so multi-line summaries come out with
                    // real line breaks.
                    dbResource.contentSummary = (CustomConvert.ToString(row["_ContentSummary"]).Replace("\\r\\n", "\r\n"));
                    dbResource.imagePath = CustomConvert.ToString(row["_ImagePath"]);
                    dbResource.lecture = CustomConvert.ToBool(row["_Lecture"]);
                    dbResource.localResourcePath = CustomConvert.ToString(row["_LocalResourcePath"]);
                    dbResource.state = CustomConvert.ToInt(row["_State"]);
                    dbResource.downloadPriority = CustomConvert.ToInt(row["_DownloadPriority"]);
                    // The progress and finish time come from the _Progress and _FinishedTime
                    // columns, whose names differ from the properties they feed.
                    dbResource.downloadProgress = CustomConvert.ToDouble(row["_Progress"]);
                    dbResource.downloadFinishedTime = CustomConvert.ToDateTime(row["_FinishedTime"]);
                    dbResource.dataSource = CustomConvert.ToInt(row["_DataSource"]);

                    // Reached only when the row exists and every column conversion has succeeded.
                    return dbResource;
                }
            }
            catch (Exception)
            {
            }

            // Reached for a missing row or after an exception swallowed by the catch.
            return null;
        }
    }
}
