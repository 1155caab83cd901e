/*
 * Builds the destination list for the transport panel. OnPanelShow picks the source from its data:
 * a ConfNpc lists that NPC's public scenes, while null lists the unlocked functions named by the
 * NPC that PlayerTaskModel points to. Both paths turn configs into TranSportData rows and pass
 * them to the list, whose TranBtn template is set once in Init.
 */
using System.Collections.Generic;
using SoltaDor.Assets;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// Row data for one destination. The value field holds the function's value in ShowRepBtn and
    /// the map sn in ShowMainTownBtn.
    /// </summary>
    public class TranSportData
    {

        public string name;
        public int sn;
        public int value;
    }
    public class TransportCtrl : BaseCtrl
    {

        TransportPanel m_panel;

        ConfNpc Cfgnpc;

        public override void Init()
        {
            base.Init();

            m_panel = Panel as TransportPanel;
            m_panel.m_uilist.InitTemplete<TranBtn>(null);
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            Cfgnpc = data as ConfNpc;
            m_panel.m_info.text = SysMsgManager.GetMsg(35);
            if (Cfgnpc==null)
            {
                ShowRepBtn();
            }
            else {
                ShowMainTownBtn();
            }
        }
        void ShowRepBtn() {
            var cfg = ConfNpc.Get(PlayerTaskModel.Instance.m_npcid);
            var tarray = cfg.npcValue2;
            var hum = PlayerModel.Instance.humanInfo;
            var modlist = hum.modUnlockSnList;//功能
            List<TranSportData> showlist = new List<TranSportData>();
            // Rows follow npcValue2 order. Each unlocked function entry whose config sn equals the
            // wanted sn adds a row, so two matching unlocked entries give two rows and none give
            // no row. Entries with no config are skipped.
            for (int i = 0; i < tarray.Length; i++)
            { 
                for (int j = 0; j < modlist.Count; j++)
                {
                    var modlsit=ConfFunction.Get(modlist[j].sn, modlist[j].order);
                    if (modlsit==null)
                    {
                        continue;
                    }
                    if (modlsit.sn == tarray[i])
                    {
                        TranSportData mdata = new TranSportData();
                        mdata.name = modlsit.name;
                        mdata.value = modlsit.value;
                        mdata.sn = modlsit.sn;
                        showlist.Add(mdata);
                    }
                }
            }
            m_panel.m_uilist.UpdateData(showlist, null);
        }

        void ShowMainTownBtn() {
            List<TranSportData> showlist = new List<TranSportData>();
            for (int i = 0; i < Cfgnpc.npcValue2.Length; i++)
            {
                ConfPublicScene conf= ConfPublicScene.Get(Cfgnpc.npcValue2[i]);
                // A missing public scene id is logged and skipped, so the list can be shorter than
                // npcValue2.
                if (conf==null)
                {
                    GameLog.LandaVel.Error("公共场景表不存在" + Cfgnpc.npcValue2[i]);
                    continue;
                }
                TranSportData mdata = new TranSportData();
                mdata.name = conf.name;
                mdata.value = conf.mapSn;
                mdata.sn = conf.sn;
                showlist.Add(mdata);
             
            }
            m_panel.m_uilist.UpdateData(showlist, null);
        }
    }
}
