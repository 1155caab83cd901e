using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// One battle zone of a rep scene: its trigger area, entrance and exit widgets, the random-rep
    /// barriers and portals, the guard target's spot and the monster spawn areas.
    /// </summary>
    public class RepZoneInfo : MonoBehaviour
    {
        public Transform m_triggerTrans;
        public Transform m_guardMonsterTrans;
        public BaseWidget m_entrance;
        public BaseWidget m_exit;
        public BaseWidget[] m_randomRepBarriers = new BaseWidget[0];
        public BaseWidget[] m_randomRepPortals = new BaseWidget[0];
        public RepMonsterBirthInfo[] m_monsterBirthInfos = new RepMonsterBirthInfo[0];

        private List<int> m_randomBirthList = new List<int>();
        private int m_randomBirthIndex;

        /// <summary>
        /// Fixes the order in which areas are handed out for a random spawn: each stage random
        /// number picks one area.
        /// </summary>
        public void InitRandomBirthList(List<int> randomSnList)
        {
            m_randomBirthList.Clear();
            m_randomBirthIndex = 0;
            if (m_monsterBirthInfos.Length == 0)
            {
                return;
            }
            foreach (int sn in randomSnList)
            {
                m_randomBirthList.Add((sn & int.MaxValue) % m_monsterBirthInfos.Length);
            }
        }

        /// <summary>
        /// The area at index; an index out of range (-1 for "any") takes the next random area.
        /// </summary>
        public RepMonsterBirthInfo GetRepMonsterBirthInfo(int index)
        {
            if (index >= 0 && index < m_monsterBirthInfos.Length)
            {
                return m_monsterBirthInfos[index];
            }
            if (m_randomBirthList.Count == 0)
            {
                return m_monsterBirthInfos.Length > 0 ? m_monsterBirthInfos[0] : null;
            }
            int pick = m_randomBirthList[m_randomBirthIndex % m_randomBirthList.Count];
            m_randomBirthIndex++;
            return m_monsterBirthInfos[pick];
        }
    }
}
