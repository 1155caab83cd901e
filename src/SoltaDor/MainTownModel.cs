namespace SoltaDor
{
    /// <summary>
    /// 主城数据: the stage the player is on and the main town to return to, plus the logout
    /// flags set before a disconnect.
    /// </summary>
    public class MainTownModel : BaseModel
    {
        public static MainTownModel Instance;

        /// <summary>
        /// 主动退出: set before a logout or a wanted disconnect, cleared on a login result.</summary>
        public bool isExit;

        /// <summary>
        /// 切换角色: the logout is a role switch, so the login panel logs in again at once.</summary>
        public bool isReRole;

        private int m_curStageSn;
        private int m_curMainTownSn;

        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        public override void Reset()
        {
            base.Reset();
            m_curStageSn = 0;
            m_curMainTownSn = 0;
        }

        /// <summary>
        /// 当前场景 (public scene sn); a town scene also becomes the main town.</summary>
        public int CurStageSn
        {
            get { return m_curStageSn; }
            set
            {
                m_curStageSn = value;
                if (IsMainTown(value))
                {
                    m_curMainTownSn = value;
                }
            }
        }

        /// <summary>
        /// 当前主城: the last town stage entered, else the first town in the public scene table.</summary>
        public int curMainTownSn
        {
            get
            {
                if (m_curMainTownSn == 0)
                {
                    for (int i = 0; i < ConfPublicScene.array.Count; i++)
                    {
                        if (IsMainTown(ConfPublicScene.array[i].sn))
                        {
                            return ConfPublicScene.array[i].sn;
                        }
                    }
                }
                return m_curMainTownSn;
            }
        }

        private static bool IsMainTown(int sceneSn)
        {
            ConfPublicScene scene = ConfPublicScene.Get(sceneSn);
            if (scene == null)
            {
                return false;
            }
            ConfMap map = ConfMap.Get(scene.mapSn);
            return map != null && map.type == (int)EMap.Home;
        }
    }
}
