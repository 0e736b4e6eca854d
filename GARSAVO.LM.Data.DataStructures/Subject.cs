/*
 * Resolves subject IDs to names through the local subject cache table and its _Name column.
 * GetSubject never returns null: an empty ID, a missing row, an empty name or a thrown exception
 * each leave the name 未知. GetSubjectName(int) instead returns the raw cell or null.
 */
using System;
using GARSAVO.LM.LocalDataProviders.Caches;
using System.Data;




namespace GARSAVO.LM.Data.DataStructures
{
    /// <summary>
    /// 科目数据结构
    /// </summary>
    public class Subject
    {
        private int id;//ID
        private string name = string.Empty;//名称

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// 根据ID从缓存中获取指定的Subject
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Subject GetSubject(object id)
        {
            Subject subject = new Subject();

            // DBNull, null and IDs whose text is empty skip the lookup and give ID 0 with the name
            // 未知.
            if (id != DBNull.Value && id != null && !string.IsNullOrEmpty(id.ToString()))
            {
                try
                {
                    // Convert.ToInt32 throws on text such as "abc"; the catch below then leaves id
                    // at 0 and sets the name to 未知.
                    subject.id = Convert.ToInt32(id);
                    DataRow dataRow = LocalCache.SubjectCache.Rows.Find(subject.id);

                    if (dataRow != null && dataRow["_Name"] != DBNull.Value && dataRow["_Name"] != null)
                    {
                        subject.name = dataRow["_Name"].ToString();
                    }
                    else
                    {
                        subject.name = "未知";
                    }
                }
                catch
                {
                    subject.name = "未知";
                }
            }
            else
            {
                subject.name = "未知";
            }

            return subject;
        }

        /// <summary>
        /// 获取指定Subject的名称
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static string GetSubjectName(Subject subject)
        {
            if (subject == null)
            {
                // Returns the same placeholder GetSubject uses, so callers get 未知 whether the
                // subject is null or was not found in the cache.
                return "未知";
            }

            return subject.name;
        }

        /// <summary>
        /// 根据ID从缓存中获取指定的Subject的名称
        /// </summary>
        /// <param name="subjectid"></param>
        /// <returns></returns>
        public static object GetSubjectName(int subjectid)
        {
            // Zero counts as no subject; unlike the object overload, every miss here returns null
            // rather than 未知.
            if (subjectid != 0)
            {
                try
                {
                    DataRow dataRow = LocalCache.SubjectCache.Rows.Find(subjectid);

                    if (dataRow != null && dataRow["_Name"] != DBNull.Value && dataRow["_Name"] != null)
                    {
                        return dataRow["_Name"];
                    }
                }
                catch
                {
                }
            }

            return null;
        }
    }
}
