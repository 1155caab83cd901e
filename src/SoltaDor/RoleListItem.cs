/*
 * Represents one row of the role list, showing a role's name, level and server. RoleListCtrl wires
 * its selection toggle to onRoleChanged after each data update.
 */
using UnityEngine.UI;
using UniCore;
using msg;

namespace SoltaDor
{
    public class RoleListItem : UIListItem
    {
        public Toggle m_tglSelectRole;
        public Text m_labRoleName;
        public Text m_labServerName;
        public Text m_labLevel;

        public Text m_ji;
        public Text m_fu;

        public retRoleInfo m_roleInfo;
        public override void Awake()
        {
            base.Awake();
        }

        public override void Init(object data)
        {
        }

        /// <summary>
        /// The two fixed labels receive system text 22 and 84 even for null data, and null data
        /// leaves the previous role fields untouched. Only m_labRoleName is checked for null; when
        /// it is present, the level and server labels are filled as well.
        /// </summary>
        public override void UpdateData(object data)
        {
            SysMsgManager.SetText(m_ji, 22);
            SysMsgManager.SetText(m_fu, 84);
            if (data == null)
                return;
            m_roleInfo = (retRoleInfo)data;
            if (m_labRoleName != null)
            {
                m_labRoleName.text = m_roleInfo.name;
                m_labLevel.text = "Lv."+m_roleInfo.level;
                m_labServerName.text = m_roleInfo.server_name;
            }
        }
    }
}
