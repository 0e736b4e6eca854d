/*
 * Extension methods that read a resource's ID, licence flag and download state from grid rows,
 * data rows or the cached resource table, and write attribute values back into the cached tables
 * holding that resource. Writes run under a single lock. They update LocalCache.ResourceCache and
 * each table of LocalCache.CurrentDataSet by primary key, then process pending window messages.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Utilities
{
    public static class ServiceAuxiliaryUtilities
    {
        /// <summary>
        /// Lock shared by every SetResourceAttributeValue call, so concurrent updates run one at a
        /// time.
        /// </summary>
        static Object obj = new Object();

        /// <summary>
        /// 获取行资源ID
        /// </summary>
        public static Int64 GetResourceID(this DataGridViewRow dataGridViewRow)
        {
            // Reads the first cell, so the ID column must stay first in the grid.
            return CustomConvert.ToLong(dataGridViewRow.Cells[0].Value);
        }

        /// <summary>
        /// 获取资源ID
        /// </summary>
        public static Int64 GetResourceID(this DataRow dateRow)
        {
            try
            {
                return CustomConvert.ToLong(dateRow["_ID"]);
            }
            catch
            {
                // Any failure, such as a row without an _ID column, yields -1 instead of an
                // exception.
                return -1;
            }
        }

        /// <summary>
        /// 判断是否有授权
        /// </summary>
        public static Boolean HasLecture(this DataRow dataRow)
        {
            // Only the value 1 counts as licensed; any other value gives false.
            if (CustomConvert.ToInt(dataRow["_HASLECTURE"]) == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取资源状态
        /// </summary>
        public static ResourceState GetResourceState(this DataGridViewRow dataGridViewRow)
        {
            if (dataGridViewRow == null)
                return ResourceState.Null;

            Object obj = dataGridViewRow.Cells["clmDownloadState"].Value;
            // A DBNull or null cell maps to ResourceState.Null; any other value is converted to
            // int and cast, so a number outside the enum still becomes a ResourceState.
            if (obj == DBNull.Value || obj == null)
                obj = ResourceState.Null;
            return (ResourceState)Convert.ToInt32(obj);
        }

        /// <summary>
        /// 获取资源状态
        /// </summary>
        public static ResourceState GetResourceState(this Int64 resourceID)
        {
            // Rows.Find searches by primary key, so the cache table needs one on the resource ID.
            DataRow lcRows = LocalCache.ResourceCache.Rows.Find(resourceID);
            if (lcRows == null)
                return ResourceState.Null;

            Object obj = lcRows["_State"];
            if (obj == DBNull.Value || obj == null)
                obj = ResourceState.Null;
            return (ResourceState)Convert.ToInt32(obj);
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        public static void SetResourceAttributeValue(this Int64 resourceID, String attribute, Object value)
        {
            lock (obj)
            {
                DataRow dr = null;

                //设置
                if (LocalCache.ResourceCache != null)
                {
                    dr = LocalCache.ResourceCache.Rows.Find(resourceID);
                    if (dr != null)
                    {
                        // The column named by attribute must exist in the row's table, or the
                        // indexer throws.
                        dr[attribute] = value;
                    }
                }

                if (LocalCache.CurrentDataSet != null)
                {
                    // Every table is searched, so a resource present in several tables is updated
                    // in each one.
                    for (int i = 0; i < LocalCache.CurrentDataSet.Tables.Count; i++)
                    {
                        if (LocalCache.CurrentDataSet.Tables[i] != null)
                        {
                            dr = LocalCache.CurrentDataSet.Tables[i].Rows.Find(resourceID);
                            if (dr != null)
                            {
                                dr[attribute] = value;
                            }
                        }
                    }
                }

                // Pending window messages are processed while the lock is still held.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 删除资源状态属性与进度条属性
        /// </summary>
        /// <param name="resourceID"></param>
        public static void DeleteResource(this Int64 resourceID)
        {
            // Both columns are reset to the enum value ResourceState.Null, not to DBNull.
            SetResourceAttributeValue(resourceID, "_State", ResourceState.Null);
            SetResourceAttributeValue(resourceID, "_Progress", ResourceState.Null);
        }
    }
}
