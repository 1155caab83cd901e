/*
 * Shows one weapon talent row in a list. WeaponTalentData holds the description and unlock level,
 * and WeaponTalentUIItem fills a numbered title, an unlock hint and the description from it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 数据
    /// </summary>
    public class WeaponTalentData
    {
        //技能描述
        public string desc;
        //解锁等级
        public int unLockLv;
    }

    /// <summary>
    /// 龙牌天赋item
    /// </summary>
    public class WeaponTalentUIItem : UIListItem
    {
        #region ExtraUIBind
        public Text txtTitle = null;
        public Text txtUnlockDesc = null;
        public Text txtDesc = null;
        public GameObject goUnLock = null;

        #endregion
        /// <summary>
        /// 设置内容
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateData(object data)
        {
            // A null or wrong-typed payload returns early, keeping the previous texts.
            WeaponTalentData talentData = data as WeaponTalentData;
            if (talentData == null)
            {
                return;
            }

            //天赋说明
            txtTitle.text = SysMsgManager.GetMsg(16069) + (idx + 1);
            //锁提示

            goUnLock.SetActive(talentData.unLockLv > 0);
            // A positive unLockLv means the talent is still locked. The lock object is shown and
            // message 16071 is formatted with that level, while 0 or below hides the lock and
            // leaves the hint text unchanged.
            if (talentData.unLockLv > 0)
            {
                txtUnlockDesc.text = SysMsgManager.GetMsg(16071, talentData.unLockLv);
            }
            //技能内容
            txtDesc.text = talentData.desc;
        }
    }
}
