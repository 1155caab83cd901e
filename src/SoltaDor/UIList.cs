using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// A list of rows copied from a template: m_templete, or the object's first child when that
    /// is not set. The template stays hidden; rows are made beside it, one per data element.
    /// </summary>
    public class UIList : MonoBehaviour
    {
        public GameObject m_templete;

        /// <summary>
        /// Rows no longer needed are hidden and kept for reuse instead of being destroyed.
        /// </summary>
        public bool m_usePool = false;

        private Type m_itemType;

        private object m_initParam;

        private List<UIListItem> m_items = new List<UIListItem>();

        private List<UIListItem> m_pool = new List<UIListItem>();

        /// <summary>
        /// Sets the row class (added to the template if it lacks it) and the value each new row's
        /// Init receives; rows made before keep their data and get Init(param) again (callers Clear
        /// themselves; MailFriendCtrl re-applies its selection this way).
        /// </summary>
        public void InitTemplete<T>(object param = null) where T : UIListItem
        {
            foreach (UIListItem row in m_items)
            {
                if (row != null) row.Init(param);
            }
            m_itemType = typeof(T);
            m_initParam = param;
            GameObject templete = GetTemplete();
            if (templete != null)
            {
                if (templete.GetComponent<T>() == null)
                {
                    templete.AddComponent<T>();
                }
                templete.SetActive(false);
            }
        }

        /// <summary>
        /// One row per element of data, in order: row i gets idx i and UpdateData(data[i]).
        /// onFinish runs after the last row is filled.
        /// </summary>
        public void UpdateData(IList data, Action onFinish = null)
        {
            int count = data != null ? data.Count : 0;
            while (m_items.Count > count)
            {
                RemoveItem(m_items.Count - 1);
            }
            for (int i = 0; i < count; i++)
            {
                UIListItem item = i < m_items.Count ? m_items[i] : CreateItem();
                if (item == null)
                {
                    break;
                }
                item.idx = i;
                item.UpdateData(data[i]);
            }
            if (onFinish != null)
            {
                onFinish();
            }
        }

        public int Count()
        {
            return m_items.Count;
        }

        public GameObject GetChild(int index)
        {
            UIListItem item = GetItem(index);
            return item != null ? item.gameObject : null;
        }

        /// <summary>
        /// A component of row index: the row class, or any other one on the row (e.g. Transform).
        /// </summary>
        public T GetChild<T>(int index) where T : Component
        {
            UIListItem item = GetItem(index);
            return item != null ? item.GetComponent<T>() : null;
        }

        public UIListItem GetItem(int index)
        {
            if (index < 0 || index >= m_items.Count)
            {
                return null;
            }
            return m_items[index];
        }

        public List<T> GetAllChild<T>() where T : UIListItem
        {
            List<T> list = new List<T>();
            foreach (UIListItem item in m_items)
            {
                T t = item as T;
                if (t != null)
                {
                    list.Add(t);
                }
            }
            return list;
        }

        public void Clear()
        {
            while (m_items.Count > 0)
            {
                RemoveItem(m_items.Count - 1);
            }
        }

        private GameObject GetTemplete()
        {
            if (m_templete == null && transform.childCount > 0)
            {
                m_templete = transform.GetChild(0).gameObject;
            }
            return m_templete;
        }

        private UIListItem CreateItem()
        {
            UIListItem item;
            if (m_pool.Count > 0)
            {
                item = m_pool[m_pool.Count - 1];
                m_pool.RemoveAt(m_pool.Count - 1);
                item.gameObject.SetActive(true);
                item.transform.SetAsLastSibling();
                m_items.Add(item);
                return item;
            }
            GameObject templete = GetTemplete();
            if (templete == null)
            {
                GameLog.Sytabex.Error("UIList {0}: InitTemplete has not found a template", name);
                return null;
            }
            GameObject go = Instantiate(templete, templete.transform.parent, false);
            go.name = templete.name + m_items.Count;
            go.SetActive(true);
            // Without InitTemplete the row class is the one the template's view carries.
            item = (m_itemType != null ? go.GetComponent(m_itemType) : go.GetComponent<UIListItem>()) as UIListItem;
            m_items.Add(item);
            item.Init(m_initParam);
            item.RegisterEvent();
            return item;
        }

        private void RemoveItem(int index)
        {
            UIListItem item = m_items[index];
            m_items.RemoveAt(index);
            if (item == null)
            {
                return;
            }
            if (m_usePool)
            {
                item.gameObject.SetActive(false);
                m_pool.Add(item);
            }
            else
            {
                Destroy(item.gameObject);
            }
        }
    }
}
