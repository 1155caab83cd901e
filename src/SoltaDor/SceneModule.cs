/*
 * Loads maps and stages, then provides scene services once a map is up. A stage-switch message
 * from MsgHandler, or a direct LoadScene call, resets per-map state and starts the WaitForLoaded
 * coroutine. That coroutine loads a single scene or a main scene plus additive scenes, rebuilds
 * the nav mesh, sets up cameras and rep logic, waits on asset progress and server handshakes, and
 * broadcasts the done events. For random reps, GetRandomRepPortalTypes and GetAdditiveScenes use
 * server seeds to pick which room variants load, and InitAdditiveScenesInfo then collects birth
 * points and zone info from them. The remaining members answer ground, nav-mesh, spawn and
 * registered-scene queries, and drive background music, zone cameras and additive UI scenes.
 */
using msg;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UniCore;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using DG.Tweening;

namespace SoltaDor
{
    /// <summary>
    /// Init must run before Instance is read; the static CorrectPositionHeight reaches the module
    /// only through Instance.
    /// </summary>
    public class SceneModule : BaseModule
    {
        /// <summary>
        /// Ids for Messenger events. The MSG_ ids below are registered with MsgHandler instead, so
        /// a value that appears in both groups, such as 1202, is used on two separate dispatchers.
        /// </summary>
        const int MN_SCENE_LOADING_DONE = 6;
        const int MN_SCENE_START_LOADING = 7;
        const int MN_SCENE_ENTER_DONE = 9;
        const int MN_PLAYER_REP_ZONE_TRIGGER = 1146;
        const int MN_PLAYER_REP_ZONE_WAVE_TRIGGER = 1147;
        const int MN_PLAYER_MAIN_PLAYER_READY = 1202;
        const int MN_PLAYER_MAIN_PLAYER_ENTITY_CREATED = 1203;
        const int MN_STORY_PLAY_STORY_OVER = 1308;

        /// <summary>
        /// Registered with MsgHandler in Init; each id maps to one OnSC handler further down.
        /// </summary>
        const int MSG_SC_STAGE_SWITCH = 1202;
        const int MSG_SC_STAGE_ENTER_END = 1205;
        const int MSG_SC_FIGHT_START = 11008;

        /// <summary>
        /// Key that InitScenesList uses for the loaded map's own entry in m_scenesDict.
        /// OnMainPlayerTransformChange, SetCameraTarget and ShowUIScene look that entry up under
        /// this key.
        /// </summary>
        const string MAIN_SCENE_NAME = "MAIN_SCENE";

        /// <summary>
        /// Set by Init and null before it runs.
        /// </summary>
        public static SceneModule Instance;

        /// <summary>
        /// Name of the track last passed to PlayBgm. Repeat requests for that name are ignored
        /// until StopBgm resets it to empty.
        /// </summary>
        string m_curBGM = string.Empty;

        /// <summary>
        /// Config of the map being loaded, replaced by every LoadScene. IsInRepMap, IsInMainTownMap
        /// and IsInPublicScene all return false while it is null.
        /// </summary>
        ConfMap m_cfgMap;
        /// <summary>
        /// Set only for a non-PVP fight with a matching ConfRep. Many methods treat null as meaning
        /// this is not a rep.
        /// </summary>
        ConfRep m_cfgRep;
        ConfBattlefield m_cfgBattle;

        /// <summary>
        /// The fightSn passed to LoadScene; zero for a load that is not a fight.
        /// </summary>
        int m_curFightSn;

        /// <summary>
        /// Keeps a pause in effect across PlayBgm, so a track that finishes loading while paused
        /// stays paused.
        /// </summary>
        bool m_isPauseBGM;
        /// <summary>
        /// Camera param held back while a story is paused; OnPlayStoryOver triggers it.
        /// </summary>
        RepZoneCameraParam m_cacheCamParam;


        /// <summary>
        /// Cache that GetRandomRepPortalTypes fills and LoadScene empties, so portal states are
        /// worked out once per load.
        /// </summary>
        Dictionary<RandomRepPortal.PositionType, RandomRepPortal.PortalType> m_randomRepPortalTypes = new Dictionary<RandomRepPortal.PositionType, RandomRepPortal.PortalType>();

        /// <summary>
        /// Holds a RandomRepPortal.PositionType cast to int; -1 means not chosen yet. LoadScene
        /// does not reset it, so the choice made for a run's first room carries over to later room
        /// loads.
        /// </summary>
        int m_firstRoomBirthPosition = -1;


        /// <summary>
        /// Copied from LoadScene. When set, WaitForLoaded sends CSStageEnter and blocks until
        /// OnSCStageEnterEnd sets m_isEnterStageEnd.
        /// </summary>
        bool m_requestEnterStage;
        bool m_isEnterStageEnd;

        /// <summary>
        /// Gate for the fight-start waits in WaitForLoaded. LoadScene clears it; OnSCFightStart or
        /// setIsStartFight sets it.
        /// </summary>
        bool m_isStartFight;
        /// <summary>
        /// Lets other code release the fight-start wait without an SCFightStart message.
        /// </summary>
        public void setIsStartFight(bool val)
        {
            m_isStartFight = val;
        }

        /// <summary>
        /// Birth points of the first additive scene, in map order, that has any. Battlefields pick
        /// from it by index and other non-random reps take element 0.
        /// </summary>
        RepBirthInfo[] m_repBirthInfoArray;
        /// <summary>
        /// The same birth points keyed by position type, used by random reps. A later point with
        /// the same type overwrites an earlier one. InitAdditiveScenesInfo replaces this object
        /// rather than filling it.
        /// </summary>
        Dictionary<RepBirthInfo.PositionType, RepBirthInfo> m_repBirthInfoDict = new Dictionary<RepBirthInfo.PositionType, RepBirthInfo>();

        /// <summary>
        /// First in-battle and first out-of-battle camera params found by InitCameraParams.
        /// </summary>
        RepZoneCameraParam m_inBattleCP;
        RepZoneCameraParam m_outBattleCP;
        /// <summary>
        /// Scenes registered for camera, shadow and visibility control: the main entry plus UI
        /// scenes added by LoadUIScene. LoadScene clears it, so UI scenes must be loaded again
        /// after every map change.
        /// </summary>
        Dictionary<string, SceneInfo> m_scenesDict = new Dictionary<string, SceneInfo>();
        /// <summary>
        /// The running WaitForLoaded coroutine, kept so a new LoadScene can stop it; set back to
        /// null when loading finishes.
        /// </summary>
        Coroutine m_waitForLoaded;
        /// <summary>
        /// True from LoadScene until the end of WaitForLoaded.
        /// </summary>
        public bool isInLoading { get; set; }
        public int FightSn
        {
            get
            {
                return m_curFightSn;
            }
        }

        public ConfRep CfgRep
        {
            get
            {
                return m_cfgRep;
            }
        }

        public ConfMap CfgMap
        {
            get
            {
                return m_cfgMap;
            }
        }

        /// <summary>
        /// Zone info of each additive scene that has one, in the order the map config lists the
        /// scenes.
        /// </summary>
        List<RepZoneInfo> m_repZoneInfoList = new List<RepZoneInfo>();

        /// <summary>
        /// Registers handlers on both dispatchers; DeInit removes the same set.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Instance is assigned before any handler is registered, so a handler never finds it
            // null.
            Instance = this;

            m_isPauseBGM = false;
            isInLoading = false;

            Messenger<Transform>.AddListener(MN_PLAYER_MAIN_PLAYER_ENTITY_CREATED, OnMainPlayerTransformChange);
            Messenger<bool, int, bool>.AddListener(MN_PLAYER_REP_ZONE_TRIGGER, OnRepZoneTrigger);
            Messenger<int, int>.AddListener(MN_PLAYER_REP_ZONE_WAVE_TRIGGER, OnRepZoneWaveTrigger);

            MsgHandler.Reg(MSG_SC_STAGE_SWITCH, new MessengerCallback<object>(OnSCStageSwitch));
            MsgHandler.Reg(MSG_SC_STAGE_ENTER_END, new MessengerCallback<object>(OnSCStageEnterEnd));
            MsgHandler.Reg(MSG_SC_FIGHT_START, new MessengerCallback<object>(OnSCFightStart));
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<Transform>.RemoveListener(MN_PLAYER_MAIN_PLAYER_ENTITY_CREATED, OnMainPlayerTransformChange);
            Messenger<bool, int, bool>.RemoveListener(MN_PLAYER_REP_ZONE_TRIGGER, OnRepZoneTrigger);
            Messenger<int, int>.RemoveListener(MN_PLAYER_REP_ZONE_WAVE_TRIGGER, OnRepZoneWaveTrigger);

            // UnReg gets fresh delegate objects, which still equal the registered ones because C#
            // delegate equality compares target and method.
            MsgHandler.UnReg(MSG_SC_STAGE_SWITCH, new MessengerCallback<object>(OnSCStageSwitch));
            MsgHandler.UnReg(MSG_SC_STAGE_ENTER_END, new MessengerCallback<object>(OnSCStageEnterEnd));
            MsgHandler.UnReg(MSG_SC_FIGHT_START, new MessengerCallback<object>(OnSCFightStart));
        }

        /// <summary>
        /// Decides how a stage switch is handled. The target is the town's current scene unless the
        /// message names another sn, and a public map is also sent to PublicSceneModule. A pending
        /// quest hands entry over to TaskModule; only with no quest does LoadScene run here.
        /// </summary>
        public void StartLoading(SCStageSwitch msg)
        {
            ConfPublicScene scene = MainTownModule.Instance.CurScene;
            if (msg.stageSn != scene.sn)
            {
                scene = ConfPublicScene.Get(msg.stageSn);
            }

            if (scene != null && ConfMap.Get(scene.mapSn) != null && ConfMap.Get(scene.mapSn).type == (int)EMap.Public)
            {
                PublicSceneModule.Instance.GotoScene(scene.sn);
            }

            //是否有任务要执行
            if (MainTownModule.Instance.initData.questSn > 0)
            {
                PlayerTaskModel.Instance.taskNow = MainTownModule.Instance.initData.questSn;
                MainTownModule.Instance.isEnterRep = true;
                TaskModule.Instance.OnEnterRep(MainTownModule.Instance.initData.questSn);
            }
            else
            {
                // fightSn 0 makes LoadScene treat this as a non-fight load, and true asks
                // WaitForLoaded to send the stage-enter request.
                LoadScene(scene.mapSn, 0, true);
            }
        }

        /// <summary>
        /// Resets all per-map state at once, then starts WaitForLoaded to do the actual loading.
        /// The fight config comes from ConfBattlefield in PVP and from ConfRep otherwise. For
        /// example, fightSn 0, or an sn with no config of the matching kind, counts as no fight.
        /// </summary>
        public void LoadScene(int mapSn, int fightSn, bool requestEnterStage = false)
        {
            Messenger.Broadcast(MN_SCENE_START_LOADING);

            //关闭等待
            PopupManager.ShowWait(false);

            GameLog.Caizhuen.Debug("LoadScene Start");
            isInLoading = true;
            m_cfgMap = ConfMap.Get(mapSn);
            m_curFightSn = fightSn;
            m_cfgBattle = null;
            m_cfgRep = null;
            if (fightSn > 0)
            {
                if (BattleLogicModule.Instance.IsPVP)
                {
                    m_cfgBattle = ConfBattlefield.Get(fightSn);
                }
                else
                {
                    m_cfgRep = ConfRep.Get(fightSn);
                }
            }

            // Without a usable fight config, the fight type becomes none, any open UDP link is
            // closed and relive data is cleared.
            if (fightSn == 0 || (m_cfgRep == null && m_cfgBattle == null))
            {
                BattleLogicModule.Instance.setFightType(EFight.FightNone);
                if (ConnectAPI.udpClientActive())
                {
                    ConnectAPI.DisconnectUdp();
                }
                ReliveModel.Instance.Clear();
            }

            // Per-map caches are emptied so the coming load rebuilds them.
            // m_firstRoomBirthPosition and the camera params are left untouched.
            m_randomRepPortalTypes.Clear();
            m_repBirthInfoDict.Clear();
            m_repBirthInfoArray = null;
            m_repZoneInfoList.Clear();

            m_scenesDict.Clear();

            // Both stage-enter flags are set together so a reply left over from a previous load
            // cannot release the new wait.
            m_requestEnterStage = requestEnterStage;
            m_isEnterStageEnd = false;

            m_isStartFight = false;

            // With no map config the resets above still take effect, but no scene loads and no
            // coroutine starts.
            if (m_cfgMap == null)
            {
                return;
            }

            // Any load still running is stopped first, so two WaitForLoaded runs never work on the
            // fields reset above.
            if (m_waitForLoaded != null)
            {
                ApplicationMgr.Get().StopCoroutine(m_waitForLoaded);
            }

            m_waitForLoaded = ApplicationMgr.Get().StartCoroutine(WaitForLoaded());
        }
        /// <summary>
        /// Team members in a random rep or battlefield see TeamLoadingPanel instead of
        /// SceneLoading. WaitForLoaded checks this three times, so the UI used can change if the
        /// team or fight type changes mid-load.
        /// </summary>
        public bool useTeamLoading
        {
            get
            {
                return TeamModel.Instance.hasTeam && (BattleLogicModule.Instance.FightType == EFight.FightRandomRep || BattleLogicModule.Instance.FightType == EFight.FightBattlefield);
            }
        }
        /// <summary>
        /// Runs in a fixed order, each step waiting on the one before: stage enter, scene load,
        /// scene list, nav mesh, static batching, cameras, rep logic, then three waits on
        /// AssetLoader progress. The waits are separated by the loading-done broadcast and by the
        /// fight-start handshake.
        /// </summary>
        IEnumerator WaitForLoaded()
        {
            if (useTeamLoading)
            {
                PanelManager.Instance.Open<TeamLoadingPanel>(0.3f);
            }
            else
            {
                SceneLoading.Instance.Show(true, 0.3f);
            }

            if (m_requestEnterStage)
            {
                CSStageEnter msg = new CSStageEnter();
                ConnectAPI.QueuePacket(msg);

                // Blocks until OnSCStageEnterEnd sets the flag; with no reply, loading does not
                // move past this point.
                yield return new WaitUntil(() => m_isEnterStageEnd);
            }
            // Static batching is held off while scenes load and the nav mesh bakes;
            // InitStaticBatch combines it only after the flag is cleared again.
            StaticBatchNode.ForbidStaticBatchTemporary = true;

            if (m_cfgMap.multiScene)
            {
                yield return LoadMultiScenes();
            }
            else
            {
                yield return LoadSingleScene();
            }

            // Registers the main scene entry, which OnMainPlayerTransformChange and
            // SetCameraTarget read.
            InitScenesList();
            // Built after every scene is in, so the nav mesh also covers the additive scenes.
            BuildNavMesh();

            StaticBatchNode.ForbidStaticBatchTemporary = false;
            InitStaticBatch();

            InitCamera();
            // Only PVE, PVP and test rep maps get camera params, stage init and monster preloads.
            if (IsInRepMap)
            {
                InitRepLogic();
            }

            if (useTeamLoading)
            {
                PanelManager.Instance.Open<TeamLoadingPanel>(1f);
            }
            else
            {
                SceneLoading.Instance.Show(true, 1f);
            }

            AssetLoader.BeginProgress();
            // Waits for everything queued by the steps above, such as monster preloads, to finish.
            yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);

            if (IsInMainTownMap)
            {
                // Town loads also wait until MainTownModule reports that all its data has arrived.
                yield return new WaitUntil(() => MainTownModule.Instance.isRecvAllData);
            }

            Messenger.Broadcast(MN_SCENE_LOADING_DONE);

            // A second wait covers assets queued after the loading-done broadcast.
            AssetLoader.BeginProgress();
            yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);

            // Single battlefield: ask for fight start and wait for OnSCFightStart.
            if (BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
            {
                CSFightStart csRequest = new CSFightStart();
                ConnectAPI.QueuePacket(csRequest);

                yield return new WaitUntil(() => m_isStartFight);
            }
            else if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep || BattleLogicModule.Instance.FightType == EFight.FightBattlefield)
            {
                if (TeamModel.Instance.hasTeam)
                {
                    // A reconnect skips the loading and start packets. A home reconnect reopens
                    // UDP; otherwise the fight server is joined again at the saved address. In
                    // both cases the saved reconnect info and the reconnect flag are cleared
                    // afterwards.
                    if (GameCenterModule.Instance.isInReconnecting)
                    {
                        if (GameCenterModule.Instance.isHomeReconnecting)
                        {
                            ConnectAPI.ReconnectUdp();
                        }
                        else
                        {
                            TeamModule.Instance.ConnectFightServer(RepModule.Instance.RandomRepReconnectInfo.connIP, RepModule.Instance.RandomRepReconnectInfo.connPort, EFightType.PVE, TeamModel.Instance.GetAllMemberId(), true);
                        }

                        RepModule.Instance.RandomRepReconnectInfo = null;
                        GameCenterModule.Instance.isInReconnecting = false;
                    }
                    else
                    {
                        // A normal team entry reports progress 100, then asks for fight start and
                        // waits as in the single battlefield case.
                        CSFightLoading csLoading = new CSFightLoading();
                        csLoading.progress = 100;
                        ConnectAPI.QueuePacket(csLoading);

                        CSFightStart csRequest = new CSFightStart();
                        ConnectAPI.QueuePacket(csRequest);

                        yield return new WaitUntil(() => m_isStartFight);
                    }
                }
                else
                {
                    // A solo random rep or battlefield has no handshake and only clears reconnect
                    // state.
                    RepModule.Instance.RandomRepReconnectInfo = null;
                    GameCenterModule.Instance.isInReconnecting = false;
                }
            }

            AssetLoader.BeginProgress();
            yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);

            // Both events fire only after the last asset wait, and the loading UI is hidden one
            // frame later.
            Messenger.Broadcast(MN_SCENE_ENTER_DONE);
            Messenger.Broadcast(MN_PLAYER_MAIN_PLAYER_READY);
            yield return null;

            if (useTeamLoading)
            {
                PanelManager.Instance.Close<TeamLoadingPanel>();
            }
            else
            {
                SceneLoading.Instance.Show(false, 1f);
            }

            isInLoading = false;

            // Cleared last, so a later LoadScene finds nothing to stop.
            m_waitForLoaded = null;
        }

        /// <summary>
        /// True for PVE, PVP and test rep map types; false while no map config is set.
        /// </summary>
        public bool IsInRepMap
        {
            get
            {
                return m_cfgMap != null && (m_cfgMap.type == (int)EMap.PVE || m_cfgMap.type == (int)EMap.PVP || m_cfgMap.type == (int)EMap.TEST_REP);
            }
        }

        public bool IsInMainTownMap
        {
            get { return m_cfgMap != null && m_cfgMap.type == (int)EMap.Home; }
        }

        public bool IsInPublicScene
        {
            get { return m_cfgMap != null && m_cfgMap.type == (int)EMap.Public; }
        }

        /// <summary>
        /// Returns the scene from the module that owns the map type; null for any other map, reps
        /// included.
        /// </summary>
        public ConfPublicScene CurScene
        {
            get
            {
                if (IsInMainTownMap) return MainTownModule.Instance.CurScene;
                if (IsInPublicScene) return PublicSceneModule.Instance.CurScene;
                return null;
            }
        }

        // 场景加载完才有效
        public float GetGroundHeight(float x, float z)
        {
            // Casts down from y 5000 over 10000 units, so ground anywhere between y 5000 and -5000
            // is found; the first hit on Ground or NotRenderGround wins. A miss returns 0: a point
            // off the map reports height 0 rather than an error.
            Vector3 start = new Vector3(x, 5000.0f, z);
            RaycastHit hit;
            if (Physics.Raycast(start, Vector3.down, out hit, 10000.0f, LayerMask.GetMask("Ground", "NotRenderGround")))
            {
                Vector3 pos = hit.point;
                return pos.y;
            }
            return 0;
        }

        /// <summary>
        /// Keeps x and z of pos and replaces y with the ground height below it. Goes through
        /// Instance, so Init must have run and a scene must be loaded.
        /// </summary>
        public static MnVector3 CorrectPositionHeight(MnVector3 pos)
        {
            Vector3 src = (Vector3)pos;
            pos.y = (MnDouble)SceneModule.Instance.GetGroundHeight(src.x, src.z);

            return pos;
        }

        /// <summary>
        /// Casts along the nav mesh toward start + dir * distance. The target comes back unchanged
        /// if no edge is met, otherwise as the point where the mesh ends. dir is not normalised: a
        /// dir of length 2 with distance 1000 aims 2000 units away.
        /// </summary>
        public Vector3 GetNavPositionByDir(Vector3 start, Vector3 dir, float distance = 1000.0f)
        {
            Vector3 target = start + dir * distance;

            NavMeshHit hit;
            if (NavMesh.Raycast(start, target, out hit, NavMesh.AllAreas))
                target = hit.position;

            return target;
        }

        /// <summary>
        /// Like the above, but distance comes back as the length that can be walked before an edge
        /// of the nav mesh, and wallDirection as that edge's normal (zero when nothing is hit).
        /// </summary>
        public Vector3 GetNavPositionByDir(Vector3 start, Vector3 dir, ref float distance, out Vector3 wallDirection)
        {
            // distance shrinks to the hit distance only on a hit; with no hit it comes back as
            // passed, and wallDirection stays zero.
            Vector3 target = start + dir * distance;
            wallDirection = Vector3.zero;

            NavMeshHit hit;
            if (NavMesh.Raycast(start, target, out hit, NavMesh.AllAreas))
            {
                target = hit.position;
                distance = hit.distance;
                wallDirection = hit.normal;
            }

            return target;
        }

        public void PlayMapBgm()
        {
            // Needs a map config; the music name and its volume both come from it.
            PlayBgm(m_cfgMap.music, m_cfgMap.musicVolume);
        }

        /// <summary>
        /// Empty names and the track already playing are ignored. The clip loads asynchronously. In
        /// the callback, SoundManager.PlaySound is tried first; if it returns null, the existing
        /// BGM source is played unless paused. The default volume of -1 leaves the current volume
        /// unchanged.
        /// </summary>
        public void PlayBgm(string music, float volume = -1)
        {
            if (string.IsNullOrEmpty(music))
                return;

            if (m_curBGM == music)
                return;

            // Recorded before the asynchronous load, so a second request for the same track during
            // loading is ignored.
            m_curBGM = music;

            // The BGM AudioBase lives on Main's GameObject; it is created on first use and reused
            // for every later track.
            GameObject soundManagerGo = Main.Instance.gameObject;
            AudioBase audio = soundManagerGo.GetComponent<AudioBase>();
            if (audio == null)
            {
                audio = soundManagerGo.AddComponent<AudioBase>();
                audio.audioType = UniCore.AudioType.BGM;
            }

            SoundLoader.LoadBGMSound(music, (AudioClip ac) =>
            {
                audio.audioClip = ac;
                if (SoundManager.Get().PlaySound(audio) == null)
                {
                    AudioSource bgm = SoundManager.Get().m_BGM;
                    if (bgm != null && !m_isPauseBGM)
                    {
                        bgm.Play();
                    }
                }
                else
                {
                    // A pause requested while the clip was loading is applied now that it plays.
                    if (m_isPauseBGM)
                    {
                        PauseBgm();
                    }
                }

                if (volume != -1)
                {
                    SoundManager.Get().SetBGMVolume(volume);
                }
            });
        }

        public void PauseBgm()
        {
            // The flag stays set so later PlayBgm calls respect the pause until ContinueBgm clears
            // it.
            m_isPauseBGM = true;

            AudioSource bgm = SoundManager.Get().m_BGM;
            if (bgm != null)
            {
                bgm.Pause();
            }
        }

        public void ContinueBgm()
        {
            m_isPauseBGM = false;

            AudioSource bgm = SoundManager.Get().m_BGM;
            if (bgm != null)
            {
                bgm.Play();
            }
        }

        public void StopBgm()
        {
            AudioSource bgm = SoundManager.Get().m_BGM;
            if (bgm != null)
            {
                bgm.Stop();
            }
            // Clearing the name lets PlayBgm start the same track again.
            m_curBGM = string.Empty;
        }

        /// <summary>
        /// Leaving the last zone does nothing; otherwise entering picks the in-battle params and
        /// leaving picks the out-of-battle ones. While a story is paused, the params are stored in
        /// m_cacheCamParam and triggered when the story ends, not straight away.
        /// </summary>
        void OnRepZoneTrigger(bool start, int zoneSn, bool isLastZone)
        {
            if (!start)
            {
                if (isLastZone)
                {
                    return;
                }
            }
            RepZoneCameraParam camParam = !start ? m_outBattleCP : m_inBattleCP;
            if (camParam == null)
                return;

            if (StoryModule.Instance.isPause)
            {
                m_cacheCamParam = camParam;
                // A listener is added per deferred trigger, but only the most recently cached
                // params are applied.
                Messenger.AddListener(MN_STORY_PLAY_STORY_OVER, OnPlayStoryOver);
            }
            else
            {
                camParam.OnTrigger();
            }
        }

        void OnRepZoneWaveTrigger(int waveIndex, int waveTotal)
        {
        }

        /// <summary>
        /// isFight plays the map's fighting music at the current volume; otherwise the map music
        /// plays with its configured volume.
        /// </summary>
        public void PlayMusic(bool isFight)
        {
            if (isFight)
            {
                PlayBgm(m_cfgMap.fightingMusic);
            }
            else
            {
                PlayMapBgm();
            }
        }

        void OnPlayStoryOver()
        {
            // Unsubscribes before triggering, so the handler runs once per deferral.
            Messenger.RemoveListener(MN_STORY_PLAY_STORY_OVER, OnPlayStoryOver);
            if (m_cacheCamParam != null)
            {
                m_cacheCamParam.OnTrigger();
            }
        }

        /// <summary>
        /// Camera params are found before the battle stage inits, and monster preloads come last;
        /// the asset waits that follow in WaitForLoaded cover those preloads.
        /// </summary>
        void InitRepLogic()
        {
            MeshHelper.PreloadMark();

            InitCameraParams();
            
            BattleLogicModule.Instance.InitStage(m_cfgMap, m_curFightSn, PlayerModel.Instance.humanInfo);

            PreloadMonsters();
        }

        /// <summary>
        /// Fills each field only while it is null, so params from an earlier map are kept unless
        /// Unity reports them destroyed, which makes them compare equal to null.
        /// </summary>
        void InitCameraParams()
        {
            RepZoneCameraParam[] camParams = GameObject.FindObjectsOfType<RepZoneCameraParam>();
            foreach (RepZoneCameraParam camParam in camParams)
            {
                if (m_inBattleCP == null && camParam.m_inBattle)
                {
                    m_inBattleCP = camParam;
                }

                if (m_outBattleCP == null && !camParam.m_inBattle)
                {
                    m_outBattleCP = camParam;
                }
            }
            // 战斗外相机开始就应该生效
            if (m_outBattleCP != null)
            {
                // The out-of-battle params take effect right away, before any zone trigger.
                m_outBattleCP.OnTrigger(true);
            }
        }

        /// <summary>
        /// Walks every zone group of the rep, from 1 to zoneGroupLimit, and every zone and wave in
        /// it, preloading each monster and henchman. Does nothing without a rep config, or in a
        /// random rep whose current room is already over.
        /// </summary>
        void PreloadMonsters()
        {
            if (m_cfgRep == null)
            {
                return;
            }

            bool isInRandomRep = BattleLogicModule.Instance.FightType == EFight.FightRandomRep && RepModule.Instance.isRandomRepOver(RepModule.Instance.randomRepIdx);
            if (isInRandomRep)
            {
                return;
            }

            for (int i = 1; i <= m_cfgRep.zoneGroupLimit; ++i)
            {
                ConfRepZoneGroup cfgZoneGroup = ConfRepZoneGroup.Get(m_cfgRep.sn, i);
                if (cfgZoneGroup == null) continue;
                for (int j = 0; j < cfgZoneGroup.zones.Length; ++j)
                {
                    // Waves are probed from 1 to 99 and missing ones skipped, so a wave numbered
                    // 100 or higher is never preloaded.
                    for (int wave = 1; wave < 100; ++wave)
                    {
                        ConfRepZone cfgRepZone = ConfRepZone.Get(m_cfgRep.sn, i, cfgZoneGroup.zones[j], wave);
                        if (cfgRepZone == null) continue;

                        foreach (var zone in cfgRepZone.confRepZonesub)
                        {
                            PreloadMonster(zone.monsterSn);

                            if (zone.henchmanSn > 0)
                            {
                                ConfHenchman cfgHenchman = ConfHenchman.Get(zone.henchmanSn);
                                if (cfgHenchman != null)
                                {
                                    foreach (ConfHenchman.ConfHenchmansub sub in cfgHenchman.confHenchmansub)
                                    {
                                        foreach (string monsters in sub.henchmanList)
                                        {
                                            // Each henchman entry is a ';' list read in pairs, and
                                            // only the first item of each pair is a monster sn:
                                            // "2001;3;2002;1" preloads 2001 and 2002. A
                                            // non-numeric item makes Convert.ToInt32 throw.
                                            string[] mss = monsters.Split(';');
                                            for (var ii = 0; ii < mss.Length; ii+=2)
                                            {
                                                PreloadMonster(System.Convert.ToInt32(mss[ii]));

                                            }

                                        }

                                    }
                                }
                            }

                        }
                        
                        
                    }
                }
            }
        }

        /// <summary>
        /// Preloads a monster's model bundle, the act of each of its skills and every hit act of
        /// those skills. Unknown monster, model or skill ids are skipped.
        /// </summary>
        void PreloadMonster(int monsterSn)
        {
            ConfMonster cfgMonster = ConfMonster.Get(monsterSn);
            if (cfgMonster == null) return;

            ConfModel cfgModel = ConfModel.Get(cfgMonster.modelSn);
            if (cfgModel != null)
            {
                GameObjectLoader.Preload(AssetLoaderEx.GetBundleName(cfgModel.assetName, BundleType.Character), cfgModel.assetName);
            }

            foreach(int id in cfgMonster.skillAll)
            {
                ConfSkill cfgSkill = ConfSkill.Get(id);
                if (cfgSkill == null)
                    continue;

                if (!string.IsNullOrEmpty(cfgSkill.actName))
                {
                    ActMgr.Instance.PreloadAct(cfgSkill.actName);
                }

                foreach(int sn in cfgSkill.hits)
                {
                    // Hit configs are keyed by skill id and hit sn together.
                    ConfSkillHit cfgSkillHit = ConfSkillHit.Get(id, sn);
                    if (cfgSkillHit != null && cfgSkillHit.hitAct.Length > 0)
                    {
                        foreach(string hitActName in cfgSkillHit.hitAct)
                        {
                            ActMgr.Instance.PreloadAct(hitActName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a child camera under the main camera that copies it, clears only depth, draws just
        /// the UI3D layer and renders one depth step later, so UI3D objects appear on top of the
        /// scene. The name check stops a second copy from being made. HideAllWeatherEffect relies
        /// on the same name to leave this camera active.
        /// </summary>
        private void Create3DUICamera()
        {
            Camera srcCamera = Camera.main;
            if (srcCamera == null || srcCamera.transform.Find("UICamera3D") != null)
                return;

            GameObject go = new GameObject("UICamera3D");
            go.transform.SetParent(srcCamera.transform, false);

            Camera camera3D = go.AddComponent<Camera>();
            camera3D.CopyFrom(srcCamera);
            camera3D.clearFlags = CameraClearFlags.Depth;
            camera3D.cullingMask = LayerMask.GetMask("UI3D");
            camera3D.depth = srcCamera.depth + 1;

            MatchCameraParam param3D = go.AddComponent<MatchCameraParam>();
            // MatchCameraParam is pointed at the main camera; SetCameraBlack is added disabled.
            param3D.m_targetCamera = srcCamera;

            SetCameraBlack setBlack = go.AddComponent<SetCameraBlack>();
            setBlack.enabled = false;
        }

        IEnumerator LoadSingleScene()
        {
            // Cached entries for the scenes loaded now are dropped first, then the map's level is
            // loaded without the additive flag and progress is awaited.
            ClearAllSceneCache();

            string levelName = m_cfgMap.asset;
            string bundleName = AssetLoaderEx.GetBundleName(levelName, BundleType.Scene);
            AssetLoader.LoadLevel(bundleName, levelName);

            AssetLoader.BeginProgress();
            yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);
        }

        /// <summary>
        /// Removes the AssetCache entry of every loaded scene, using the bundle name derived from
        /// each scene's name.
        /// </summary>
        private void ClearAllSceneCache()
        {
            int count = SceneManager.sceneCount;
            for (int i = 0; i < count; ++i)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                AssetCache.ClearItem(AssetLoaderEx.GetBundleName(scene.name, BundleType.Scene), scene.name);
            }
        }

        /// <summary>
        /// With static batching active, every scene is reloaded; otherwise loaded scenes that are
        /// still wanted stay. On that second path, LoadMoreMultiScenes has already called the two
        /// methods below once.
        /// </summary>
        IEnumerator LoadMultiScenes()
        {
            if (StaticBatchNode.ActiveStaticBatch)
            {
                yield return ReloadAllMultiScenes();
            }
            else
            {
                yield return LoadMoreMultiScenes();
            }

            InitAdditiveScenesInfo();

            ShowAllWidgets(true);
        }

        /// <summary>
        /// Loads the main scene from MapInfos first, then each additive scene chosen by
        /// GetAdditiveScenes with LoadLevel's extra true argument. It waits on progress after each
        /// phase, then until every scene in SceneManager reports loaded. A missing map info logs an
        /// error and ends the coroutine with nothing loaded.
        /// </summary>
        private IEnumerator ReloadAllMultiScenes()
        {
            MapInfos.MapInfo mapInfo = Singleton<MapInfos>.Instance.GetMapInfo(m_cfgMap.asset);
            if (mapInfo == null)
            {
                GameLog.Caizhuen.Error("找不到场景资源：{0}", m_cfgMap.asset);
                yield break;
            }

            ClearAllSceneCache();

            AssetLoader.LoadLevel(AssetLoaderEx.GetBundleName(mapInfo.mainSceneName, BundleType.Scene), mapInfo.mainSceneName);
            if (AssetLoader.BeginProgress())
            {
                yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);
            }

            // Seeds come from the random rep info when there is one; otherwise the list is empty.
            List<int> portalRandoms = new List<int>();
            if (RepModule.Instance.randomRepInfo != null)
            {
                portalRandoms = RepModule.Instance.randomRepInfo.seed;
            }

            List<MapInfos.SceneInfo> additiveScenes = GetAdditiveScenes(mapInfo.additiveScenes, portalRandoms);
            foreach (MapInfos.SceneInfo si in additiveScenes)
            {
                if (!string.IsNullOrEmpty(si.name))
                {
                    AssetLoader.LoadLevel(AssetLoaderEx.GetBundleName(si.name, BundleType.Scene), si.name, true);
                }
            }

            if (AssetLoader.BeginProgress())
            {
                yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);
            }

            // Each lambda captures its own loop variable, so each wait checks its own scene.
            int sceneCount = SceneManager.sceneCount;
            for (int i = 0; i < sceneCount; ++i)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                if (!scene.isLoaded)
                {
                    yield return new WaitUntil(() => scene.isLoaded);
                }
            }
        }

        /// <summary>
        /// Removes the LoadScene component and unloads each loaded scene whose name is not among
        /// the chosen additive scenes, main scene included. It then loads the main scene and every
        /// chosen additive scene and waits as ReloadAllMultiScenes does.
        /// </summary>
        private IEnumerator LoadMoreMultiScenes()
        {
            LoadScene loadScene = GameObject.FindObjectOfType<LoadScene>();
            GameObject.Destroy(loadScene);

            MapInfos.MapInfo mapInfo = Singleton<MapInfos>.Instance.GetMapInfo(m_cfgMap.asset);
            if (mapInfo == null)
            {
                GameLog.Caizhuen.Error("找不到场景资源：{0}", m_cfgMap.asset);
                yield break;
            }

            List<int> portalRandoms = new List<int>();
            if (RepModule.Instance.randomRepInfo != null)
            {
                portalRandoms = RepModule.Instance.randomRepInfo.seed;
            }

            
            List<MapInfos.SceneInfo> additiveScenes = GetAdditiveScenes(mapInfo.additiveScenes, portalRandoms);
            HashSet<string> allAdditiveSceneNames = new HashSet<string>();
            for (int i = 0; i < additiveScenes.Count; ++i)
            {
                allAdditiveSceneNames.Add(additiveScenes[i].name);
            }
            List<string> tempSceneNames = new List<string>();
            int count = SceneManager.sceneCount;
            for (int i = 0; i < count; ++i)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                if (scene.isLoaded)
                {
                    string sceneName = scene.name;
                    if (allAdditiveSceneNames.Contains(sceneName))
                    {
                        continue;
                    }
                    tempSceneNames.Add(sceneName);
                }
            }

            for (int i = 0; i < tempSceneNames.Count; ++i)
            {
                // Unloads are started but not waited on before the new loads are queued.
                SceneManager.UnloadSceneAsync(tempSceneNames[i]);
            }

            AssetLoader.LoadLevel(AssetLoaderEx.GetBundleName(mapInfo.mainSceneName, BundleType.Scene), mapInfo.mainSceneName);
            foreach (MapInfos.SceneInfo si in additiveScenes)
            {
                if (!string.IsNullOrEmpty(si.name))
                {
                    AssetLoader.LoadLevel(AssetLoaderEx.GetBundleName(si.name, BundleType.Scene), si.name, true);
                }
            }
            if (AssetLoader.BeginProgress())
            {
                yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);
            }

            count = SceneManager.sceneCount;
            for (int i = 0; i < count; ++i)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                if (!scene.isLoaded)
                {
                    yield return new WaitUntil(() => scene.isLoaded);
                }
            }

            InitAdditiveScenesInfo();

            ShowAllWidgets(true);
        }

        /// <summary>
        /// Outside random reps, or with no seed list, returns the map's full additive list. In a
        /// random rep, non-portal scenes are kept, and portal scenes are grouped by position and by
        /// portal type. For each position, one variant matching the state from
        /// GetRandomRepPortalTypes is chosen with a seed.
        /// </summary>
        List<MapInfos.SceneInfo> GetAdditiveScenes(List<MapInfos.SceneInfo> totalScenes, List<int> portalRandoms)
        {
            GameLog.JasonCai.Info("GetAdditiveScenes:::::::::" + BattleLogicModule.Instance.FightType);

            if (BattleLogicModule.Instance.FightType != EFight.FightRandomRep)
            {
                return totalScenes;
            }

            if (portalRandoms == null)
            {
                return totalScenes;
            }

            List<MapInfos.SceneInfo> retValue = new List<MapInfos.SceneInfo>();
            Dictionary<RandomRepPortal.PositionType, Dictionary<RandomRepPortal.PortalType, List<MapInfos.SceneInfo>>> tempScenes = new Dictionary<RandomRepPortal.PositionType, Dictionary<RandomRepPortal.PortalType, List<MapInfos.SceneInfo>>>();
            foreach (MapInfos.SceneInfo si in totalScenes)
            {
                if (!si.isRandomRepPortal)
                {
                    retValue.Add(si);
                    continue;
                }

                //随机房
                if (!tempScenes.TryGetValue(si.positionType, out Dictionary<RandomRepPortal.PortalType, List<MapInfos.SceneInfo>> scenes))
                {
                    scenes = new Dictionary<RandomRepPortal.PortalType, List<MapInfos.SceneInfo>>();
                    tempScenes[si.positionType] = scenes;
                }

                if (!scenes.TryGetValue(si.portalType, out List<MapInfos.SceneInfo> tempSceneList))
                {
                    tempSceneList = new List<MapInfos.SceneInfo>();
                    scenes[si.portalType] = tempSceneList;
                }

                // Variants for one position and portal type keep their config order, which the
                // seed index selects from.
                tempSceneList.Add(si);
            }

            Dictionary<RandomRepPortal.PositionType, RandomRepPortal.PortalType> result = GetRandomRepPortalTypes(portalRandoms);
            int index = 0;
            //顺序还原
            foreach (KeyValuePair<RandomRepPortal.PositionType, RandomRepPortal.PortalType> position in result)
            {
                // A position with no variant for its required portal type adds no scene.
                if (!tempScenes.TryGetValue(position.Key, out Dictionary<RandomRepPortal.PortalType, List<MapInfos.SceneInfo>> scenes))
                {
                    continue;
                }

                if (!scenes.TryGetValue(position.Value, out List<MapInfos.SceneInfo> tempSceneList))
                {
                    continue;
                }

                // The seed index moves forward before each use, starting at 1 and wrapping, so
                // seed 0 is reached only after a wrap; GetRandomRepPortalTypes uses seed 0 for the
                // birth position. With seeds [4,9,2] and two variants, the first position takes 9
                // % 2 = 1, the next 2 % 2 = 0 and the third 4 % 2 = 0.
                int random = 0;
                if (portalRandoms == null || portalRandoms.Count == 0)
                {
                    random = 0;
                }
                else
                {
                    index = (index+1) % portalRandoms.Count;
                    random = portalRandoms[index] % tempSceneList.Count;
                }
                retValue.Add(tempSceneList[random]);
            }

            return retValue;
        }

        /// <summary>
        /// Worked out once per load, then returned from the cache. Every position starts closed and
        /// opens when a room sits next to the current room on the grid. Same posX with posY-1 is
        /// LeftUp and posY+1 is RightDown; same posY with posX-1 is LeftDown and posX+1 is RightUp.
        /// </summary>
        public Dictionary<RandomRepPortal.PositionType, RandomRepPortal.PortalType> GetRandomRepPortalTypes(List<int> portalRandoms = null)
        {
            if (m_randomRepPortalTypes.Count > 0)
            {
                return m_randomRepPortalTypes;
            }

            m_randomRepPortalTypes[RandomRepPortal.PositionType.LeftUp] = RandomRepPortal.PortalType.Close;
            m_randomRepPortalTypes[RandomRepPortal.PositionType.RightUp] = RandomRepPortal.PortalType.Close;
            m_randomRepPortalTypes[RandomRepPortal.PositionType.LeftDown] = RandomRepPortal.PortalType.Close;
            m_randomRepPortalTypes[RandomRepPortal.PositionType.RightDown] = RandomRepPortal.PortalType.Close;

            SCRandomRepInfo randomRepInfo = RepModule.Instance.randomRepInfo;
            DRandomRoom curRoom = randomRepInfo.rooms[RepModule.Instance.randomRepIdx];
            for (int i = 0; i < randomRepInfo.rooms.Count; ++i)
            {
                DRandomRoom room = randomRepInfo.rooms[i];
                if (room.posX == curRoom.posX)
                {
                    if (room.posY == curRoom.posY - 1)
                    {
                        m_randomRepPortalTypes[RandomRepPortal.PositionType.LeftUp] = RandomRepPortal.PortalType.Open;
                    }
                    else if (room.posY == curRoom.posY + 1)
                    {
                        m_randomRepPortalTypes[RandomRepPortal.PositionType.RightDown] = RandomRepPortal.PortalType.Open;
                    }
                }
                else if (room.posY == curRoom.posY)
                {
                    if (room.posX == curRoom.posX - 1)
                    {
                        m_randomRepPortalTypes[RandomRepPortal.PositionType.LeftDown] = RandomRepPortal.PortalType.Open;
                    }
                    else if (room.posX == curRoom.posX + 1)
                    {
                        m_randomRepPortalTypes[RandomRepPortal.PositionType.RightUp] = RandomRepPortal.PortalType.Open;
                    }
                }
            }

            // On a run's first entry, or in room 0 with no birth position yet, one of the closed
            // positions becomes the first room's birth position, chosen with seed 0. For example,
            // three closed positions and seed 7 give index 1. Without seeds, index 0 is used.
            if (RepModule.Instance.LastRandomRepIdx == -1 || (RepModule.Instance.randomRepIdx == 0 && m_firstRoomBirthPosition == -1))
            {
                List<RandomRepPortal.PositionType> tempDict = new List<RandomRepPortal.PositionType>();
                foreach (KeyValuePair<RandomRepPortal.PositionType, RandomRepPortal.PortalType> entry in m_randomRepPortalTypes)
                {
                    if (entry.Value == RandomRepPortal.PortalType.Close)
                    {
                        tempDict.Add(entry.Key);
                    }
                }

                int random = 0;
                if (portalRandoms != null && portalRandoms.Count > 0)
                {
                    random = portalRandoms[0] % tempDict.Count;
                }

                m_firstRoomBirthPosition = (int)tempDict[random];
            }

            // In room 0, the portal at the birth position opens as well.
            if (RepModule.Instance.randomRepIdx == 0)
            {
                m_randomRepPortalTypes[(RandomRepPortal.PositionType)m_firstRoomBirthPosition] = RandomRepPortal.PortalType.Open;
            }

            return m_randomRepPortalTypes;
        }

        /// <summary>
        /// Returns -1 cast to the enum until a birth position has been chosen.
        /// </summary>
        public RandomRepPortal.PositionType GetFirstRoomBirthPosition()
        {
            return (RandomRepPortal.PositionType)m_firstRoomBirthPosition;
        }

        /// <summary>
        /// Places the player on the side facing the room they came from, using the same
        /// grid-to-position mapping as GetRandomRepPortalTypes. A first entry uses the chosen birth
        /// position, and a last room that is not adjacent falls back to LeftUp.
        /// </summary>
        private RepBirthInfo.PositionType GetRepBirthPosition()
        {
            if (RepModule.Instance.LastRandomRepIdx == -1)
            {
                return (RepBirthInfo.PositionType)m_firstRoomBirthPosition;
            }

            SCRandomRepInfo randomRepInfo = RepModule.Instance.randomRepInfo;
            DRandomRoom curRoom = randomRepInfo.rooms[RepModule.Instance.randomRepIdx];
            DRandomRoom lastRoom = randomRepInfo.rooms[RepModule.Instance.LastRandomRepIdx];
            if (lastRoom.posX == curRoom.posX)
            {
                if (lastRoom.posY == curRoom.posY - 1)
                {
                    return RepBirthInfo.PositionType.LeftUp;
                }
                else if (lastRoom.posY == curRoom.posY + 1)
                {
                    return RepBirthInfo.PositionType.RightDown;
                }
            }
            else if (lastRoom.posY == curRoom.posY)
            {
                if (lastRoom.posX == curRoom.posX - 1)
                {
                    return RepBirthInfo.PositionType.LeftDown;
                }
                else if (lastRoom.posX == curRoom.posX + 1)
                {
                    return RepBirthInfo.PositionType.RightUp;
                }
            }

            return RepBirthInfo.PositionType.LeftUp;
        }

        /// <summary>
        /// Collects birth points and zone info from the loaded additive scenes of the map. Each
        /// scene should have one visible root; roots hidden in the hierarchy are ignored, extra
        /// roots are logged and empty scenes skipped. Each root is moved to the position and
        /// rotation given for its scene in MapInfos. Results are then taken in map config order,
        /// not load order.
        /// </summary>
        private void InitAdditiveScenesInfo()
        {
            MapInfos.MapInfo mapInfo = Singleton<MapInfos>.Instance.GetMapInfo(m_cfgMap.asset);
            m_repZoneInfoList.Clear();

            Dictionary<string, MapInfos.SceneInfo> assetNames = new Dictionary<string, MapInfos.SceneInfo>();
            foreach(MapInfos.SceneInfo si in mapInfo.additiveScenes)
            {
                assetNames[si.name] = si;
            }

            Dictionary<string, Dictionary<RepBirthInfo.PositionType, RepBirthInfo>> repBirthTemp = new Dictionary<string, Dictionary<RepBirthInfo.PositionType, RepBirthInfo>>();
            Dictionary<string, RepBirthInfo[]> repBirthArrayTemp = new Dictionary<string, RepBirthInfo[]>();
            Dictionary<string, RepZoneInfo> repZoneInfoTemp = new Dictionary<string, RepZoneInfo>();
            int sceneCount = SceneManager.sceneCount;
            for (int i = 0; i < sceneCount; ++i)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                // Loaded scenes that are not additive scenes of this map are ignored.
                if (!assetNames.TryGetValue(scene.name, out MapInfos.SceneInfo sceneInfo))
                    continue;

                GameObject root = null;
                GameObject[] rootGOs = scene.GetRootGameObjects();
                foreach (GameObject rootGO in rootGOs)
                {
                    if (rootGO.hideFlags == HideFlags.HideInHierarchy)
                        continue;

                    if (root == null)
                    {
                        root = rootGO;
                    }
                    else
                    {
                        GameLog.Caizhuen.Error("场景存在多个根节点:{0}", scene.name);
                        break;
                    }
                }

                if (root == null)
                {
                    GameLog.Caizhuen.Error("空场景:{0}", scene.name);
                    continue;
                }

                RepBirthInfo[] birthInfoArray = null;
                RepZoneInfo zoneInfo = null;
                foreach (GameObject rootGO in rootGOs)
                {
                    Transform t = rootGO.transform;
                    // Every root of the scene is moved, including roots hidden in the hierarchy
                    // and any extra root that was logged.
                    t.position = sceneInfo.position;
                    t.eulerAngles = sceneInfo.eulerAngles;

                    // Within one scene, the first root that has birth points, or zone info,
                    // supplies it.
                    if (birthInfoArray == null || birthInfoArray.Length == 0)
                    {
                        birthInfoArray = t.GetComponentsInChildren<RepBirthInfo>(true);
                    }

                    if (zoneInfo == null)
                    {
                        zoneInfo = t.GetComponentInChildren<RepZoneInfo>(true);
                    }
                }

                if (birthInfoArray != null && birthInfoArray.Length > 0)
                {
                    Dictionary<RepBirthInfo.PositionType, RepBirthInfo> birthInfoTemp = new Dictionary<RepBirthInfo.PositionType, RepBirthInfo>();
                    repBirthTemp[scene.name] = birthInfoTemp;
                    repBirthArrayTemp[scene.name] = birthInfoArray;

                    foreach (RepBirthInfo birthInfo in birthInfoArray)
                    {
                        birthInfoTemp[birthInfo.m_positionType] = birthInfo;
                    }
                }

                if (zoneInfo != null)
                {
                    repZoneInfoTemp[scene.name] = zoneInfo;
                }
            }

            foreach (MapInfos.SceneInfo mapSceneInfo in mapInfo.additiveScenes)
            {
                // Birth points come from the first scene in map order that has any. The Count
                // check keeps that choice if the method runs again during the same load.
                if (m_repBirthInfoDict.Count == 0 && repBirthTemp.ContainsKey(mapSceneInfo.name))
                {
                    m_repBirthInfoDict = repBirthTemp[mapSceneInfo.name];
                    m_repBirthInfoArray = repBirthArrayTemp[mapSceneInfo.name];
                }

                if (repZoneInfoTemp.ContainsKey(mapSceneInfo.name))
                {
                    m_repZoneInfoList.Add(repZoneInfoTemp[mapSceneInfo.name]);
                }
            }
        }

        private void OnSCStageSwitch(object data)
        {
            // Starts the stage switch from the received message.
            StartLoading(data as SCStageSwitch);
        }

        private void OnSCStageEnterEnd(object data)
        {
            // Releases the wait that follows CSStageEnter in WaitForLoaded.
            m_isEnterStageEnd = true;
        }

        private void OnSCFightStart(object data)
        {
            SCFightStart msg = data as SCFightStart;
            // Stores the frame length from the message before releasing the fight-start wait.
            BattleFrameModule.Instance.FrameLength = msg.frameLen;
            m_isStartFight = true;
        }

        private void InitCamera()
        {
            // The talk rep camera is set before Camera.main is checked; the remaining steps need a
            // main camera.
            InitTalkRepCamera();

            if (Camera.main == null)
                return;
            
            SetMainCameraCullingMask();
            HideAllWeatherEffect();
            Create3DUICamera();
        }

        /// <summary>
        /// Only for reps that need no fight: activates the child of TalkRepCameraGroup at
        /// cameraIndex, counted from 1. For example, cameraIndex 2 turns on child 1 and all others
        /// off, while cameraIndex 0 turns every child off.
        /// </summary>
        void InitTalkRepCamera()
        {
            if (m_cfgRep == null || m_cfgRep.needFight)
            {
                return;
            }
            TalkRepCameraGroup cameraGroup = GameObject.FindObjectOfType<TalkRepCameraGroup>();
            if(cameraGroup == null)
            {
                return;
            }

            for (int i = 0; i < cameraGroup.transform.childCount; ++i)
            {
                cameraGroup.transform.GetChild(i).gameObject.SetActive(i == (m_cfgRep.cameraIndex - 1));
            }
        }

        void SetMainCameraCullingMask()
        {
            Camera cam = Camera.main;
            if (cam != null)
            {
                // The main camera stops drawing NotRenderGround and UI3D. GetGroundHeight still
                // hits NotRenderGround, and the child camera from Create3DUICamera draws UI3D.
                cam.cullingMask &= ~LayerMask.GetMask("NotRenderGround", "UI3D");
            }
        }

        /// <summary>
        /// Removes every existing NavMeshSurface and turns on all children of BuildNavMeshTempNode
        /// objects so the bake includes them. It then bakes one new surface and restores each child
        /// to its node's showInRunning.
        /// </summary>
        void BuildNavMesh()
        {
            NavMeshSurface[] surfaces = GameObject.FindObjectsOfType<NavMeshSurface>();
            foreach (NavMeshSurface surface in surfaces)
            {
                GameObject.Destroy(surface);
            }

            BuildNavMeshTempNode[] nodes = GameObject.FindObjectsOfType<BuildNavMeshTempNode>();
            foreach (BuildNavMeshTempNode node in nodes)
            {
                for (int j = 0; j < node.transform.childCount; ++j)
                {
                    node.transform.GetChild(j).gameObject.SetActive(true);
                }
            }

            GameObject go = new GameObject("NavMeshSurface");
            NavMeshSurface meshSurface = go.AddComponent<NavMeshSurface>();
            meshSurface.defaultArea = 1;
            meshSurface.BuildNavMesh();

            foreach (BuildNavMeshTempNode node in nodes)
            {
                for (int j = 0; j < node.transform.childCount; ++j)
                {
                    node.transform.GetChild(j).gameObject.SetActive(node.showInRunning);
                }
            }
        }
        /// <summary>
        /// Needs the main scene entry from InitScenesList; the dictionary indexer throws if it is
        /// not there yet.
        /// </summary>
        void OnMainPlayerTransformChange(Transform t)
        {
            SetCameraTarget(t);

            SceneInfo mainSceneInfo = m_scenesDict[MAIN_SCENE_NAME];
            mainSceneInfo.SetShadowTarget(t);
        }

        public void SetCameraTarget(Transform target)
        {
            // Reps that need no fight keep their fixed camera, so the target is not passed on.
            if (m_cfgRep != null && !m_cfgRep.needFight)
            {
                return;
            }

            SceneInfo mainSceneInfo = m_scenesDict[MAIN_SCENE_NAME];
            mainSceneInfo.SetCameraTarget(target);
        }

        /// <summary>
        /// Fills in the player's spawn. Reps without fight read positions from config; other maps
        /// use birth points from InitAdditiveScenesInfo: by index for battlefields, by entry side
        /// for random reps, and the first point otherwise. Returns false, with position zero and
        /// forward right, when no usable point exists.
        /// </summary>
        public bool GetRepBirthPosAndForward(out Vector3 position, out Vector3 forward, out float range, int idx = 0)
        {
            position = Vector3.zero;
            forward = Vector3.right;
            range = 0.0f;

            if (m_cfgRep != null && !m_cfgRep.needFight)
            {
                if (m_cfgRep.playerPosition.Length > 0)
                {
                    // Config positions are ';'-separated, height-corrected by StageHelper and
                    // divided by 100. A second position sets the facing, flattened onto the ground
                    // plane. Returns true even when no positions are configured.
                    string[] tmp = m_cfgRep.playerPosition[0].Split(new char[] { ';' });
                    position = (Vector3)(StageHelper.CorrectPositionHeight(tmp) / (MnDouble)100);
                    if (m_cfgRep.playerPosition.Length > 1)
                    {
                        tmp = m_cfgRep.playerPosition[1].Split(new char[] { ';' });
                        Vector3 target = (Vector3)(StageHelper.CorrectPositionHeight(tmp) / (MnDouble)100);
                        forward = target - position;
                        forward.y = 0;
                    }
                }
                return true;
            }

            if (m_repBirthInfoDict.Count > 0)
            {
                if (BattleLogicModule.Instance.FightType == EFight.FightBattlefield || BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
                {
                    // An idx past the end logs and fails: idx 4 with four birth points has no
                    // match.
                    if (idx >= m_repBirthInfoArray.Length)
                    {
                        GameLog.Caizhuen.Error("地图没有配置第[{0}]个出生点", idx);
                        return false;
                    }

                    Transform t = m_repBirthInfoArray[idx].transform;
                    position = t.position;
                    forward = t.forward;
                    return true;

                }
                else if (BattleLogicModule.Instance.FightType == EFight.FightRandomRep)
                {
                    RepBirthInfo.PositionType positionType = GetRepBirthPosition();
                    if (m_repBirthInfoDict.TryGetValue(positionType, out RepBirthInfo repBirthInfo))
                    {
                        Transform repBirthInfoT = repBirthInfo.transform;
                        position = repBirthInfoT.position;
                        forward = repBirthInfoT.forward;

                        CapsuleCollider cc = repBirthInfo.GetComponent<CapsuleCollider>();
                        if (cc != null)
                        {
                            // Spawn spread is the capsule radius in world units: radius 2 on an
                            // object scaled 1.5 in x gives 3.
                            range = cc.radius * repBirthInfoT.lossyScale.x;
                        }
                        return true;
                    }

                    // A missing side logs an error and falls through to return false.
                    GameLog.Caizhuen.Error("地图没有配置[{0}]方向的出生点", positionType);

                }
                else
                {
                    // Any other fight type takes the first birth point, which exists because the
                    // dictionary and the array are filled together.
                    Transform t = m_repBirthInfoArray[0].transform;
                    position = t.position;
                    forward = t.forward;
                    return true;
                }
            }
            else
            {
                GameLog.Caizhuen.Error("地图没有配置出生点信息");
            }

            return false;
        }

        public List<RepZoneInfo> RepZoneInfoList
        {
            get { return m_repZoneInfoList; }
        }

        /// <summary>
        /// Turns off every child of the main camera except UICamera3D.
        /// </summary>
        private void HideAllWeatherEffect()
        {
            Transform tf = Camera.main.transform;
            for (int i = 0; i < tf.childCount; ++i)
            {
                GameObject child = tf.GetChild(i).gameObject;
                if (child.name != "UICamera3D")
                {
                    child.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Sets the entrances, exits, barriers and portals of every RepZoneInfo in the loaded
        /// scenes active or inactive; null slots are skipped.
        /// </summary>
        public static void ShowAllWidgets(bool show)
        {
            RepZoneInfo[] repZoneInfos = GameObject.FindObjectsOfType<RepZoneInfo>();
            foreach (RepZoneInfo repZone in repZoneInfos)
            {
                if (repZone.m_entrance != null)
                {
                    repZone.m_entrance.gameObject.SetActive(show);
                }
                if (repZone.m_exit != null)
                {
                    repZone.m_exit.gameObject.SetActive(show);
                }

                foreach (BaseWidget rb in repZone.m_randomRepBarriers)
                {
                    if (rb != null)
                    {
                        rb.gameObject.SetActive(show);
                    }
                }
                foreach (BaseWidget rp in repZone.m_randomRepPortals)
                {
                    if (rp != null)
                    {
                        rp.gameObject.SetActive(show);
                    }
                }
            }
        }

        /// <summary>
        /// Combines every StaticBatchNode when static batching is active. WaitForLoaded calls this
        /// only after clearing ForbidStaticBatchTemporary.
        /// </summary>
        private void InitStaticBatch()
        {
            if (!StaticBatchNode.ActiveStaticBatch)
                return;

            StaticBatchNode[] nodes = GameObject.FindObjectsOfType<StaticBatchNode>();
            for (int i = 0; i < nodes.Length; ++i)
            {
                nodes[i].Combine();
            }
        }

        public void PlayBattleCameraAnim(bool inBattle)
        {
            // Fight reps only: switches to the in-battle or out-of-battle camera params.
            if (m_cfgRep == null || !m_cfgRep.needFight)
            {
                return;
            }

            RepZoneCameraParam camParam = !inBattle ? m_outBattleCP : m_inBattleCP;
            if (camParam != null)
            {
                camParam.OnTrigger();
            }
        }

        private void InitScenesList()
        {
            // Registers the loaded map as the main scene; m_scenesDict was cleared by LoadScene
            // just before.
            m_scenesDict[MAIN_SCENE_NAME] = SceneInfo.CreateMainScene();
        }

        public IEnumerator LoadUIScene(string sceneName)
        {
            // Loads a UI scene additively once per map load and registers it. Empty names and
            // names already registered do nothing.
            if (!string.IsNullOrEmpty(sceneName) && !m_scenesDict.ContainsKey(sceneName))
            {
                string bundle = AssetLoaderEx.GetBundleName(sceneName, BundleType.Scene);
                AssetLoader.LoadLevel(bundle, sceneName, true);

                if (AssetLoader.BeginProgress())
                {
                    yield return new WaitWhile(() => AssetLoader.CurrentProgress() < 1);
                }

                Scene scene = SceneManager.GetSceneByName(sceneName);
                if (!scene.isLoaded)
                {
                    yield return new WaitUntil(()=>scene.isLoaded);
                }

                // Registered only after the scene reports loaded, so ShowUIScene ignores the name
                // until then.
                m_scenesDict[sceneName] = SceneInfo.CreateSceneByName(sceneName);
            }
        }

        public void ShowUIScene(string sceneName, bool visible)
        {
            // Showing a UI scene hides the main scene and the desktop panel. Hiding one brings
            // them back only when no registered scene is still visible.
            if (!m_scenesDict.TryGetValue(sceneName, out SceneInfo sceneInfo))
                return;

            if (visible)
            {

                if (m_scenesDict.TryGetValue(MAIN_SCENE_NAME, out SceneInfo mainSceneInfo))
                {
                    mainSceneInfo.Show(false);
                }

                PanelManager.Instance.ShowDesktop(false);
                sceneInfo.Show(true);

            }
            else
            {
                sceneInfo.Show(false);

                // The main scene entry is part of this check, so if it is still visible the
                // desktop stays hidden.
                bool allSceneHide = true;
                foreach (KeyValuePair<string, SceneInfo> si in m_scenesDict)
                {
                    if (si.Value.IsVisible)
                    {
                        allSceneHide = false;
                        break;
                    }
                }

                if (allSceneHide)
                {
                    if (m_scenesDict.TryGetValue(MAIN_SCENE_NAME, out SceneInfo mainSceneInfo))
                    {
                        mainSceneInfo.Show(true);
                    }

                    PanelManager.Instance.ShowDesktop(true);

                }
            }
        }

        public void SetSceneTargetTransform(string sceneName, Transform target)
        {
            if (!m_scenesDict.TryGetValue(sceneName, out SceneInfo sceneInfo))
            {
                return;
            }

            sceneInfo.SetCameraTarget(target);
            sceneInfo.SetShadowTarget(target);
        }

        public T GetSceneComponent<T>(string sceneName) where T : Component
        {
            if (m_scenesDict.TryGetValue(sceneName, out SceneInfo sceneInfo))
            {
                // Null when the scene is not registered.
                return sceneInfo.GetComponent<T>();
            }
            return null;
        }

        public T[] GetSceneComponents<T>(string sceneName) where T : Component
        {
            if (m_scenesDict.TryGetValue(sceneName, out SceneInfo sceneInfo))
            {
                return sceneInfo.GetComponents<T>();
            }
            // Returns an empty array rather than null when the scene is not registered.
            return new T[0];
        }

        public void EnableShadow(bool enable)
        {
            // Applies to every registered scene, the main entry included.
            foreach (KeyValuePair<string, SceneInfo> entry in m_scenesDict)
            {
                entry.Value.EnableShadow(enable);
            }
        }

        public void EnablePostProcessing(bool enable)
        {
            foreach (KeyValuePair<string, SceneInfo> entry in m_scenesDict)
            {
                entry.Value.EnablePostProcessing(enable);
            }
        }
    }  
}
