/*
 * Grade record with a group name; CompareTo orders grades by SN, so sorting a grade list follows
 * sequence numbers.
 */
using System;

namespace GARSAVO.LM.LocalDataProviders.Caches.DataStructures
{
    /// <summary>
    /// 年级得数据结构
    /// </summary>
    public class Grade : BaseObject , IComparable<Grade>
    {
        public string GroupName { get; set; }

        public int CompareTo(Grade other)
        {
            return this.SN.CompareTo(other.SN);
        }
    }
}
