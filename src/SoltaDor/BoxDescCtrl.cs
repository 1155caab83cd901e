/*
 * Fills BoxDescPanel for one of two inputs passed to OnPanelShow: a ChallBoxData, shown read-only
 * from its ConfChallengeRepBox, or a DWeekendPrize, whose single reward comes from LotteryModule
 * by grade and which can be claimed. The prize is kept so that GetAwardBtn, wired by the panel,
 * can request opening that box.
 */
using msg;
using System.Collections.Generic;

namespace SoltaDor
{
    public class BoxDescCtrl : BaseCtrl
    {
        BoxDescPanel m_panel;
        ConfChallengeRepBox challbox;
        DWeekendPrize prize;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as BoxDescPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            ChallBoxData chall = data as ChallBoxData;
            // A ChallBoxData takes precedence, so at most one of chall and prize is set, and prize
            // is cleared for challenge boxes.
            if (chall == null)
            {
                prize = data as DWeekendPrize;
            }
            else
            {
                prize = null;
            }
            if (prize == null && chall == null)
                return;

            //挑战宝箱数据
            if (chall != null)
            {
                challbox = ConfChallengeRepBox.Get(chall.k1, chall.k2);
                ImageLoader.LoadSprite(challbox.res, m_panel.m_icon);
                m_panel.m_title.text = challbox.name;
                m_panel.m_miniTxt.text = SysMsgManager.GetMsg(26011) + challbox.star;
                m_panel.m_info.text = challbox.desc;
                List<DProduce> produces = new List<DProduce>();
                for (int i = 0; i < challbox.rewards.Length; i++)
                {
                    DProduce temp = new DProduce();
                    // Each reward string is "sn;num", so "1001;5" gives sn 1001 and num 5;
                    // int.Parse throws if either part is not an integer.
                    string[] strs = challbox.rewards[i].Split(';');
                    temp.sn = int.Parse(strs[0]);
                    temp.num = int.Parse(strs[1]);
                    produces.Add(temp);
                }
                m_panel.list.UpdateData(produces);
                // Challenge boxes hide the claim area.
                m_panel.m_btnObj.SetActive(false);
            }
            //竞道宝箱信息
            if (prize != null)
            {
                // The grade is mapped to an item sn, whose ConfItem supplies the icon, title and
                // description.
                int index = LotteryModel.Instance.GetParamInfo(prize.grade);

                ConfItem conf = ConfItem.Get(index);
                string icon = conf.icon;
                ImageLoader.LoadSprite(icon, m_panel.m_icon);
                m_panel.m_miniTxt.text = SysMsgManager.GetMsg(18021) + " " + prize.grade;
                m_panel.m_title.text = conf.name;
                // nums is stored on LotteryModel; index 0 is the reward item sn and index 1 its
                // count.
                LotteryModel.Instance.nums = LotteryModule.Instance.Rongyu(prize.grade);
                
                string info1= ConfItem.Get(LotteryModel.Instance.nums[0]).name;
                m_panel.m_info.text = conf.desc;
                List<DProduce> produces = new List<DProduce>();
                DProduce temp = new DProduce();
                temp.sn = LotteryModel.Instance.nums[0];
                temp.num = LotteryModel.Instance.nums[1];
                produces.Add(temp);
                m_panel.list.UpdateData(produces);
                // TimeHasSt chooses between the claim button and the warning text, so exactly one
                // of them shows.
                m_panel.m_getAward.gameObject.SetActive(LotteryModel.Instance.TimeHasSt());
                m_panel.m_boxwarnTxt.gameObject.SetActive(!LotteryModel.Instance.TimeHasSt());
                m_panel.m_btnObj.SetActive(true);
            }
        }
        /// <summary>
        /// Uses the prize from the last OnPanelShow, so it requires a DWeekendPrize to have been
        /// shown.
        /// </summary>
        public void GetAwardBtn()
        {
            //发请求
            LotteryModule.Instance.RequestOpenBox(prize.index);
        }
    }
}
