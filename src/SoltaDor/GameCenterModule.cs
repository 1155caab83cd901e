using UnityEngine;
using UnityEngine.UI;
using UniCore;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// 游戏中心: the game's pause and resume, the team-fight reconnect and the music and sound
    /// settings.
    /// </summary>
    public class GameCenterModule : BaseModule
    {
        public static GameCenterModule Instance;

        private const string MUSIC_KEY = "MusicOn";
        private const string AUDIO_KEY = "AudioOn";

        /// <summary>
        /// 移动消息发送间隔(毫秒) between two CSStageMove turns.</summary>
        public int MoveInterval = 200;

        /// <summary>
        /// 断线重连中: the next team-fight scene load reconnects instead of starting the fight.</summary>
        public bool isInReconnecting;

        /// <summary>
        /// The reconnect comes from a resume: the same fight link is made again.</summary>
        public bool isHomeReconnecting;

        public bool isApplicationPaused;

        public override void Init()
        {
            base.Init();
            Instance = this;
            Messenger<bool>.AddListener((int)MsgError.EventPlayMusic, OnPlayMusic);
            Messenger<bool>.AddListener((int)MsgError.EventPlaySound, OnPlaySound);
            Messenger.AddListener(MsgID.MsgID_GAME_FINISH_PRELOAD, ApplyMusicSet);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<bool>.RemoveListener((int)MsgError.EventPlayMusic, OnPlayMusic);
            Messenger<bool>.RemoveListener((int)MsgError.EventPlaySound, OnPlaySound);
            Messenger.RemoveListener(MsgID.MsgID_GAME_FINISH_PRELOAD, ApplyMusicSet);
        }

        public override void Reset()
        {
            base.Reset();
            isInReconnecting = false;
            isHomeReconnecting = false;
            isApplicationPaused = false;
        }

        /// <summary>
        /// 游戏切到后台/回到前台. Back in a team fight, the fight scene is loaded again and
        /// reconnects the fight link.
        /// </summary>
        public void onApplicationPaused(bool paused)
        {
            isApplicationPaused = paused;
            Messenger<bool>.Broadcast((int)MessengerEnum.Game_Pause_Message, paused);
            if (paused)
            {
                return;
            }
            if (SceneModule.Instance.IsInRepMap && TeamModel.Instance.hasTeam
                && (BattleLogicModule.Instance.FightType == EFight.FightRandomRep || BattleLogicModule.Instance.FightType == EFight.FightBattlefield))
            {
                isInReconnecting = true;
                isHomeReconnecting = true;
                SceneModule.Instance.LoadScene(SceneModule.Instance.CfgMap.sn, SceneModule.Instance.FightSn);
            }
        }

        /// <summary>
        /// 回到未结束的组队战斗: asks the server for the fight; its reply brings the fight address.
        /// </summary>
        public void TeamFightReconnect()
        {
            isInReconnecting = true;
            isHomeReconnecting = false;
            ConnectAPI.QueuePacket(new CSRandomRepReconnect());
        }

        public bool IsMusicOn
        {
            get { return PlayerPrefs.GetInt(MUSIC_KEY, 1) == 1; }
        }

        public bool IsAudioOn
        {
            get { return PlayerPrefs.GetInt(AUDIO_KEY, 1) == 1; }
        }

        /// <summary>
        /// 刷新音效开关显示</summary>
        public void SetInitAudio(Toggle on, Toggle off)
        {
            on.isOn = IsAudioOn;
            off.isOn = !IsAudioOn;
        }

        /// <summary>
        /// 刷新音乐开关显示</summary>
        public void SetInitMusic(Toggle on, Toggle off)
        {
            on.isOn = IsMusicOn;
            off.isOn = !IsMusicOn;
        }

        private void OnPlayMusic(bool isOn)
        {
            PlayerPrefs.SetInt(MUSIC_KEY, isOn ? 1 : 0);
            if (isOn)
            {
                SceneModule.Instance.ContinueBgm();
            }
            else
            {
                SceneModule.Instance.PauseBgm();
            }
        }

        private void OnPlaySound(bool isOn)
        {
            PlayerPrefs.SetInt(AUDIO_KEY, isOn ? 1 : 0);
            if (!isOn && SoundManager.Get() != null)
            {
                SoundManager.Get().Clear();
            }
        }

        /// <summary>
        /// Music switched off in an earlier run: SceneModule keeps a paused BGM paused across
        /// track changes.</summary>
        private void ApplyMusicSet()
        {
            if (!IsMusicOn)
            {
                SceneModule.Instance.PauseBgm();
            }
        }
    }
}
