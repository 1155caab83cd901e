using msg;

namespace SoltaDor
{
    /// <summary>
    /// Requests and replies of the cloak (MsgCloak); the state lives in MedalModel.
    /// </summary>
    public class MedalModule : BaseModule
    {
        public static MedalModule Instance = null;

        public override void Init()
        {
            base.Init();
            Instance = this;
            Enable = true;
            MsgHandler.Reg(MsgDef.SCCloakList, OnSCCloakList);
            MsgHandler.Reg(MsgDef.SCCloakTransform, OnSCCloakTransform);
            MsgHandler.Reg(MsgDef.SCCloakSection, OnSCCloakSection);
            MsgHandler.Reg(MsgDef.SCCloakPointUnlock, OnSCCloakPointUnlock);
            MsgHandler.Reg(MsgDef.SCCloakPoints, OnSCCloakPoints);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCCloakList, OnSCCloakList);
            MsgHandler.UnReg(MsgDef.SCCloakTransform, OnSCCloakTransform);
            MsgHandler.UnReg(MsgDef.SCCloakSection, OnSCCloakSection);
            MsgHandler.UnReg(MsgDef.SCCloakPointUnlock, OnSCCloakPointUnlock);
            MsgHandler.UnReg(MsgDef.SCCloakPoints, OnSCCloakPoints);
        }

        /// <summary>
        /// 升阶 to the next cloak.
        /// </summary>
        public void SendUpGrand()
        {
            ConnectAPI.QueuePacket(new CSCloakTransform());
        }

        /// <summary>
        /// Lights points of the current section; the server picks them.
        /// </summary>
        public void OnPointClick()
        {
            MedalModel.Instance.hasClick = true;
            ConnectAPI.QueuePacket(new CSCloakPointUnlock());
        }

        /// <summary>
        /// Points of a section other than the current one, for viewing.
        /// </summary>
        public void RequestCloakPoints(int sn, int section)
        {
            CSCloakPoints req = new CSCloakPoints();
            req.sn = sn;
            req.section = section;
            ConnectAPI.QueuePacket(req);
        }

        private void OnSCCloakList(object data)
        {
            SCCloakList msg = data as SCCloakList;
            MedalModel.Instance.cloaks.Clear();
            MedalModel.Instance.CloakInfo = msg.cloakInfo;
        }

        /// <summary>
        /// A new cloak: shown by CloakGetPanel, whose close refreshes MedalMainPanel.
        /// </summary>
        private void OnSCCloakTransform(object data)
        {
            SCCloakTransform msg = data as SCCloakTransform;
            MedalModel.Instance.cloaks.Clear();
            MedalModel.Instance.CloakInfo = msg.cloakInfo;
            Messenger.Broadcast(MessageName.UpGrand);
            Singleton<PanelManager>.Instance.Open<CloakGetPanel>();
        }

        /// <summary>
        /// The section is complete and the next one begins.
        /// </summary>
        private void OnSCCloakSection(object data)
        {
            SCCloakSection msg = data as SCCloakSection;
            MedalModel.Instance.SetSectionInfo(msg.cloakInfo);
        }

        /// <summary>
        /// Flips the opened points (UI_MEDAL_BREAK) and shakes the failed ones; the new state waits
        /// for the last flip.
        /// </summary>
        private void OnSCCloakPointUnlock(object data)
        {
            SCCloakPointUnlock msg = data as SCCloakPointUnlock;
            MedalModel.Instance.SetOpenPoints(msg.pointDistr, msg.cloakInfo);
            if (MedalModel.Instance.OpenPoints.Count > 0)
            {
                Messenger.Broadcast(UiEvent.UI_MEDAL_BREAK);
            }
            for (int i = 0; i < msg.failDistr.Count; i++)
            {
                Messenger<int>.Broadcast(UiEvent.UI_MEDAL_OPEN_FAIL, msg.failDistr[i]);
            }
        }

        private void OnSCCloakPoints(object data)
        {
            SCCloakPoints msg = data as SCCloakPoints;
            MedalModel.Instance.cloaks[msg.cloakInfo.section] = msg.cloakInfo;
            Messenger<DCloakInfo>.Broadcast(UiEvent.UI_MEDAL_SETPOINT, msg.cloakInfo);
        }
    }
}
