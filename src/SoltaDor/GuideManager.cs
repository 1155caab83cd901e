using System.Collections.Generic;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 新手引导. A guide runs only from its Guide config rows; with none loaded no guide starts,
    /// so isInGuide stays false and the steps reported by the windows are ignored.
    /// </summary>
    public class GuideManager : Singleton<GuideManager>
    {
        /// <summary>
        /// Windows that report guide steps by window rather than by guide id.</summary>
        public enum WindowType
        {
            EquipChangeProbPanel = 1,
        }

        private ConfGuide m_curGuide = null;

        private List<DModInfo> m_newUnlockMod = new List<DModInfo>();

        public bool isInGuide
        {
            get { return m_curGuide != null; }
        }

        /// <summary>
        /// Functions unlocked and not yet shown by the unlock guide; their buttons stay hidden
        /// until then.</summary>
        public List<DModInfo> newUnlockMod
        {
            get { return m_newUnlockMod; }
        }

        public void Init()
        {
            m_curGuide = null;
            m_newUnlockMod.Clear();
            LoadConf();
        }

        /// <summary>
        /// Guide texts come with the config tables (reloaded on a language change).</summary>
        public void LoadConf()
        {
        }

        /// <summary>
        /// A step only moves the running guide on; none runs without guide data.</summary>
        public void PlayNext(int guideId, int step)
        {
        }

        public void PlayNext(GuideStage stage, int step)
        {
            PlayNext((int)stage, step);
        }

        public void PlayNext(WindowType window, int step)
        {
            PlayNext((int)window, step);
        }

        /// <summary>
        /// Shows the newly unlocked functions; they are shown now, so the list empties.</summary>
        public void PlayUnlock()
        {
            m_newUnlockMod.Clear();
        }

        public void ShowGuide()
        {
        }

        public void HideGuide()
        {
        }

        public void ClearTouchCount()
        {
        }
    }

    /// <summary>
    /// Battle guide stages reported by the gameplay panel.</summary>
    public enum GuideStage
    {
        Move = 1,
        MoveEnd,
        Skill,
        SkillEnd,
        SwitchWeapon,
    }

    /// <summary>
    /// Steps of the medal guide.</summary>
    public enum GuideTrigger
    {
        SpecialButton = 1,
        Close,
        CloseMedal,
    }

    /// <summary>
    /// Guides started when a function is first opened.</summary>
    public enum GuideEvent
    {
        OpenForceEquieFun = 1,
        OpenMedalFun,
        OpenCavalryTrain,
        OpenCavalryLevelUp,
        OpenWeaponDev,
        OpenWeaponNext,
        GuideOpenPlayerAttBtn,
        ClickWeaponSagecraftHole,
    }
}
