/*
 * Keeps a Hashtable's entries reachable by insertion position. Add and Remove update both the base
 * table and the public keys list. GetKey and GetValue read the i-th key from that list and look
 * its value back up in the table. Clear empties both together.
 */
using System.Collections.Generic;
using System.Collections;

namespace BrasaRio.WebControl.Class
{
    /// <summary>
    /// 添加HashtableKey类 使用下标找出键名项目
    /// </summary>
    public class NoSortHashtable : Hashtable
    {
        public ArrayList keys = new ArrayList();

        public NoSortHashtable()
        { }

        public override void Add(object key, object value)
        {
            // base.Add runs first, so a duplicate key throws before the list grows and the two
            // stay in step.
            base.Add(key, value);
            keys.Add(key);
        }
        public override void Clear()
        {
            base.Clear();
            keys.Clear();
        }
        public override ICollection Keys
        {
            get
            {
                return base.Keys;
            }
        }
        /// <summary>
        /// 找出键名
        /// </summary>
        /// <param name="i">项目下标</param>
        /// <returns>项目键名</returns>
        public object GetKey(int i)
        {

            // Returns the key's string form, not the stored key object.
            return keys[i].ToString();
        }
        /// <summary>
        /// 找出键值
        /// </summary>
        /// <param name="i">项目下标</param>
        /// <returns>返回键的键值</returns>
        public object GetValue(int i)
        {
            return base[keys[i]];
        }
        public override void Remove(object key)
        {
            base.Remove(key);
            keys.Remove(key);
        }
        public override IDictionaryEnumerator GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }
}
