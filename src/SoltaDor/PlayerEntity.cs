/*
 * Drives the visible player character in battle: it loads the player's model, weapons, mounts,
 * footstep sound and skin, then keeps animations, acts, buffs and skills in step with the logical
 * unit state. Init preloads resources and requests the model. OnLoadedAsset then builds bind
 * points, weapons and horses, and Update polls CheckResLoaded until every weapon and horse has
 * loaded, after which it selects the configured weapon. Horses are keyed by weapon sn, so changing
 * weapon also changes the current horse. While the unit has the Ride state, position, rotation,
 * acts, buffs and skills are routed to that horse. Message ids 1203 and 1158 tell listeners about
 * the main transform and a widget in reach.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    public class PlayerEntity : UnitEntity
    {
        /// <summary>
        /// Player config taken from the PlayerObject in Init; its modelSn is the model restored
        /// when leaving godhood.
        /// </summary>
        protected ConfPlayer m_cfgPlayer;
        /// <summary>
        /// Every child transform of the loaded model, keyed by name. It is rebuilt on each model
        /// load and handed to the weapons so they can attach their models by bind-point name.
        /// </summary>
        protected Dictionary<string, Transform> m_bindPoints;
        /// <summary>
        /// One PlayerWeapon per entry in the world object's WeaponList, in the same order, so
        /// ChangeWeapon's index matches SelectedWeaponIndex.
        /// </summary>
        protected List<PlayerWeapon> m_weaponList;
        /// <summary>
        /// Separate weapon used in place of m_curWeapon for animations while the unit has the
        /// Shapeshift state. It is initialised with sn 9999 and no bind points.
        /// </summary>
        protected PlayerWeapon m_shapeshiftWeapon;
        protected PlayerWeapon m_curWeapon;
        /// <summary>
        /// Pending weapon consumed by SkipSwitchAttackStateAnim: when set, it replaces the current
        /// weapon and forces the attack state on.
        /// </summary>
        protected PlayerWeapon m_nextWeapon;

        protected bool m_isAttackState;
        /// <summary>
        /// True while an attack-state switch is in progress. OnStartMove checks it to finish the
        /// switch immediately when movement begins.
        /// </summary>
        protected bool m_isSwitchingAS;
        protected float m_switchingTime;
        protected float m_switchTotalTime;
        /// <summary>
        /// When set, SkipSwitchAttackStateAnim keeps the outgoing weapon visible instead of hiding
        /// it during a pending weapon swap.
        /// </summary>
        protected bool m_triggerSwitchBind;
        /// <summary>
        /// While true, UpdateWidgetInteraction does nothing; set through OnRepZoneTrigger.
        /// </summary>
        protected bool m_isRepZoneTriggered;
        protected float m_autoChangeNASTime;

        protected AudioBase m_footstep;

        protected bool m_keepMoving;
		
        /// <summary>
        /// Seconds left before RequestStartMove resends an unchanged direction; Update counts it
        /// down.
        /// </summary>
        private float m_moveInterval;
        /// <summary>
        /// Last direction sent to PlayerInputProxy.MoveStart. Vector2.zero means nothing has been
        /// sent since the last stop, which forces the next request through.
        /// </summary>
        private Vector2 m_lastMoveDir;
        /// <summary>
        /// Position at the last widget scan, so UpdateWidgetInteraction only rescans after the
        /// player has moved.
        /// </summary>
        private Vector3 m_lastPlayerPos;
        private int m_lastWidgetId;

        /// <summary>
        /// Horse per weapon sn, built in LoadHorse from the world object's HorseDict; every entry
        /// is updated each frame even when not selected.
        /// </summary>
        protected Dictionary<int, PlayerHorse> m_horseDict;
        /// <summary>
        /// Horse of the current weapon, or null when that weapon has none; every ride branch checks
        /// it before use.
        /// </summary>
        protected PlayerHorse m_horse;

        /// <summary>
        /// Parent and scale captured on each model load, before any mounting, so Dismount and
        /// OnShapeshift can restore the rider and Mount can compute the seat scale.
        /// </summary>
        protected Transform m_oldParentTrans;
        protected Vector3 m_oldScale;

        protected bool m_keepAttack;

        /// <summary>
        /// Set once CheckResLoaded finds every weapon and horse loaded; after that the check stops
        /// running in Update.
        /// </summary>
        protected bool m_isResLoaded;
        /// <summary>
        /// Records a PlayEnterRepAnim request that arrived before resources were loaded, so
        /// CheckResLoaded can replay it.
        /// </summary>
        protected bool m_playEnterRepAnim;

        protected PlayerSkinMgr m_skinMgr;

        /// <summary>
        /// UI info widget created for other team members in random-rep fights; destroyed on reload
        /// and in DeInit.
        /// </summary>
        private StagePlayerInfo m_PlayerInfo;

        protected bool m_allowControl;
        /// <summary>
        /// Turning control off while moving also sends MoveEnd, so the unit does not keep walking
        /// on the last input.
        /// </summary>
        public bool AllowControl
        { get{ return m_allowControl; } set{m_allowControl = value; if(!m_allowControl && m_isMoving) PlayerInputProxy.MoveEnd(); } }

        /// <summary>
        /// Containers are created here rather than in Init because DeInit and LoadWeapons iterate
        /// them and must never see null.
        /// </summary>
        public PlayerEntity()
        {
            m_bindPoints = new Dictionary<string, Transform>();
            m_weaponList = new List<PlayerWeapon>();
            m_shapeshiftWeapon = new PlayerWeapon();
            m_lastMoveDir = Vector2.zero;
            m_horseDict = new Dictionary<int, PlayerHorse>();
            AllowControl = true;
        }

        /// <summary>
        /// Order matters: SetModelSn must run before PreloadRes, because PreloadWeapon reads
        /// CfgModel to build the animation bundle name. Preloading is queued before the model
        /// itself is requested.
        /// </summary>
        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);

            m_cfgPlayer = (worldObj as PlayerObject).CfgPlayer;
            SetModelSn(m_cfgPlayer.modelSn);
            m_name = (worldObj as PlayerObject).humanInfo.name;
            PreloadRes();

            if (m_cfgModel != null)
            {
                // The model loads asynchronously; OnLoadedAsset continues the setup once it
                // arrives. With no model config, no asset is requested.
                LoadAsset(m_cfgModel.assetName,BundleType.Character,GameObjectLoader.ObjectCategory.Player);
            }

            BattlePresentModule.Instance.UpdateMonstersArmorShow();
            // Paired with RemoveListener in DeInit so a destroyed entity no longer receives
            // message 2401.
            Messenger.AddListener(2401, OnCloakTrans);
        }

        /// <summary>
        /// Releases owned resources in turn: skin manager, weapons, the footstep component, horses,
        /// then base state, the team info widget and the message listener.
        /// </summary>
        public override void DeInit()
        {
            ChangeAttackStateImmediately(false);

            if(m_skinMgr != null)
            {
                m_skinMgr.DeInit();
                m_skinMgr = null;
            }

            foreach (var weapon in m_weaponList)
            {
                weapon.DeInit();
            }

            if (m_footstep != null)
            {
                // Destroy receives the AudioBase component, so only that component is removed, not
                // the whole game object.
                GameObject.Destroy(m_footstep);
            }

            foreach (var pair in m_horseDict)
            {
                pair.Value.DeInit();
            }
            m_horseDict.Clear();

			base.DeInit();

            if(m_PlayerInfo != null)
            {
                CanvasStageHelper.Instance.DestroyPlayerInfo(m_PlayerInfo);
            }
            Messenger.RemoveListener(2401, OnCloakTrans);
        }

        /// <summary>
        /// Runs after every model load, including reloads started by ChangeModel. Everything built
        /// from the model's hierarchy is therefore rebuilt here: skin, bind points, weapons,
        /// footstep and horses.
        /// </summary>
        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();
            var worldObj = m_worldObj as PlayerObject;
            if (BattleLogicModule.Instance.IsPVP)
            { 
                InitHpBar();
            }
            // Only in random-rep fights with a team, and only for players other than the local
            // one; an existing widget is destroyed first so reloads do not stack widgets.
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep && TeamModel.Instance.hasTeam && ID != PlayerModel.Instance.BattleID)
            {
                if (m_PlayerInfo != null)
                {
                    CanvasStageHelper.Instance.DestroyPlayerInfo(m_PlayerInfo);
                }
                m_PlayerInfo = CanvasStageHelper.Instance.AddPlayerInfo(this);
            }

            // Captured here, before Mount can reparent the rider under a horse seat.
            m_oldParentTrans = transform.parent;
            m_oldScale = transform.localScale;

            InitSkinMgr();
            // Bind points must be gathered before LoadWeapons, which attaches weapon models to
            // them by name.
            InitWeaponBindPoints();
            LoadWeapons();
            LoadFootstep();
            LoadHorse();
            InitModelLight();
            // While riding, the camera transform is set by Mount to the horse instead, so only the
            // unmounted local player sends its own transform here.
            if (ID == PlayerModel.Instance.BattleID && !worldObj.State.HasState(UnitStateKey.Ride))
            {			
				SetMainPlayerTransform(transform);
            }
            var needPlayEnterRepAnim = StageObject.Instance.NeedPlayEnterRepAnim;
            // Rider and horses stay hidden while an enter-rep animation is pending;
            // PlayEnterRepAnim makes them visible again.
            Visible = !needPlayEnterRepAnim;
            foreach (var pair in m_horseDict)
            {
                pair.Value.Visible = !needPlayEnterRepAnim;
            }
        }

        protected void SetMainPlayerTransform(Transform t)
        {
            // Listeners on message id 1203 receive the transform that represents the main player,
            // either the rider or its horse.
            Messenger<Transform>.Broadcast(1203, t);
        }

        /// <summary>
        /// Lights inside the model, including inactive ones, are switched on only for the local
        /// player and off for everyone else.
        /// </summary>
        protected void InitModelLight()
        {
            var local = ID == PlayerModel.Instance.BattleID;
            var components = gameObject.GetComponentsInChildren<Light>(true);
            foreach (var light in components)
            {
                light.gameObject.SetActive(local);
            }
        }

        protected void InitWeaponBindPoints()
        {
            m_bindPoints.Clear();

            // The true argument includes inactive children. With duplicate names, the transform
            // found later in the search order overwrites the earlier one.
            var trans = gameObject.GetComponentsInChildren<Transform>(true);
            foreach (var t in trans)
            {
                m_bindPoints[t.name] = t;
            }
        }

        /// <summary>
        /// The first call creates the weapons. Later calls, after a model change, rebind the
        /// existing weapons to the new bind points and register their renderers with the new
        /// material, then reapply the attack state without animation.
        /// </summary>
        protected void LoadWeapons()
        {
            if (m_weaponList.Count == 0)
            {
                var weapons = (m_worldObj as PlayerObject).WeaponList;
                for (int i = 0; i < weapons.Count; i++)
                {
                    var weaponInfo = new PlayerWeapon();
                    weaponInfo.Init(weapons[i].weapon.sn, m_bindPoints, OnWeaponLoaded);
                    m_weaponList.Add(weaponInfo);
                }

                // The shapeshift weapon needs no bind points; it only supplies animation names. It
                // reports through the same OnWeaponLoaded callback.
                m_shapeshiftWeapon.Init(9999, null, OnWeaponLoaded);
            }
            else
            {
                foreach (var weaponInfo in m_weaponList)
                {
                    weaponInfo.OnPlayerModelChange(m_bindPoints);
                    foreach (var t in weaponInfo.Models)
                    {
                        m_entityMaterial.AddRenderers(t.gameObject);
                    }
                }

                ChangeAttackState(m_isAttackState, true);
            }
        }

        /// <summary>
        /// Registers the weapon's renderers with the entity material, so material effects applied
        /// to the player also cover the weapon. A weapon without models is skipped.
        /// </summary>
        protected void OnWeaponLoaded(PlayerWeapon weaponInfo)
        {
            if(weaponInfo.Models != null)
            { 
                foreach (var t in weaponInfo.Models)
                {
                    m_entityMaterial.AddRenderers(t.gameObject);
                }
            }
        }

        /// <summary>
        /// Only an index at or past the list count is rejected, and a weapon that has not finished
        /// loading is ignored without any change. On success the old weapon is hidden, the new one
        /// selected, the matching horse chosen, and the switch is completed at once through
        /// SkipSwitchAttackStateAnim.
        /// </summary>
        public void ChangeWeapon(int index, bool playAct)
        {
            if (gameObject == null || index >= m_weaponList.Count)
            {
                return;
            }

            var weaponInfo = m_weaponList[index];
            if (!weaponInfo.IsLoaded)
            {
                return;
            }

            if (playAct)
            {
                PlayerSelectWeaponAct(index);
            }

            if (m_curWeapon != null)
            {
                m_curWeapon.HideWeapon();
            }

            SetCurWeapon(m_weaponList[index]);
            ChangeHorse(m_curWeapon.Cfg.sn);

            SkipSwitchAttackStateAnim();
        }

        /// <summary>
        /// The flag is stored even with no current weapon, so a later weapon change shows the right
        /// state. Turning it on restarts the auto-return timer; either way the switch is completed
        /// immediately with the weapon shown and animations refreshed.
        /// </summary>
        public void ChangeAttackState(bool isOn, bool skipAnim = false)
        {
            m_isAttackState = isOn;
            if(m_curWeapon == null)
            {
                return;
            }

            if(m_isAttackState)
            {
                ResetAutoChangeNASTime();
            }

            m_isSwitchingAS = false;

            SkipSwitchAttackStateAnim();
        }

        /// <summary>
        /// CheckResLoaded is polled each frame until loading completes. m_moveInterval is counted
        /// down with Unity's frame time rather than the deltaTime argument.
        /// </summary>
        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (!m_isResLoaded)
            {
                CheckResLoaded();
            }

            UpdateSwitchAttackState(deltaTime);
            UpdateAutoChangeNAS(deltaTime);
            UpdateWidgetInteraction();
            UpdateKeepMove(deltaTime);

            UpdateHorse(deltaTime);
			
			if(m_moveInterval > 0) 
			{
				m_moveInterval -= Time.deltaTime;
			}
        }

        /// <summary>
        /// Exactly one weapon keeps IsSelected true: the previous one is cleared before the new one
        /// is set.
        /// </summary>
        protected void SetCurWeapon(PlayerWeapon weapon)
        {
            if(m_curWeapon != null)
            {
                m_curWeapon.IsSelected = false;
            }

            m_curWeapon = weapon;
            m_curWeapon.IsSelected = true;
        }

        protected void UpdateSwitchAttackState(float deltaTime)
        {
        }

        /// <summary>
        /// Completes a pending switch at once: a queued next weapon becomes current and forces the
        /// attack state, the current weapon is shown and the animation set is rebuilt for it.
        /// </summary>
        protected void SkipSwitchAttackStateAnim()
        {
            if(m_nextWeapon != null)
            {
                if (!m_triggerSwitchBind)
                {
                    m_curWeapon.HideWeapon();
                }

                SetCurWeapon(m_nextWeapon);
                m_nextWeapon = null;
                m_isAttackState = true;

                
            }
            if (m_curWeapon != null)
            {
                m_curWeapon.ShowWeapon();
            }
            ChangeAnimations();
            m_isSwitchingAS = false;
        }

        /// <summary>
        /// Shapeshift takes precedence over the current weapon. The horse is given the weapon sn,
        /// or 9999 while shapeshifted, matching the sn the shapeshift weapon was created with.
        /// </summary>
        protected void ChangeAnimations()
        {
            var isShapeshift = (m_worldObj as UnitObject).State.HasState(UnitStateKey.Shapeshift);
            var curWeaponMgr = !isShapeshift ? m_curWeapon : m_shapeshiftWeapon;
            if (curWeaponMgr == null)
            {
                return;
            }
            if (m_horse != null)
            {
                m_horse.ChangeAnimations(!isShapeshift ? curWeaponMgr.Cfg.sn : 9999);
            }
            ChangeAnimations(curWeaponMgr.GetAnims(IsGodhoodState));
        }

        protected override void OnPreUseSkill(UnitSkill skill)
        {
            base.OnPreUseSkill(skill);
            ChangeAttackStateImmediately(true);
        }

        protected override void OnStartMove()
        {
            base.OnStartMove();

            if (m_isSwitchingAS)
            {
                SkipSwitchAttackStateAnim();
            }

            // A skill that cannot be used while moving is ended as soon as movement starts.
            if (m_curSkill != null && !m_curSkill.CanMove)
            {
                OnSkillEnd(m_curSkill);
            }
        }

        /// <summary>
        /// In attack state only the attackRun clip is stopped, so the attack stance stays; outside
        /// it the base stop behaviour runs.
        /// </summary>
        protected override void OnStopMove()
        {
            var unitObject = m_worldObj as UnitObject;
            if (unitObject.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.StopMoveAnim(m_isAttackState);
            }
            if (m_isAttackState)
            {
                StopAnimation(GetAnimName("attackRun"));
            }
            else
            {
                base.OnStopMove();
            }
        }

        public override void OnHit(ConfSkillHit cfg, AmountInfo amount)
        {
            ChangeAttackStateImmediately(true);
            base.OnHit(cfg, amount);
        }

        /// <summary>
        /// Hit acts play on the horse while riding, through PlayActOnHorse.
        /// </summary>
        protected override void PlayHitAct(string actName, HashSet<Type> ignoreFilter)
        {
            PlayActOnHorse(actName, false, null, 1f, ignoreFilter);
        }

        protected void ResetAutoChangeNASTime()
        {
            // The configured time is scaled by 0.001: a value of 5000 gives 5.0.
            m_autoChangeNASTime = GlobalParamConfig.autoNotAttackStateTime * 0.001f;
        }

        protected void UpdateAutoChangeNAS(float deltaTime)
        {
        }

        /// <summary>
        /// Runs on every model load; the old AudioBase component is destroyed first so components
        /// do not pile up on the object.
        /// </summary>
        protected void LoadFootstep()
        {
            if (m_footstep != null)
            {
                GameObject.Destroy(m_footstep);
            }

            m_footstep = gameObject.AddComponent<AudioBase>();
            m_footstep.audioType = UniCore.AudioType.Da;
            // The clip arrives asynchronously; until the callback runs, the component has no clip
            // assigned.
            SoundLoader.LoadSound("temp_step", (ac) =>
            {
                m_footstep.audioClip = ac;
            });
        }

        /// <summary>
        /// The flag argument is not read; the sound plays whenever the footstep component exists.
        /// </summary>
        public void PlayFootstep(int flag)
        {
            if (m_footstep != null)
            {
                SoundManager.Get().PlaySound(m_footstep);
            }
        }

        public bool IsGodhoodState
        {
            // Reports whether the unit currently has the Ride state; weapons use it to choose
            // their animation set.
            get {return (m_worldObj as UnitObject).State.HasState(UnitStateKey.Ride); }
        }

        /// <summary>
        /// Translates a generic animation key such as "run" through the active weapon, or the
        /// shapeshift weapon while shapeshifted. With no weapon the key is returned as is.
        /// </summary>
        public override string GetAnimName(string name)
        {
            var isShapeshift = (m_worldObj as UnitObject).State.HasState(UnitStateKey.Shapeshift);
            var weaponMgr = !isShapeshift ? m_curWeapon : m_shapeshiftWeapon;
            if (weaponMgr == null)
            {
                return name;
            }

            return weaponMgr.GetAnimName(name,IsGodhoodState);
        }

        public int GodhoodSn
        {
            get { return 1; }
        }

        /// <summary>
        /// Swaps in the godhood model. LoadAsset then triggers OnLoadedAsset, which rebinds
        /// weapons, horses and skin to the new hierarchy.
        /// </summary>
        public void OnEnterGodhood()
        {
            var godhood = ConfGodhood.Get(GodhoodSn);
            if (godhood == null)
            {
                return;
            }

            ChangeModel(godhood.modelSn);
        }

        /// <summary>
        /// Restores the player's own model, then plays the godhood finish act if one is configured.
        /// </summary>
        public void OnLeaveGodhood()
        {
            ChangeModel(m_cfgPlayer.modelSn);
            var godhood = ConfGodhood.Get(GodhoodSn);
            if (godhood != null && !string.IsNullOrEmpty(godhood.finishAct))
            {
                PlayAct(godhood.finishAct);
            }
        }

        /// <summary>
        /// An unknown model sn leaves the current model in place.
        /// </summary>
        protected void ChangeModel(int modelSn)
        {
            var modelCfg = ConfModel.Get(modelSn);
            if (modelCfg == null)
            {
                return;
            }

            SetModelSn(modelSn);
            LoadAsset(modelCfg.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Player);
        }

        public void OnRepZoneTrigger(bool start)
        {
            m_isRepZoneTriggered = start;
        }

        /// <summary>
        /// Queues loading of everything the player may need in battle: each weapon's model and
        /// animations, every horse, each weapon's advanced skill chain, its power skill and its
        /// shift skill, and the interaction acts. Skills are preloaded with the horse tied to their
        /// weapon so horse-specific skill acts are included.
        /// </summary>
        protected void PreloadRes()
        {
            var worldObj = m_worldObj as PlayerObject;
            var weapons = worldObj.WeaponList;
            for (int i = 0; i < weapons.Count; i++)
            {
                PreloadWeapon(weapons[i].weapon.sn);
            }
            PreloadHorse();
            var horseDict = worldObj.HorseDict;
            for (int i = 0; i < weapons.Count; i++)
            {
                var weapon = weapons[i].weapon;

                PlayerObject.HorseInfo horse;
                horseDict.TryGetValue(weapon.sn, out horse);
                // A horse sn of 0 means the weapon has no horse; PreloadSkill then skips horse
                // acts.
                var horseSn = horse != null ? horse.m_cfgHorse.sn : 0;
                var basic = ConfWeaponBasic.Get(weapon.sn);
                var subWeapon = ConfWeaponAdvance.Get(basic.attributeType, weapon.advLv);
                if (subWeapon != null)
                {
                    var advSub = WeaponsModel.Instance.GetAdvSub(subWeapon, weapon.sn);
                    if (advSub != null)
                    {
                        // 进阶技能
                        int skillSn = advSub.skill;
                        // Follows the nextSkillSn chain until it reaches 0 or a skill with no
                        // config. For example, 101 to 102 to 0 preloads 101 and 102.
                        while (skillSn != 0)
                        {
                            var skillCfg = ConfSkill.Get(skillSn);
                            if (skillCfg != null)
                            {
                                PreloadSkill(skillSn, horseSn);
                                skillSn = skillCfg.nextSkillSn;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // 真元技能
                        skillSn = advSub.skillPower;
                        if (skillSn != 0)
                        {
                            PreloadSkill(skillSn, horseSn);
                        }
                    }
                }
                var weaponCfg = ConfWeaponBasic.Get(weapon.sn);
                if (weaponCfg != null)
                {
                    PreloadSkill(weaponCfg.shiftSkill, horseSn);
                }
            }

            foreach(var actName in GlobalParamConfig.playerInteractionActs)
            {
                ActMgr.Instance.PreloadAct(actName);
            }
        }

        /// <summary>
        /// Preloads the weapon's battle model, then the player animations for that weapon with
        /// godhood 0 and with GodhoodSn, both from the bundle named after the current player model.
        /// </summary>
        protected void PreloadWeapon(int weaponSn)
        {
            var cfg = ConfWeaponBasic.Get(weaponSn);
            if (cfg != null)
            {
                var mdlCfg = ConfModel.Get(cfg.assetBattleSn);
                if (mdlCfg != null)
                {
                    GameObjectLoader.Preload(AssetLoaderEx.GetBundleName(mdlCfg.assetName, BundleType.Character), mdlCfg.assetName);
                }
            }
            string animBndName = AssetLoaderEx.GetBundleName(CfgModel.assetName + "_animation",BundleType.PlayerAnimation);
            List<string> animList = PlayerWeapon.GetPlayerAnim(weaponSn, 0);
            foreach (string anim in animList)
            {
                AnimationLoader.PreloadAnimation(animBndName, anim);
            }
            animList = PlayerWeapon.GetPlayerAnim(weaponSn, GodhoodSn);
            foreach (string anim in animList)
            {
                AnimationLoader.PreloadAnimation(animBndName, anim);
            }
        }

        /// <summary>
        /// For each horse in the world object's HorseDict, preloads its active model and the
        /// animation list configured for that horse and dict key.
        /// </summary>
        protected void PreloadHorse()
        {
            var worldObj = m_worldObj as PlayerObject;
            foreach (var pair in worldObj.HorseDict)
            {
                var horseCfg = pair.Value.m_cfgHorse;
                var modelCfg = ConfModel.Get(horseCfg.activeModelSn);
                if (modelCfg != null)
                {
                    GameObjectLoader.Preload(AssetLoaderEx.GetBundleName(modelCfg.assetName, BundleType.Character), modelCfg.assetName);
                }
                
                var anim = ConfHorseAnimation.Get(horseCfg.sn, pair.Key);
                if (anim != null)
                {
                    var animList = HorseAnimation.GetAnimList(anim);
                    string animBndName = AssetLoaderEx.GetBundleName("horseanimation", BundleType.PlayerAnimation);
                    foreach (string name in animList)
                    {
                        AnimationLoader.PreloadAnimation(animBndName, name);
                    }
                }
            }
        }

        protected void PreloadSkills(int[] arr,int horseSn = 0)
        {
            foreach (var sn in arr)
            {
                PreloadSkill(sn, horseSn);
            }
        }

        /// <summary>
        /// Preloads the skill's own act, the hit acts of every configured hit, and, when horseSn is
        /// not 0, the act that horse uses for this skill. An unknown skill sn preloads nothing.
        /// </summary>
        protected void PreloadSkill(int sn, int horseSn = 0)
        {
            var skillCfg = ConfSkill.Get(sn);
            if (skillCfg == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(skillCfg.actName))
            {
                ActMgr.Instance.PreloadAct(skillCfg.actName);
            }

            foreach (var hit in skillCfg.hits)
            {
                var skillHit = ConfSkillHit.Get(sn, hit);
                // Only hits with a config and at least one act name are preloaded.
                if (skillHit != null && skillHit.hitAct.Length > 0)
                {
                    foreach (var actName in skillHit.hitAct)
                    {
                        ActMgr.Instance.PreloadAct(actName);
                    }
                }
            }

            if (horseSn != 0)
            {
                var horseAct = ConfHorseSkillAct.Get(horseSn, sn);
                if (horseAct != null)
                {
                    if (!string.IsNullOrEmpty(horseAct.actName))
                    {
                        ActMgr.Instance.PreloadAct(horseAct.actName);
                    }
                }
            }
        }

        /// <summary>
        /// Finds an interactable widget within range of the player and broadcasts message 1158 with
        /// whether one was found and its id, or 0 if none. The scan and the broadcast only happen
        /// on frames where the player's position has changed.
        /// </summary>
        private void UpdateWidgetInteraction()
        {
            if (m_isRepZoneTriggered || transform == null)
            {
                return;
            }

            if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep && TeamModel.Instance.hasTeam)
            {
                if (ID != PlayerModel.Instance.BattleID || !TeamModel.Instance.isTeamLeader())
                {
                    //队伍中本地玩家不是队长不能与机关交互
                    return;
                }
            }

            Vector3 curPos = transform.position;
            if (curPos == m_lastPlayerPos)
            {
                // 玩家没动
                return;
            }

            m_lastPlayerPos = curPos;
            WidgetEntity widget = null;
            var widgetList = BattlePresentModule.Instance.WidgetList;
            // The first eligible widget in list order within its own InteractiveRange wins, not
            // the nearest one. Hidden, locked, already open or non-interactive widgets are
            // skipped.
            foreach (var widgetEntity in widgetList)
            {
                if (!widgetEntity.IsShow || widgetEntity.IsLock || widgetEntity.IsOpen || !widgetEntity.CanInteractive)
                {
                    continue;
                }

                var dir = curPos - widgetEntity.transform.position;
                var dist = dir.magnitude;
                if (dist <= widgetEntity.InteractiveRange)
                {
                    widget = widgetEntity;
                    break;
                }
            }
            var id = widget == null ? 0 : (int)widget.ID;
            Messenger<bool, int>.Broadcast(1158, widget != null, id);
        }

        /// <summary>
        /// Starts automatic forward running with a looping run animation on the horse or the rider;
        /// UpdateKeepMove then moves it every frame while m_keepMoving is set.
        /// </summary>
        private void KeepMove()
        {
            m_keepMoving = true;

            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.PlayAnimation(m_horse.GetAnimName("run"), 1, true, true);
            }
            else
            {
                PlayAnimation(GetAnimName("run"), 1, !EnableUpBodyAnimationSeparation, true);
            }
        }

        private void UpdateKeepMove(float deltaTime)
        {
            if (!m_keepMoving || transform == null)
            {
                return;
            }

            var unitObj = m_worldObj as UnitObject;
            // MoveSpeed is divided by 100 to get units per second: a value of 500 moves 5 units
            // per second along the facing direction.
            float speed = unitObj.Prop.GetProp("MoveSpeed") / 100f;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.Position = m_horse.Position + m_horse.Forward.normalized * deltaTime * speed;
            }
            else
            {
                transform.position = transform.position + transform.forward.normalized * deltaTime * speed;
            }
        }

        /// <summary>
        /// Plays a random interaction act and takes control away for its duration. If the instance
        /// has not ended, control returns when the act ends. Otherwise the player starts running
        /// forward once the act ends, and one second later the current task is entered, with
        /// control left off.
        /// </summary>
        public void PlayWidgetInteractionAct()
        {
            ChangeAttackStateImmediately(false);
            var arr = GlobalParamConfig.playerInteractionActs;
            // Random.Range with int arguments excludes the upper bound, so any index from 0 to
            // Length minus 1 can be chosen.
            var actName = arr[UnityEngine.Random.Range(0, arr.Length)];

            AllowControl = false;
            if (!RepModel.Instance.IsInstEnd)
            {
                PlayActOnHorse(actName, false, (act) =>
                {
                    ApplicationMgr.Get().ScheduleCallback(act.Duration, false, delegate (object data)
                    {
                        AllowControl = true;
                    });
                });
            }
            else
            {
                PlayActOnHorse(actName, false, (act) =>
                {
                    ApplicationMgr.Get().ScheduleCallback(act.Duration, false, delegate (object data)
                    {
                        KeepMove();
                        ApplicationMgr.Get().ScheduleCallback(1, false, delegate (object d)
                        {
                            TaskModule.Instance.OnEnterRep(PlayerTaskModel.Instance.taskNow);
                        });
                    });
                });
            }
        }

        /// <summary>
        /// Limits MoveStart traffic: a request is forwarded only when no direction was sent since
        /// the last stop, the direction turned more than 10 degrees, the resend interval expired,
        /// or the unit is not moving. A 5 degree tweak within the interval is dropped.
        /// </summary>
        public void RequestStartMove(float x, float z)
        {
            var moveDir = new Vector2(x, z);
            if (m_lastMoveDir == Vector2.zero || Vector2.Angle(moveDir, m_lastMoveDir) > 10 
                || m_moveInterval <= 0
                || !m_isMoving)
            {
                    m_lastMoveDir = moveDir;
                    m_moveInterval = GlobalParamConfig.startMoveRecallDelay;
                    PlayerInputProxy.MoveStart(x, z);
            }
        }

        /// <summary>
        /// Clearing the last direction makes the next RequestStartMove go through regardless of
        /// angle or interval.
        /// </summary>
        public void RequestStopMove()
        {
            PlayerInputProxy.MoveEnd();
            m_lastMoveDir = Vector2.zero;
        }

        /// <summary>
        /// Read from the world object, not from m_curWeapon, so it holds even before weapons finish
        /// loading.
        /// </summary>
        public int GetCurWeaponAttribute()
        {
            return (m_worldObj as PlayerObject).WeaponAttributeType;
        }

        private void PlayerSelectWeaponAct(int index)
        {
        }

        protected override void PlayDieAct()
        {
            ChangeAttackStateImmediately(true);
            var repModeLogic = StageObject.Instance.GetRepModeLogic();
            // When a time-mode stage has timed out and defines a failure act, that act replaces
            // the death sequence, and neither the horse death nor the base death act is played.
            if (repModeLogic != null && repModeLogic.GetRepMode() == RepMode.Time && repModeLogic.IsTimeModeTimeOut())
            {
                var failedActName = repModeLogic.GetTimeModeFailedActName();
                if (!string.IsNullOrEmpty(failedActName))
                {
                    PlayActOnHorse(failedActName, false);
                    return;
                }
            }
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.Die();
            }
            base.PlayDieAct();
        }

        protected void ChangeAttackStateImmediately(bool isAttack)
        {
        }

        /// <summary>
        /// Destroys existing horses and builds one per HorseDict entry, keyed by weapon sn. The
        /// current horse is picked from the current weapon; on the first load there is no weapon
        /// yet, so m_horse stays null until ChangeWeapon calls ChangeHorse.
        /// </summary>
        protected void LoadHorse()
        {
            foreach (var pair in m_horseDict)
            {
                pair.Value.DeInit();
            }
            m_horseDict.Clear();

            var worldObj = m_worldObj as PlayerObject;
            foreach (var pair in worldObj.HorseDict)
            {
                var horse = new PlayerHorse();
                horse.Init(pair.Value.m_cfgHorse, OnHorseLoaded, pair.Key, false, this);
                m_horseDict[pair.Key] = horse;
            }

            m_horse = null;
            if (m_curWeapon != null)
            {
                m_horseDict.TryGetValue(m_curWeapon.Cfg.sn, out m_horse);
            }
        }

        /// <summary>
        /// A horse finishing its load copies the rider's visibility, so it stays hidden while the
        /// rider is hidden.
        /// </summary>
        protected void OnHorseLoaded(PlayerHorse horse)
        {
            horse.Visible = Visible;
        }

        /// <summary>
        /// Animations are rebuilt first so the rider and horse use the ride or non-ride set before
        /// being mounted or dismounted.
        /// </summary>
        public void OnRideStateChange(bool isRiding)
        {
            ChangeAnimations();
            if (isRiding)
            {
                Mount();
            }
            else
            {
                Dismount();
            }
        }

        /// <summary>
        /// Requires a loaded horse with a seat transform. The horse is placed at the world position
        /// divided by 100, and the rider is parented to the seat at its origin.
        /// </summary>
        public void Mount()
        {
            if (m_horse == null || m_horse.transform == null)
            {
                return;
            }
            var seatTrans = m_horse.GetSeatTrans();
            if (seatTrans == null)
            {
                return;
            }

            m_horse.Visible = Visible;
            m_horse.transform.position = m_worldObj.transform.Position / 100;
            m_horse.transform.forward = m_worldObj.transform.Forward;

            transform.SetParent(seatTrans, false);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            // The scale offsets the seat's world scale so the rider keeps its original size: an
            // old scale of 1 under a seat with lossy scale 2 gives a local scale of 0.5. Only the
            // x component is used, so uniform scale is assumed.
            var scale = m_oldScale.x / seatTrans.lossyScale.x;
            transform.localScale = new Vector3(scale, scale, scale);

            if (IsMoving)
            {
                PlayRunAnimation();
            }

            if (ID == PlayerModel.Instance.BattleID)
            {
                SetMainPlayerTransform(m_horse.transform);
            }
        }

        /// <summary>
        /// Looks up the horse by the current weapon's sn. The same horse returns early. Otherwise
        /// the old horse is hidden with its move animation stopped, and the new one is mounted only
        /// if the unit is riding.
        /// </summary>
        protected void ChangeHorse(int weaponSn)
        {
            PlayerHorse selectedHorse;
            m_horseDict.TryGetValue(m_curWeapon.Cfg.sn, out selectedHorse);
            if (m_horse == selectedHorse)
            {
                return;
            }
            if (m_horse != null)
            {
                m_horse.Visible = false;
                if (IsMoving)
                {
                    m_horse.StopMoveAnim(m_isAttackState);
                }
            }
            m_horse = selectedHorse;
            if ((m_worldObj as UnitObject).State.HasState(UnitStateKey.Ride))
            {
                Mount();
            }
        }

        /// <summary>
        /// Puts the rider back under the parent captured at load, at the world position divided by
        /// 100 with the original scale, and gives the camera back to the rider for the local
        /// player.
        /// </summary>
        public void Dismount()
        {
            if (m_horse != null)
            {
                m_horse.Visible = false;
            }
            transform.SetParent(m_oldParentTrans, false);
            transform.position = m_worldObj.transform.Position / 100;
            transform.forward = m_worldObj.transform.Forward;
            transform.localScale = m_oldScale;

            if (IsMoving)
            {
                PlayRunAnimation();
            }
            if (ID == PlayerModel.Instance.BattleID)
            {
                SetMainPlayerTransform(transform);
            }
        }

        /// <summary>
        /// While riding, skill, interrupt and end events are mirrored to the horse after the
        /// rider's own handling, so both animate together.
        /// </summary>
        protected override void PlaySkillAct(UnitSkill skill)
        {
            base.PlaySkillAct(skill);

            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.PlaySkillAct(skill, m_isMoving);
            }
        }

        public override void InterruptSkill(UnitSkill skill, bool isSelf)
        {
            base.InterruptSkill(skill, isSelf);

            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.InterruptSkill(skill);
            }
        }

        public override void OnSkillEnd(UnitSkill skill)
        {
            base.OnSkillEnd(skill);

            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.OnSkillEnd(skill);
            }
        }

        /// <summary>
        /// While riding, position, forward and rotation read and write the horse, since the rider
        /// sits under the horse seat; UpdateKeepMove therefore moves the horse.
        /// </summary>
        public override Vector3 Position
        {
            get
            {
                var unitObj = m_worldObj as UnitObject;
                if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
                {
                    return m_horse.Position;
                }
                return base.Position;
            }
            set
            {
                var unitObj = m_worldObj as UnitObject;
                if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
                {
                    m_horse.Position = value;
                }
                else
                {
                    base.Position = value;
                }
            }
        }

        public override Vector3 Forward
        {
            get
            {
                var unitObj = m_worldObj as UnitObject;
                if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
                {
                    return m_horse.Forward;
                }
                return base.Forward;
            }
            set
            {
                var unitObj = m_worldObj as UnitObject;
                if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
                {
                    m_horse.Forward = value;
                }
                else
                {
                    base.Forward = value;
                }
            }
        }

        public override Quaternion Rotation
        {
            get
            {
                var unitObj = m_worldObj as UnitObject;
                if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
                {
                    return m_horse.Rotation;
                }
                return base.Rotation;
            }
            set
            {
                var unitObj = m_worldObj as UnitObject;
                if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
                {
                    m_horse.Rotation = value;
                }
                else
                {
                    base.Rotation = value;
                }
            }
        }

        /// <summary>
        /// Picks run animations from the movement. While riding and not facing the target, only the
        /// horse plays a direction-specific run; the rider's animation is changed here only when
        /// facing the target. Nothing plays while a victory act runs.
        /// </summary>
        public override void ChangeMoveDir(bool faceTarget, Vector3 moveDir, bool restartAnim)
        {
            if(IsPlayingVictoryAct)
            {
                return;
            }

            // 移动速度加成
            var unitObj = m_worldObj as UnitObject;
            // MoveSpeedPct is in units of 1/10000: a value of 2500 gives a playback speed of 1.25.
            var speedPct = 1 + (unitObj.Prop.GetProp("MoveSpeedPct") / 10000f);

            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                if (faceTarget)
                {
                    if (m_isAttackState)
                    {
                        m_horse.PlayAnimation(m_horse.GetAnimName("attackRun"), speedPct, true, !restartAnim);
                    }
                    else
                    {
                        m_horse.PlayAnimation(m_horse.GetAnimName("run"), speedPct, true, !restartAnim);
                    }
                }
                else
                {
                    var curForward = Forward;
                    // SignedAngle is measured on the ground plane and lies between -180 and 180.
                    // Under 45 degrees either way gives attackRun, 45 up to 135 gives runLeft,
                    // -135 up to -45 gives runRight, and the rest gives runBack, including exactly
                    // 135 and -135.
                    var angle = Vector2.SignedAngle(new Vector2(curForward.x, curForward.z), new Vector2(moveDir.x, moveDir.z));
                    if (angle > -45 && angle < 45)
                    {
                        m_horse.PlayAnimation(m_horse.GetAnimName("attackRun"), speedPct, true, !restartAnim);
                    }
                    else if (angle >= 45 && angle < 135)
                    {
                        m_horse.PlayAnimation(m_horse.GetAnimName("runLeft"), speedPct, true, !restartAnim);
                    }
                    else if (angle > -135 && angle <= -45)
                    {
                        m_horse.PlayAnimation(m_horse.GetAnimName("runRight"), speedPct, true, !restartAnim);
                    }
                    else
                    {
                        m_horse.PlayAnimation(m_horse.GetAnimName("runBack"), speedPct, true, !restartAnim);
                    }
                }
            }

            if (faceTarget)
            {
                if (m_isAttackState)
                {
                    PlayAnimation(GetAnimName("attackRun"), speedPct, !EnableUpBodyAnimationSeparation, !restartAnim);
                }
                else
                {
                    base.ChangeMoveDir(faceTarget, moveDir, restartAnim);
                }
            }
        }

        /// <summary>
        /// Starts the run loop on both horse and rider, scaled by the same speed factor as
        /// ChangeMoveDir, using attackRun in attack state.
        /// </summary>
        protected override void PlayRunAnimation()
        {
            // 移动速度加成
            var unitObj = (m_worldObj as UnitObject);
            var speedPct = 1 + (unitObj.Prop.GetProp("MoveSpeedPct") / 10000f);

            // Like the other ride branches, this one checks m_horse for null.
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                if (m_isAttackState)
                {
                    m_horse.PlayAnimation(m_horse.GetAnimName("attackRun"), speedPct, true, true);
                }
                else
                {
                    m_horse.PlayAnimation(m_horse.GetAnimName("run"), speedPct, true, true);
                }
            }

            if (m_isAttackState)
            {
                PlayAnimation(GetAnimName("attackRun"), speedPct, !EnableUpBodyAnimationSeparation, true);
            }
            else
            {
                base.PlayRunAnimation();
            }
        }

        /// <summary>
        /// Every horse is updated, not only the current one, so hidden horses keep their state up
        /// to date.
        /// </summary>
        protected void UpdateHorse(float deltaTime)
        {
            foreach (var pair in m_horseDict)
            {
                pair.Value.Update(deltaTime);
            }
        }

        /// <summary>
        /// Repeated calls with the same value do nothing. Turning keep-attack off plays
        /// finishAttack only when the unit no longer has the Attack state, so an ongoing attack is
        /// not cut off.
        /// </summary>
        public void SetKeepAttack(bool keepAttack)
        {
            if (m_keepAttack == keepAttack)
            {
                return;
            }
            m_keepAttack = keepAttack;
            if (keepAttack)
            {
                PlayAnimation(GetAnimName("attackIdle"), 1, !EnableUpBodyAnimationSeparation, false);
            }
            else
            {
                StopAnimation(GetAnimName("attackIdle"));
                if (!(m_worldObj as PlayerObject).State.HasState(UnitStateKey.Attack))
                {
                    PlayAnimation(GetAnimName("finishAttack"), 1, true, true);
                }
            }
        }

        /// <summary>
        /// After the base rebuild, the attack stance is reapplied to horse and rider, with
        /// attackIdle on top while keep-attack is on.
        /// </summary>
        protected override void OnChangeAnimations()
        {
            base.OnChangeAnimations();

            if (m_isAttackState)
            {
                if(m_horse != null)
                {
                    m_horse.PlayAnimation(m_horse.GetAnimName("attackStand"), 1, true, false);
                }
                PlayAnimation(GetAnimName("attackStand"), 1, !EnableUpBodyAnimationSeparation, false);
            }

            if (m_keepAttack)
            {
                PlayAnimation(GetAnimName("attackIdle"), 1, !EnableUpBodyAnimationSeparation, false);
            }
        }

        public override void Revive()
        {
            base.Revive();

            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                m_horse.Revive();
            }
        }

        /// <summary>
        /// Loading is complete only when the model exists and every weapon, the shapeshift weapon
        /// and every horse report IsLoaded; an empty horse dict counts as loaded. It then selects
        /// the world object's weapon, enters attack state and replays a deferred enter-rep
        /// animation.
        /// </summary>
        protected void CheckResLoaded()
        {
            if(m_gameObject == null)
            {
                return;
            }
            foreach (var weaponMgr in m_weaponList)
            {
                if (!weaponMgr.IsLoaded)
                {
                    return;
                }
            }
            if (!m_shapeshiftWeapon.IsLoaded)
            {
                return;
            }

            foreach(var pair in m_horseDict)
            {
                if(!pair.Value.IsLoaded) {
                    return;
                }
            }

            m_isResLoaded = true;

            ChangeWeapon((m_worldObj as PlayerObject).SelectedWeaponIndex, false);
            ChangeAttackState(true, false);

            if (m_playEnterRepAnim)
            {
                PlayEnterRepAnim();
            }
        }

        /// <summary>
        /// While riding, buff acts go to the horse using the act for multi-count 0; otherwise the
        /// base handles them.
        /// </summary>
        protected override void PlayBuffAct(UnitBuff buff)
        {
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                var actName = buff.GetActName(0);
                if (!string.IsNullOrEmpty(actName))
                {
                    m_horse.PlayAct(actName);
                }
            }
            else
            {
                base.PlayBuffAct(buff);
            }
        }

        protected override void StopBuffAct(UnitBuff buff)
        {
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                // Every act name configured for the buff is stopped on the horse, whichever one
                // was playing.
                foreach (var actName in buff.CfgBuff.actName)
                {
                    m_horse.StopAct(actName);
                }
            }
            else
            {
                base.StopBuffAct(buff);
            }
        }

        protected override void OnUpdateBuffMultiNumAct(UnitBuff buff, int oldMultiNum, int newMultiNum)
        {
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                var oldActName = buff.GetActName(oldMultiNum);
                var newActName = buff.GetActName(newMultiNum);

                // The horse's act is only swapped when the stack change actually selects a
                // different act name.
                if (oldActName != newActName)
                {
                    if (!string.IsNullOrEmpty(oldActName))
                    {
                        m_horse.StopAct(oldActName);
                    }
                    if (!string.IsNullOrEmpty(newActName))
                    {
                        m_horse.PlayAct(newActName);
                    }
                }
            }
            else
            {
                base.OnUpdateBuffMultiNumAct(buff, oldMultiNum, newMultiNum);
            }
        }

        /// <summary>
        /// Returns the horse's object while riding, so callers get the object that actually moves.
        /// </summary>
        public GameObject GetGameObject()
        {
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                return m_horse.gameObject;
            }
            return gameObject;
        }

        /// <summary>
        /// Acts go to the horse while riding, otherwise to this entity, through its PlayAct
        /// override below.
        /// </summary>
        public void PlayActOnHorse(string name, bool isBlendAnim = false, ActMgr.OnGetAct callback = null, float simulationSpeed = 1, HashSet<System.Type> ignoreFilter = null)
        {
            BaseEntity entity = this;
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                entity = m_horse;
            }
            entity.PlayAct(name, isBlendAnim, callback, simulationSpeed, ignoreFilter);
        }

        public void StopActOnHorse(string name)
        {
            BaseEntity entity = this;
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                entity = m_horse;
            }
            entity.StopAct(name);
        }

        /// <summary>
        /// Only acts while riding: it unparents the rider from the seat, tells the horse, rebuilds
        /// animations and hides the weapon for the length of the shapeshift.
        /// </summary>
        public void OnShapeshift(bool start)
        {
            if (transform == null)
            {
                return;
            }
            var unitObj = m_worldObj as UnitObject;
            if (unitObj.State.HasState(UnitStateKey.Ride) && m_horse != null)
            {
                transform.SetParent(m_oldParentTrans, false);
                m_horse.OnShapeshift(start);
                ChangeAnimations();
                if (start)
                {
                    m_curWeapon.IsSelected = false;
                }
                else
                {
                    m_curWeapon.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// For players other than the local one, CameraParamEvent and CameraTargetEvent are added
        /// to the ignore filter passed to the base. A caller-supplied set is changed in place; a
        /// null one is replaced by a new set.
        /// </summary>
        public override void PlayAct(string name, bool isBlendAnim = false, ActMgr.OnGetAct callback = null, float simulationSpeed = 1, HashSet<Type> ignoreFilter = null)
        {
            if (ID != PlayerModel.Instance.BattleID)
            {
                if (ignoreFilter == null)
                {
                    ignoreFilter = new HashSet<Type>();
                }
                ignoreFilter.Add(typeof(CameraParamEvent));
                ignoreFilter.Add(typeof(CameraTargetEvent));
            }
            base.PlayAct(name, isBlendAnim, callback, simulationSpeed, ignoreFilter);
        }

        /// <summary>
        /// The request is recorded first; if resources are not loaded yet it returns, and
        /// CheckResLoaded calls this again once loading completes. It then shows the rider and
        /// horse and plays the horse's battle start act.
        /// </summary>
        public void PlayEnterRepAnim()
        {
            m_playEnterRepAnim = true;
            if (!m_isResLoaded)
            {
                return;
            }
            Visible = true;
            if(m_horse != null)
            {
                m_horse.Visible = true;
                var actName = m_horse.CfgHorse.battleStartAct;
                if (!string.IsNullOrEmpty(actName))
                {
                    PlayActOnHorse(actName);
                }
            }
        }

        public void StopEnterRepAnim()
        {
            if (m_horse != null)
            {
                var actName = m_horse.CfgHorse.battleStartAct;
                if (!string.IsNullOrEmpty(actName))
                {
                    StopActOnHorse(actName);
                }
            }
        }

        /// <summary>
        /// Hiding clears IsSelected on the current weapon; nothing happens when there is none.
        /// </summary>
        public void HideWeapon(bool hide)
        {
            if(m_curWeapon != null)
            {
                m_curWeapon.IsSelected = !hide;
            }
        }

        /// <summary>
        /// The manager is kept across model loads and reinitialised with the new transform and
        /// material, then given the cloak from the human info.
        /// </summary>
        protected void InitSkinMgr()
        {
            if(m_skinMgr == null)
            {
                m_skinMgr = new PlayerSkinMgr();
            }
            m_skinMgr.Init(transform, m_entityMaterial);
            var humanInfo = (m_worldObj as PlayerObject).humanInfo;
            m_skinMgr.ChangeCloak(humanInfo.cloakSn);
        }

        /// <summary>
        /// Handler for message 2401: only the local player refreshes its cloak, using the sn from
        /// MedalModel.
        /// </summary>
        protected void OnCloakTrans()
        {
            if(ID == PlayerModel.Instance.BattleID)
                m_skinMgr.ChangeCloak(MedalModel.Instance.CloakInfo.sn);
        }

        private bool m_isPlayingVictoryAct;
        /// <summary>
        /// While true, ChangeMoveDir returns at once so movement does not override the victory act.
        /// </summary>
        public bool IsPlayingVictoryAct
        {
            get { return m_isPlayingVictoryAct; }
            set { m_isPlayingVictoryAct = value; }
        }
    }
}
