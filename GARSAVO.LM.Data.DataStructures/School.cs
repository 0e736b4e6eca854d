/*
 * Wraps one school's ID and name looked up in LocalCache.SchoolCache. GetSchool always returns an
 * object and falls back to the name 未知 whenever the ID is empty, cannot be converted, is not found
 * or has no name. GetSchoolName also gives 未知 for a null school.
 */
using System;
using System.Data;

using GARSAVO.LM.LocalDataProviders.Caches;

namespace GARSAVO.LM.Data.DataStructures
{
    /// <summary>
    /// 学校数据结构
    /// </summary>
    public class School
    {
        /// <summary> 学校名称 </summary>
        private string name = String.Empty;
        /// <summary> 学校ID</summary>
        private int id;

        /// <summary> 学校ID</summary>
        public int ID
        {
            get
            {
                return this.id;
            }
        }

        /// <summary> 学校名称 </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// 返回学校对象
        /// </summary>
        /// <param name="id">学校ID</param>
        /// <returns>学校对象</returns>
        public static School GetSchool(object id)
        {
            School school = new School();

            // Null, DBNull and any id whose ToString is empty skip the lookup and produce ID 0
            // with the name 未知.
            if (id != DBNull.Value && id != null
                && !string.IsNullOrEmpty(id.ToString()))
            {
                try
                {
                    // If the conversion throws, for example for "abc", id stays 0 and the catch
                    // sets the name to 未知.
                    school.id = Convert.ToInt32(id);
                    // By this point the ID is already stored, so an ID that is not found keeps its
                    // number but gets the name 未知.
                    DataRow row = LocalCache.SchoolCache.Rows.Find(school.id);
                    // A found row with a null or DBNull _Name also falls back to 未知.
                    if (row != null && row["_Name"] != DBNull.Value && row["_Name"] != null)
                    {
                        school.name = row["_Name"].ToString();
                    }
                    else
                    {
                        school.name = "未知";
                    }
                }
                catch
                {
                    // This also covers Find throwing, for instance when SchoolCache has no primary
                    // key.
                    school.name = "未知";
                }
            }
            else
            {
                school.name = "未知";
            }

            return school;
        }

        /// <summary>
        /// 返回学校名称
        /// </summary>
        /// <param name="school">学校对象</param>
        /// <returns>学校名称</returns>
        public static string GetSchoolName(School school)
        {
            // A null school gives 未知, the same text GetSchool uses for unknown schools.
            if (school == null)
            {
                return "未知";
            }

            return school.name;
        }
    }
}
