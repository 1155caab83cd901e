/*
 * Runs a battle stage on the client: it builds the stage and its players for each fight type,
 * steps queued battle frames every update, and keeps a damage total per human. Init registers the
 * HP-change, stage-status and team-hurt handlers, and DeInit removes them. InitStage reads the
 * fight type stored by setFightType and calls CreatePlayer, which fills the battle-id-to-human-id
 * map. OnUnitHpChange looks up the caster's human id in that map and adds the damage to its total.
 * Message 2010 is broadcast after each change, and on a team random-rep victory the totals are
 * sent back to the server.
 */
using System.Collections.Generic;
using XLua;

namespace SoltaDor
{
    public class BattleLogicModule : BaseModule
    {
        /// <summary>
        /// Maps a human id to the total damage that human has dealt. Local HP drops add to it,
        /// server team-hurt messages overwrite entries, and ClearTeamHurt empties it.
        /// </summary>
        private Dictionary<long, long> m_DictTeamHurt = new Dictionary<long, long>();
        public void ClearTeamHurt()
        {
            m_DictTeamHurt.Clear();
        }

        /// <summary>
        /// Assigned in Init, so it stays null until the module is initialised.
        /// </summary>
        public static BattleLogicModule Instance;

        /// <summary>
        /// Caps how many battle frames one Update call processes; frames beyond the cap wait for
        /// the next call.
        /// </summary>
        private int EVERY_TIMES_PER_FRAME_COUNT = 20;

        /// <summary>
        /// Birth group index of the local team. Only the FightBattlefield branch of InitStage sets
        /// it (0 or 1); other fight types leave the previous value.
        /// </summary>
        public int BrithIdx
        {
            get
            {
                return m_brithIdx;
            }
        }

        public msg.EFight FightType
        {
            get
            {
                return m_FightType;
            }
        }

        public override void Init()
        {
            base.Init();
            Instance = this;
            m_FightType = msg.EFight.FightNone;
            Messenger<long, long, int, int>.AddListener(1116, OnUnitHpChange);
            Messenger<StageStatus>.AddListener(1140, OnStageStatusChange);
            MsgHandler.Reg(5234, OnSCTeamMemberHurt);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<long, long, int, int>.RemoveListener(1116, OnUnitHpChange);
            Messenger<StageStatus>.RemoveListener(1140, OnStageStatusChange);
            MsgHandler.UnReg(5234, OnSCTeamMemberHurt);
        }

        private void OnSCTeamMemberHurt(object data)
        {
            // Server values replace the local totals for each listed human. Humans not in the
            // message keep their local totals.
            msg.SCTeamMemberHurt ack = data as msg.SCTeamMemberHurt;
            for (int i = 0; i < ack.infos.Count; i++)
            {
                msg.DMemberHurtInfo info = ack.infos[i];
                m_DictTeamHurt[info.humanId] = info.hurt;
            }

            Messenger.Broadcast(2010);
        }


        private void OnStageStatusChange(StageStatus status)
        {
            // Runs only on victory in a random rep played as a team. Other fight types never
            // report damage back.
            if (status == StageStatus.Victory && TeamModel.Instance.hasTeam && BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep)
            {
                msg.CSTeamMemberHurt request = new msg.CSTeamMemberHurt();
                // Sends one entry per tracked human. With no recorded damage, the request goes out
                // with an empty list.
                foreach (var de in m_DictTeamHurt)
                {
                    msg.DMemberHurtInfo info = new msg.DMemberHurtInfo();
                    info.humanId = de.Key;
                    info.hurt = de.Value;
                    request.infos.Add(info);
                }
                ConnectAPI.QueuePacket(request);
            }
        }

        private void OnUnitHpChange(long id, long casterId, int hpCur, int hpOld)
        {
            // 我方的造成的攻击记录
            int injury = hpOld - hpCur;
            // Healing or an unchanged value gives zero or less and is ignored. For example, 1000
            // to 850 records 150.
            if (injury <= 0)
            {
                // 没有伤害
                return;
            }

            long hurt = 0;
            long humanId = GetHumanId(casterId);
            // A caster with no battle-id entry maps to 0 and is not counted, so only units created
            // through CreatePlayer add damage.
            if (humanId == 0)
            {
                return;
            }
            // TryGetValue leaves hurt at 0 for a new human, so the first hit starts the total.
            m_DictTeamHurt.TryGetValue(humanId, out hurt);
            m_DictTeamHurt[humanId] = hurt + injury;
            Messenger.Broadcast(2010);
        }

        /// <summary>
        /// Returns the human's total and its rank as the number of entries with strictly greater
        /// damage, so 0 is the top. With totals A=500, B=300, C=300, asking for B gives 300 and idx
        /// 1, and C gets the same rank. An unknown human gets 0, and idx counts all entries above
        /// 0.
        /// </summary>
        public long GetTeamHurt(long humanId, out int idx)
        {
            long hurt = 0;
            idx = 0;
            m_DictTeamHurt.TryGetValue(humanId, out hurt);
            foreach (long value in m_DictTeamHurt.Values)
            {
                if (value > hurt)
                {
                    idx++;
                }
            }
            return hurt;
        }

        public void setFightType(msg.EFight type)
        {
            m_FightType = type;
        }

        public long GetHumanId(long battleId)
        {
            long id = 0;
            m_DictBattleIdToHumanId.TryGetValue(battleId, out id);
            return id;
        }

        public void InitStage(ConfMap cfgMap, int fightSn, msg.DHuman humanInfo)
        {
            // isNewStage is fixed to true here, so CreateStage builds a new StageObject and the
            // battle-id map is rebuilt.
            bool isNewStage = true;
            CreateStage(cfgMap, fightSn, isNewStage);
            if(isNewStage)
            {
                // Cleared before any CreatePlayer call, because CreatePlayer adds with
                // Dictionary.Add, which throws on a battle id that is already present.
                m_DictBattleIdToHumanId.Clear();
                if (FightType == msg.EFight.FightRandomRep && TeamModel.Instance.hasTeam)
                {
                    // Sorting first makes each member's battle id (1 + index) follow the sorted
                    // order. The local player's id is taken from that same order.
                    TeamModel.Instance.SortMember();
                    var members = TeamModel.Instance.MyMenberInfo;
                    for (int i = 0; i < members.Count; i++)
                    {
                        var member = members[i];
                        if (member.fightHuman.id == PlayerModel.Instance.humanInfo.id)
                        {
                            PlayerModel.Instance.BattleID = 1 + i;
                            // Only the local player's record gets its saved energy, skill and
                            // health values; the other members are created as received.
                            InitFightHumanPrefs(member.fightHuman, fightSn);
                            break;
                        }
                    }
                    for (int i = 0; i < members.Count; i++)
                    {
                        var member = members[i];
                        // Members get battle ids 1..n with team bundle 1 and birth index 0.
                        CreatePlayer(fightSn, member.fightHuman, 1 + i, 1);
                    }
                }
                else if (FightType == msg.EFight.FightSingleBattlefield)
                {
                    // The opponent list includes the local player. Each entry's battle id is 1 +
                    // its index.
                    var infos = TeamModel.Instance.BattlefieldOpponents;
                    for (int i = 0; i < infos.Count; i++)
                    {
                        var info = infos[i];
                        if (info.id == PlayerModel.Instance.humanInfo.id)
                        {
                            PlayerModel.Instance.BattleID = 1 + i;
                            break;
                        }
                    }

                    for (int i = 0; i < infos.Count; i++)
                    {
                        var info = infos[i];
                        // 玩家，摄像机辅助目标默认填自己
                        int battlefieldID = 4 + i;
                        if (info.id == PlayerModel.Instance.humanInfo.id)
                        {
                            battlefieldID = 1;
                        }
                        // Bundle ids start at 4 + index, except the local player, who gets 1.
                        // Birth index equals list index. With three entries and the local player
                        // second, battle ids are 1,2,3, bundles 4,1,6 and birth indices 0,1,2.
                        CreatePlayer(fightSn, info, 1 + i, battlefieldID, i);
                    }
                }
                else if (FightType == msg.EFight.FightBattlefield)
                {
                    // The team with the lower team id takes the low battle ids and birth group 0.
                    int offset = 0;
                    int groupIndex = 0;
                    // 敌人在前
                    if(TeamModule.Instance.MatchedInfo.teamId < TeamModel.Instance.MyTeamInfo.teamID)
                    {
                        // 1 + offset，确保我方和敌方的ID不会重复
                        offset = TeamModel.Instance.BattlefieldOpponents.Count;
                        groupIndex = 1;
                    }

                    TeamModel.Instance.SortMember();
                    var members = TeamModel.Instance.MyMenberInfo;
                    for (int i = 0; i < members.Count; i++)
                    {
                        var member = members[i];
                        if (member.fightHuman.id == PlayerModel.Instance.humanInfo.id)
                        {
                            // The local battle id includes the offset, so it matches the id its
                            // member receives at the CreatePlayer call below.
                            PlayerModel.Instance.BattleID = 1 + i + offset;
                            break;
                        }
                    }

                    if (TeamModule.Instance.MatchedInfo.teamId < TeamModel.Instance.MyTeamInfo.teamID)
                    {
                        for (int i = 0; i < TeamModel.Instance.BattlefieldOpponents.Count; i++)
                        {
                            var info = TeamModel.Instance.BattlefieldOpponents[i];
                            // Opponents placed first use bundle 2 and the default birth index 0.
                            // Example: with 3 opponents and 2 members, opponents get 1..3 and
                            // members get 4..5 in group 1.
                            CreatePlayer(fightSn, info, 1 + i, 2);
                        }
                    }

                    // Records which birth group the local team uses.
                    m_brithIdx = groupIndex;
                    for (int i = 0; i < members.Count; i++)
                    {
                        var member = members[i];
                        CreatePlayer(fightSn, member.fightHuman, 1 + i + offset, 1, groupIndex);
                    }

                    offset = 0;
                    groupIndex = 0;
                    // When the local team's id is lower, opponents come after the members.
                    // Example: with 2 members, opponents start at battle id 3 in group 1.
                    if (TeamModule.Instance.MatchedInfo.teamId > TeamModel.Instance.MyTeamInfo.teamID)
                    {
                        offset = members.Count;
                        groupIndex = 1;
                        for (int i = 0; i < TeamModel.Instance.BattlefieldOpponents.Count; i++)
                        {
                            var info = TeamModel.Instance.BattlefieldOpponents[i];
                            CreatePlayer(fightSn, info, 1 + i + offset, 2, groupIndex);
                        }
                    }
                }
                else
                {
                    bool needBattle = true;
                    // Main and extra instances may be configured to need no fight; then no player
                    // is created, but StartFight below still runs.
                    if(FightType == msg.EFight.FightMainInst || FightType == msg.EFight.FightExtInst)
                    {
                        ConfRep rep = ConfRep.Get(fightSn);
                        needBattle = rep.needFight;
                    }

                    if (needBattle)
                    {
                        // A solo fight always gives the player battle id 1.
                        long playerID = 1;
                        PlayerModel.Instance.BattleID = playerID;
                        msg.DFightHuman humnaFight = TransToFightHuman(humanInfo);
                        InitFightHumanPrefs(humnaFight, fightSn);
                        CreatePlayer(fightSn, humnaFight, playerID, 1);
                    }
                } 
            }
            else
            {
                // Reuses the existing stage players instead of creating new ones: each is
                // repositioned and its new position broadcast as message 1150 with its id.
                var players = m_stageObj.PlayerObjectList;
                foreach(var player in players)
                {
                    InitPlayerPositionAndForward(player);
                    Messenger<long, MnVector3>.Broadcast(1150, player.ID, player.transform.Position);
                    if (player.IsDead)
                    {
                        // Dead players are revived. Living players below HpMax are healed by
                        // adding HpMax, which fills them from any current value.
                        player.Revive(false);
                    }
                    else
                    {
                        int maxHp = player.Prop.GetProp("HpMax");
                        if (player.Prop.m_hpCur < maxHp)
                        {
                            // 	恢复生命
                            UnitPropertyProxy.AddHp(player, null, maxHp, false);
                        }
                    }
                    // 关卡未清除的话，全武器冷却削减完成状态依然保持。
                    player.ResetAllWeaponUseNumLimit();
                }
            }

            // 开启战斗
            StageObject.Instance.StartFight();
        }

        /// <summary>
        /// Changes the passed record in place. It resets MP and skill use, sets skill power to the
        /// global initial energy, and for non-PVP fights takes the health count from the rep config
        /// when one exists.
        /// </summary>
        private void InitFightHumanPrefs(msg.DFightHuman human, int fightSn)
        {
            human.mpCur = 0;
            human.skillTimes = 0;
            human.skillPower = GlobalParamConfig.initAncientEnergy;
            if (!IsPVP)
            {
                ConfRep rep = ConfRep.Get(fightSn);
                if (rep != null) {
                    human.healthCount = rep.healthCount;
                }
            }
           
            if (FightType == msg.EFight.FightRandomRep)
            {
                int repInitRoomIdx = UnityEngine.PlayerPrefs.GetInt("PlayerRandomRepInitRoomIdx", 0);
                // If the reconnect info's current room index equals the saved initial room index,
                // the saved Init values apply; otherwise the Final values do. Each GetInt falls
                // back to the value set above when its key is absent.
                if (RepModule.Instance.RandomRepReconnectInfo != null && RepModule.Instance.RandomRepReconnectInfo.curIdx == repInitRoomIdx)
                {
                    human.mpCur = UnityEngine.PlayerPrefs.GetInt("PlayerHorseDuntInitEnergy", human.mpCur);
                    human.skillTimes = UnityEngine.PlayerPrefs.GetInt("PlayerHorseSpecialSkillInitIndex", human.skillTimes);
                    human.skillPower = UnityEngine.PlayerPrefs.GetInt("PlayerAncientInitEnergy", human.skillPower);
                    human.healthCount = UnityEngine.PlayerPrefs.GetInt("PlayerHealthInitNum", human.healthCount);
                }
                else
                {
                    human.mpCur = UnityEngine.PlayerPrefs.GetInt("PlayerHorseDuntFinalEnergy", human.mpCur);
                    human.skillTimes = UnityEngine.PlayerPrefs.GetInt("PlayerHorseSpecialSkillFinalIndex", human.skillTimes);
                    human.skillPower = UnityEngine.PlayerPrefs.GetInt("PlayerAncientFinalEnergy", human.skillPower);
                    human.healthCount = UnityEngine.PlayerPrefs.GetInt("PlayerHealthFinalNum", human.healthCount);
                }
            }
        }

        /// <summary>
        /// Builds a fight record from the human data, the current deploy, the cloak and every owned
        /// weapon.
        /// </summary>
        public msg.DFightHuman TransToFightHuman(msg.DHuman humanInfo)
        {
            msg.DFightHuman human = new msg.DFightHuman();
            human.id = humanInfo.id;
            human.name = humanInfo.name;
            human.level = humanInfo.level;
            human.playerSn = humanInfo.playerSn;
            human.combat = humanInfo.combat;
            human.prop = humanInfo.prop;
            human.deploy = PlayerModel.Instance.GetDeploy();
            human.cloakSn = MedalModel.Instance.CloakInfo.sn;
            // A cloak sn of 0 is replaced with 1, so the record never carries 0.
            if (human.cloakSn == 0)
            {
                human.cloakSn = 1;
            }
            var weapons = WeaponsModel.Instance.AllWeapons();
            for (int i = 0; i < weapons.Count; i++)
            {
                human.weaponBattle.Add(new msg.DWeaponBattle()
                {
                    sn = weapons[i].sn,
                    advLv = weapons[i].advanceLv,
                    starLv = weapons[i].starLv,
                    sagecraftLv = weapons[i].sagecraftLv
                });
            }
            return human;
        }

        public void Start()
        {
            Enable = true;
        }

        /// <summary>
        /// Destroys the whole stage, including players, and drops the stage object before disabling
        /// the module.
        /// </summary>
        public void Stop()
        {
            ClearData();
            Enable = false;
        }

        private void ClearData()
        {
            // 是否中途退出随机副本
            bool isEscapeRandRepQuit = FightType == msg.EFight.FightRandomRep
                && !RepModule.Instance.isRandomRepComplete()
                && RepModule.Instance.LastRandomRepIdx != -1;
            DestroyStage(false);
        }

        public override void Update()
        {
            base.Update();
            int count = 0;
            // Each loop processes one frame. Multiplayer battles handle up to 20 frames per call;
            // single-player battles drain the queue in the first pass.
            while (count < EVERY_TIMES_PER_FRAME_COUNT)
            {
                BattleFrame frame = BattleFrameModule.Instance.StepFrame();
                if (frame == null)
                {
                    break;
                }
                BattleFrameProcessor.ProcessBattleFrame(frame);

                //存在帧堆积,不计入安全路程,兼容并且播放打击感光效
                int securityTime = BattleFrameModule.Instance.FrameLength;
                // In single-player battles, the remaining queued frames are taken off the queue
                // without ProcessBattleFrame, and only their lengths are added. Three queued
                // frames of length L become one processed frame and one stage update of 3L.
                if (!IsMultiplePlayerBattle())
                {
                    while (BattleFrameModule.Instance.StepFrame() != null)
                    {
                        securityTime += BattleFrameModule.Instance.FrameLength;
                    }
                }

                if (m_stageObj != null)
                {
                    // The stage advances by the time covered, in frame-length units: one frame in
                    // multiplayer, or the summed backlog otherwise.
                    m_stageObj.Update(securityTime);
                }
                count++;
                if (count >= EVERY_TIMES_PER_FRAME_COUNT)
                {
                    //执行一定数量的帧，计入下一轮
                    break;
                }
            }
        }

        private StageObject m_stageObj;
        private msg.EFight m_FightType;
        private int m_brithIdx;

        /// <summary>
        /// 关卡战斗对象-battleID与humanId对应关系
        /// </summary>
        private Dictionary<long, long> m_DictBattleIdToHumanId = new Dictionary<long, long>();

        private void CreateStage(ConfMap cfgMap, int fightSn, bool isNewStage)
        {
            // An existing stage object is kept only when not building a new stage; Init runs on it
            // in both cases.
            if (m_stageObj == null || isNewStage)
            {
                m_stageObj = new StageObject();
            }
            
            m_stageObj.Init(cfgMap, fightSn);
        }

        private void DestroyStage(bool excludePlayer)
        {
            if (m_stageObj != null)
            {
                m_stageObj.DeInit(excludePlayer);
                // With excludePlayer true the object is kept after DeInit, so a later CreateStage
                // call with isNewStage false would reuse it.
                if (!excludePlayer)
                {
                    m_stageObj = null;
                }
            }
        }

        /// <summary>
        /// 创建玩家
        /// </summary>
        /// <param name="humanInfo"> playerInfo玩家信息</param>
        /// <param name="battleID"> 玩家的战斗id，可以确保player对象的id唯一</param>
        /// <param name="teamBundleId"> 玩家对象的武器团队信息</param>
        public void CreatePlayer(int fightSn, msg.DFightHuman humanInfo, long battleID, int teamBundleId, int birthIdx = 0)
        {
            // A null record is logged and skipped before the battle-id map is touched.
            if (humanInfo == null)
            {
                GameLog.Sytabex.Error("玩家信息错误.");
                return;
            }
            // Registers the battle id to human mapping read by GetHumanId when damage is recorded.
            m_DictBattleIdToHumanId.Add(battleID, humanInfo.id);

            // 角色对象数据
            var playerObj = new PlayerObject()
            {
                GodhoodSn = PlayerModel.Instance.GodhoodSn,
                TeamBundleId = teamBundleId,
            };
            // PlayerObject.Init receives the battle id and fight record packed in an object array,
            // in that order.
            playerObj.Init(new object[] { battleID, humanInfo });

            // Placement happens before EnterStage, so the player enters at its birth point.
            InitPlayerPositionAndForward(playerObj, birthIdx);
            playerObj.EnterStage();
        }

        public bool IsPVP
        {
            get
            {
                // Only the two battlefield types count as PVP. InitFightHumanPrefs uses this to
                // skip the rep config's health count.
                return FightType == msg.EFight.FightBattlefield || FightType == msg.EFight.FightSingleBattlefield;
            }
        }

        public void InitPlayerPositionAndForward(PlayerObject player, int birthIdx = 0)
        {
            UnityEngine.Vector3 pos;
            UnityEngine.Vector3 forward;
            float radius;
            // Birth position, forward and radius come from the scene for the given birth index.
            // Position and radius are both multiplied by 100 before use.
            SceneModule.Instance.GetRepBirthPosAndForward(out pos, out forward, out radius, birthIdx);
            UnityEngine.Vector3 position = pos * 100f;
            if (FightType == msg.EFight.FightRandomRep)
            {
                // 闯关时出生点在一块范围内随机选择
                position = (UnityEngine.Vector3)Singleton<StageRandom>.Instance.GetPointInCircle((MnVector3)position, (MnDouble)(radius * 100f));
            }
            // Height is corrected after any random offset, and collision is checked once position
            // and facing are set.
            player.transform.Position = StageHelper.CorrectPositionHeight((MnVector3)position);
            player.transform.SetForward((MnVector3)forward, false);
            player.GetUnitMove().CheckCollision();
        }

        /// <summary>
        /// Team random reps and both battlefield types count as multiplayer. Update then processes
        /// frames one at a time instead of draining the backlog.
        /// </summary>
        public bool IsMultiplePlayerBattle()
        {
            return (FightType == msg.EFight.FightRandomRep && TeamModel.Instance.hasTeam) 
                || FightType == msg.EFight.FightBattlefield
                || FightType == msg.EFight.FightSingleBattlefield;
        }

        #region -----------------------------Xhotfix----------------------------------
        /// <summary>
        /// Private wrappers that call the base-class Init, DeInit and Update directly. DoNotGen is
        /// an XLua attribute that leaves a member out of generated binding code.
        /// </summary>
        [DoNotGen]
        private void BaseInit()
        {
            base.Init();
        }
        [DoNotGen]
        private void BaseDeInit()
        {
            base.DeInit();
        }
        [DoNotGen]
        private void BaseUpdate()
        {
            base.Update();
        }


#endregion
    }
}
