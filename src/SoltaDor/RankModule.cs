/*
 * Fetches the combat-power ranking from the server and stores it in RankModel. OnSumCombatRank
 * sends the request and shows the wait popup. The SCRankCombat reply handler rebuilds the list,
 * records the player's own rank and combat, hides the popup and broadcasts SHOW_RANK_END.
 */
using UnityEngine;
using System.Collections.Generic;
using msg;
namespace SoltaDor
{
    //排行榜模块
    public class RankModule : BaseModule
    {

        public static RankModule Instance;
        public override void Init()
        {
            base.Init();
            // The list is created here, so Init must run before any reply arrives, or
            // OnGetRankInfo would find no list to fill.
            RankModel.instance.ListInfo = new List<RankInfo>();
            Instance = this;

            MsgHandler.Reg(msg.MsgDef.SCRankCombat, OnGetRankInfo);

        }
        public void OnSumCombatRank()
        {
            GameLog.LinYe.Debug("请求排行榜数据");
            
            CSRankCombat cs = new CSRankCombat();
            ConnectAPI.QueuePacket(cs);
            PopupManager.ShowWait(true, string.Empty);
        }
        private void OnGetRankInfo(object data)
        {
            SCRankCombat cs = data as SCRankCombat;
             
            GameLog.LinYe.Debug("所有帐号数量" + cs.dRankCombat.Count);
            // The list is rebuilt from scratch on each reply, so entries never pile up across
            // requests.
            RankModel.instance.ListInfo.Clear();
            for (int i = 0; i < cs.dRankCombat.Count; i++)
            {
                
                RankModel.instance.ListInfo.Add(new RankInfo
                {
                    rank = cs.dRankCombat[i].dRank.rank,
                    name = cs.dRankCombat[i].dRank.name,
                    level = cs.dRankCombat[i].level,
                    combat = cs.dRankCombat[i].combat,
                });

            }
            RankModel.instance.myRank = cs.rankSelf;
            // The player's own combat is read from local player data, not from the reply.
            RankModel.instance.mycombat = PlayerModel.Instance.humanInfo.combat;
            PopupManager.ShowWait(false, string.Empty);
            Messenger.Broadcast((int)GameEvent.SHOW_RANK_END);
        }
    }


}
