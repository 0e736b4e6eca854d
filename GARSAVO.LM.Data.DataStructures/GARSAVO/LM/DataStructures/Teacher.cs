/*
 * Builds read-only teacher objects from rows of the local teacher cache table, looked up by
 * primary key. GetTeacher returns null when the ID is empty, when no row matches or when a column
 * conversion fails, and GetTeacherName turns a null teacher into the text 未知.
 */
using System;
using System.Data;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Data.DataStructures;



namespace GARSAVO.LM.DataStructures
{
    /// <summary>
    /// 作者
    /// </summary>
    public class Teacher
    {
        private int id;//ID,实际保存国家ID

        private string name = string.Empty;

        private School school;//学校
        private string baseIntro = string.Empty;//简介
        private string profile = string.Empty;//简介
        private string imagePath = string.Empty;//头像路径

        /// <summary>
        /// ID,实际保存国家ID
        /// </summary>
        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// 所属学校
        /// </summary>
        public School School
        {
            get { return school; }
        }

        /// <summary>
        /// 简介
        /// </summary>
        public string BaseIntro
        {
            get { return baseIntro; }
        }

        /// <summary>
        /// 简介
        /// </summary>
        public string Profile
        {
            get { return profile; }
        }

        /// <summary>
        /// 头像路径
        /// </summary>
        public string ImagePath
        {
            get { return imagePath; }
        }

        /// <summary>
        /// 根据ID从缓存中获取指定的Teacher
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Teacher GetTeacher(object id)
        {
            if (id == DBNull.Value || id == null || string.IsNullOrEmpty(id.ToString()))
            {
                return null;
            }

            // Rows.Find needs a primary key on the cached table, and this lookup sits outside the
            // try block, so an exception it raises reaches the caller instead of becoming null.
            DataRow dataRow = LocalCache.TeacherCache.Rows.Find(id);

            if (dataRow == null)
            {
                return null;
            }

            try
            {
                Teacher teacher = new Teacher();

                // Columns are read by position: 0 name, 1 the value passed to School.GetSchool, 2
                // short intro, 3 profile, 4 image path.
                teacher.id = CustomConvert.ToInt(id);
                teacher.name = CustomConvert.ToString(dataRow[0]);
                teacher.school = School.GetSchool(dataRow[1]);
                // Replaces the four-character text \r\n stored in the cache with an actual
                // carriage return and line feed.
                teacher.baseIntro = CustomConvert.ToString(dataRow[2]).Replace("\\r\\n", "\r\n");
                teacher.profile = CustomConvert.ToString(dataRow[3]).Replace("\\r\\n", "\r\n");
                teacher.imagePath = CustomConvert.ToString(dataRow[4]);

                return teacher;
            }
            catch
            {
                // Any failure while converting the row gives null rather than a partly filled
                // teacher.
                return null;
            }
        }

        /// <summary>
        /// 获取指定Teacher的姓名
        /// </summary>
        /// <param name="teacher"></param>
        /// <returns></returns>
        public static string GetTeacherName(Teacher teacher)
        {
            if (teacher == null)
            {
                return "未知";
            }

            return teacher.name;
        }
    }
}
