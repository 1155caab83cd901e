/*
 * Drives the panel where the player changes their own double count (TeamModel.AddDouble) and sees
 * the resulting totals. On show, it copies the player's stored member times into AddDouble. Each
 * button then asks TeamModule to change that pending value, and SetDouble recomputes the costs and
 * labels from TeamModel. Comfirm sends the value only when it differs from the stored one.
 * TeamModel is the state shared between this controller, TeamModule and CreateTeamCtrl.
 */
using UnityEngine;
using msg;
namespace SoltaDor
{
    public class ChangeDoubleCtrl : BaseCtrl
    {
        private ChangeDoublePanel m_panel;
        public ChangeDoubleCtrl() : base()
        {
        }

        public override void Init()
        {
            base.Init();
            // m_panel is cached here, so every later method relies on Init having run first.
            m_panel = Panel as ChangeDoublePanel;
        }
        public override void DeInit()
        {
            base.DeInit();
        }
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            ResetDouble();
            ConfItem conf = ConfItem.Get(2);
            ImageLoader.LoadSpriteAsync(conf.icon, m_panel.imgGold);
            conf = ConfItem.Get(3);
            ImageLoader.LoadSpriteAsync(conf.icon, m_panel.imgAct);
        }

        private void ResetDouble()
        {
            // Because this runs on every show, an edit that was closed without confirming is
            // discarded the next time the panel opens.
            DMemberInfo otherInfo = TeamModel.Instance.GetMember(PlayerModel.Instance.humanInfo.id);
            if (TeamModel.Instance.AddDouble != otherInfo.times)
                TeamModel.Instance.AddDouble = otherInfo.times;
            SetDouble();
        }

        public void AddDouble()
        {
            // Refreshes only when TeamModule accepts the increase. Here the flag is false;
            // CreateTeamCtrl passes true or m_single for the same flag.
            if (TeamModule.Instance.AddDouble(false))
                SetDouble();
        }


        public void ReduceDouble()
        {   
            TeamModule.Instance.ReduceDouble(false);
            SetDouble();
        }

        public void MaxDouble()
        {
            TeamModule.Instance.MaxDouble(false);
            SetDouble();
        }

        private void SetDouble()
        {
            m_panel.m_redouble.text = TeamModel.Instance.AddDouble.ToString();
            TeamModel.Instance.StrongCost = TeamModel.Instance.AddDouble * GlobalParamConfig.RandomRepActCost;
            TeamModel.Instance.YuBiCost = TeamModel.Instance.AddDouble * GlobalParamConfig.RandomRepTimesCostGold;
            m_panel.m_yubicost.text = TeamModel.Instance.YuBiCost.ToString();
            // totalTime starts at 1 and adds each member's times, using the pending AddDouble for
            // the player's own entry. With AddDouble 2 and two others at 1 and 3, the total is
            // 1+2+1+3 = 7, and a consumption of 5 gives a cost of 35.
            int totalTime = 1;
            for (int i = 0; i < TeamModel.Instance.MyMenberInfo.Count; i++)
            {
                DMemberInfo info = TeamModel.Instance.MyMenberInfo[i];
                if (info.fightHuman.id == PlayerModel.Instance.humanInfo.id)
                    totalTime += TeamModel.Instance.AddDouble;
                else
                    totalTime += info.times;
            }
            int cost = totalTime * ConfRandomRep.Get(TeamModel.Instance.RepSn).cosumption;
            // Red marks a cost above the player's Act balance, but nothing here stops Comfirm from
            // sending it.
            if (cost > PlayerModel.Instance.humanInfo.money.Act)
                m_panel.m_strongcost.color = ColorConst.error;
            else
                m_panel.m_strongcost.color = ColorConst.text;
            m_panel.m_strongcost.text = cost.ToString();
            m_panel.m_totalDouble.text = totalTime.ToString() + SysMsgManager.GetMsg(15037);
        }

        public void Comfirm()
        {
            DMemberInfo otherInfo = TeamModel.Instance.GetMember(PlayerModel.Instance.humanInfo.id);
            // Skipping ChangeDouble when the value is unchanged avoids sending a request that
            // would change nothing; the panel closes either way.
            if (otherInfo.times != TeamModel.Instance.AddDouble)
                TeamModule.Instance.ChangeDouble(TeamModel.Instance.AddDouble);
            ClosePanel();
        }
    }
}
