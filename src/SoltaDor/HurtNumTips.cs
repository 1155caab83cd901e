/*
 * Shows damage-number items from a fixed pool of children under m_showListTrans, picks each one by
 * slot index, and counts how many are visible so callers can check HasActiveItem. Init must run
 * first. The first successful call caches and hides the children and hands each item
 * RemoveHurtInfo as its callback, while later calls only hide them again. Update moves this object
 * to the followed transform's position every frame.
 */
using System;
using UnityEngine;

namespace SoltaDor
{
    public class HurtNumTips : MonoBehaviour
    {
        public Transform m_showListTrans;

        private Transform m_followTrans;
        private int m_activeCount;
        private bool m_init;

        public const int HurtNumCount = 5;

        private System.Collections.Generic.List<HurtNumInfo> m_infoList = new System.Collections.Generic.List<HurtNumInfo>();

        public bool HasActiveItem => m_activeCount > 0;

        public void Init(Transform followTrans)
        {
            m_followTrans = followTrans;
            if (!m_init)
            {
                // Returns right after caching because the freshly cached items are already hidden.
                // If there were no children, m_init stays false and the next Init tries again.
                InitCacheItem();
                return;
            }

            HideAllHurtInfo();
        }

        private void InitCacheItem()
        {
            if (m_showListTrans == null || m_showListTrans.childCount == 0)
                return;

            m_infoList.Clear();

            for (int i = 0; i < m_showListTrans.childCount; i++)
            {
                var t = m_showListTrans.GetChild(i);
                t.gameObject.SetActive(false);

                var info = t.GetComponent<HurtNumInfo>();
                info.Init(RemoveHurtInfo);
                m_infoList.Add(info);
            }

            m_init = true;
        }

        private void HideAllHurtInfo()
        {
            foreach (var info in m_infoList)
            {
                info.gameObject.SetActive(false);
            }
        }
        
        public void AddHurtInfo(HurtNumInfo.HurtNumType type, Color color, string content, int index)
        {
            // Slots out of range are ignored: with three cached children, index 3 does nothing.
            if (index >= m_infoList.Count)
                return;

            var info = m_infoList[index];
            var t = info.transform;
            bool wasActive = t.gameObject.activeSelf;
            t.gameObject.SetActive(true);
            // Moving the slot to the end of the sibling order places it after the other items.
            t.SetAsLastSibling();
            info.Show(type, color, content);

            // The count goes up only when the slot was hidden, so reusing a live index
            // counts it once.
            if (!wasActive)
                m_activeCount++;
        }

        public void RemoveHurtInfo(Transform t)
        {
            t.gameObject.SetActive(false);

            m_activeCount--;
        }
        
        private void Update()
        {
            if (m_followTrans != null)
            {
                transform.position = m_followTrans.transform.position;
            }
        }
    }
}
