/*
 * List item that shows one player's name and loading percentage.
 */
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
    public class TeamPlayerLoading : UIListItem
    {
        public Text txtPlayerName;
        public Text txtProLoading;
        public Image imgPlayerIcon;

        public override void UpdateData(object data)
        {
            // Accepts either a DMemberInfo from the team list or a DFightHuman from the opponent
            // list; both give a DFightHuman.
            var member = data as DMemberInfo;
            DFightHuman human = null;
            if (member != null)
            {
                human = member.fightHuman;
            }
            else if (data is DFightHuman)
            {
                human = data as DFightHuman;
            }

            txtPlayerName.text = human.name;
            // Starts at "1%" until TeamLoadingCtrl writes real progress.
            txtProLoading.text = "1%";
        }
    }
}
