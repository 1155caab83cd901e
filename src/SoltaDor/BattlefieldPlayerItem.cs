/*
 * Fills one row of the battlefield player list from a PVPPlayerData. The name comes from the
 * stage's live player object found by battleId, and the kill and die counts come from the data
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
    public class BattlefieldPlayerItem : UIListItem
    {
        public Image imgIcon;
        public Text txtName;
        public Text txtKill;
        public Text txtDie;
        private PVPPlayerData m_data;

        public override void UpdateData(object data)
        {
            this.m_data = data as PVPPlayerData;
            if (this.m_data == null)
            {
                return;
            }
            // If the stage has no player object with this battleId, the method returns here and
            // the row keeps the text it had before.
            PlayerObject playerObject = StageObject.Instance.GetWorldObject(this.m_data.battleId) as PlayerObject;
            if (playerObject == null)
            {
                return;
            }
            this.txtName.text = playerObject.humanInfo.name;
            this.txtKill.text = this.m_data.killCount.ToString();
            this.txtDie.text = this.m_data.dieCount.ToString();
        }
    }
}
