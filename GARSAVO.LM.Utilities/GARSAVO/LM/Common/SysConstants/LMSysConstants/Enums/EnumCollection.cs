/*
 * Holds every value of enum T as a read-only list, in the order Enum.GetValues returns them, with
 * typed indexing, position lookup and a membership test over that list.
 */
using System;
using System.Collections;
using System.Linq;

namespace GARSAVO.LM.Common.SysConstants.LMSysConstants.Enums
{
    /// <summary>
    /// 专门为枚举特做的标准泛型容器
    /// </summary>
    public class EnumCollection<T> : System.Collections.ReadOnlyCollectionBase
    {
        public EnumCollection()
        {
            // Enum.GetValues throws when T is not an enum, so constructing with a non-enum T fails
            // here.
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                this.InnerList.Add(item);
            }
        }

        public T this[int nIndex]
        {
            get
            {
                return (T)this.InnerList[nIndex];
            }
        }

        public int IndexOf(T t)
        {
            return this.InnerList.IndexOf(t);
        }


        public bool Contains(T t)
        {
            return this.InnerList.Contains(t);
        }
    }
}
