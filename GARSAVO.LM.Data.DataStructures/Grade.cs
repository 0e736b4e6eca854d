/*
 * Resolves grade IDs to names through the local grade cache table, whose name column is _Name.
 * GetGrade always returns a Grade object and falls back to the name 未知 on any failure. The integer
 * overload of GetGradeName instead returns the raw cell value or null.
 */
using System;
using GARSAVO.LM.LocalDataProviders.Caches;
using System.Data;



namespace GARSAVO.LM.Data.DataStructures
{
    /// <summary>
    /// 年级
    /// </summary>
    public class Grade
    {
        private int id;//ID
        private string name=string.Empty;//名称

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
        /// 根据ID从缓存中获取指定的Grade
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Grade GetGrade(object id)
        {
            Grade grade = new Grade();

            if (id != DBNull.Value && id != null&&!string.IsNullOrEmpty(id.ToString()))
            {
                try
                {
                    // If the ID cannot be converted, the catch below leaves id at 0; if it
                    // converts but no row matches, id keeps the converted value, so "7" with no
                    // matching row gives ID 7 and the name 未知.
                    grade.id = Convert.ToInt32(id);
                    DataRow dataRow = LocalCache.GradeCache.Rows.Find(grade.id);

                    if (dataRow != null && dataRow["_Name"] != DBNull.Value && dataRow["_Name"] != null)
                    {
                        grade.name = dataRow["_Name"].ToString();
                    }
                    else
                    {
                        grade.name = "未知";
                    }
                }
                catch
                {
                    grade.name = "未知";
                }
            }
            else
            {
                grade.name = "未知";
            }

            return grade;
        }

        /// <summary>
        /// 获取指定Grade的名称
        /// </summary>
        /// <param name="grade"></param>
        /// <returns></returns>
        public static string GetGradeName(Grade grade)
        {
            if (grade == null)
            {
                return "未知";
            }

            return grade.name;
        }

        /// <summary>
        /// 根据ID从缓存中获取指定的Grade的名称
        /// </summary>
        /// <param name="gradeid"></param>
        /// <returns></returns>
        public static object GetGradeName(int gradeid)
        {
            // Zero is treated as no grade and returns null without touching the cache.
            if (gradeid != 0)
            {
                try
                {
                    DataRow dataRow = LocalCache.GradeCache.Rows.Find(gradeid);

                    if (dataRow != null && dataRow["_Name"] != DBNull.Value && dataRow["_Name"] != null)
                    {
                        // Returns the cell object unconverted; a missing row, an empty name or an
                        // exception from the lookup all end in null.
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
