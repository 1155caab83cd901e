/*
 * Turns battle logic events into visible entities. Init subscribes one handler per Messenger event
 * and DeInit removes the same set. Most handlers look up an entity by id and forward the call,
 * doing nothing when the id is unknown or the stored entity is of another type. OnCreateObject
 * builds an entity subclass from the object type and registers it in a list for per-frame updates
 * and in a dictionary for id lookup; widgets also go into a list of their own. Removal is queued
 * through RemoveEntity and carried out at the end of Update, so the entity list is not changed
 * while it is being walked. Start picks the presentation object and must run before Update, which
 * calls into it directly; Stop tears down every entity and drops that object.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 战斗表现控制
    /// </summary>
    public class BattlePresentModule : BaseModule
    {
        /// <summary>
        /// Set in Init rather than in a constructor, so it stays null until the module has been
        /// initialised; handlers below also reach the module through it.
        /// </summary>
        public static BattlePresentModule Instance;

        /// <summary>
        /// Every entity that gets an Update call each frame. Drop entities are only added here,
        /// never to the dictionary, so they can't be found by id.
        /// </summary>
        private List<Entity> m_entityList = new List<Entity>();

        /// <summary>
        /// Id to entity map used by GetEntity. It is kept in step with m_entityList on create and
        /// on every removal path, except for drop entities.
        /// </summary>
        private Dictionary<long, Entity> m_entityDict = new Dictionary<long, Entity>();

        /// <summary>
        /// Widget entities only; also referenced from m_entityList and m_entityDict, and removed
        /// from here whenever they leave those.
        /// </summary>
        private List<WidgetEntity> m_widgetList = new List<WidgetEntity>();

        /// <summary>
        /// Entities waiting to be torn down; filled by RemoveEntity and emptied at the end of
        /// Update, or by RemoveAllObject.
        /// </summary>
        private List<Entity> m_deleteEntityList = new List<Entity>();

        /// <summary>
        /// Id of a widget whose interactive opening has been held back until OpenInteractiveWidget
        /// is called; reset to 0 once that widget has been opened.
        /// </summary>
        private long m_interactiveWidget = 0;

        private Coroutine m_VictoryConroutine = null;

        /// <summary>
        /// 战斗类型表现
        /// </summary>
        private BasePresent m_Present = null;

        /// <summary>
        /// Subscribes every event handler in this class and publishes the module through Instance.
        /// </summary>
        public override void Init()
        {
            base.Init();

            Instance = this;

            // Each AddListener here is paired with a RemoveListener in DeInit using the same type
            // arguments, event and handler; a line added here without its twin there would leave
            // this handler subscribed after DeInit.
            Messenger<BattleObjectType, long, WorldObject>.AddListener(MessengerEvent.CREATE_OBJECT, OnCreateObject);
            Messenger<long>.AddListener(MessengerEvent.DELETE_OBJECT, OnDeleteObject);
            Messenger<long, MnVector3, bool>.AddListener(MessengerEvent.OBJ_FORWARD_CHANGE, OnObjectForwardChange);
            Messenger<long>.AddListener(MessengerEvent.UNIT_MOVE_START, OnUnitMoveStart);
            Messenger<long, MnVector3>.AddListener(MessengerEvent.UNIT_MOVE, OnUnitMove);
            Messenger<long>.AddListener(MessengerEvent.UNIT_MOVE_STOP, OnUnitMoveStop);
            Messenger<long, long>.AddListener(MessengerEvent.UNIT_DIE, OnUnitDie);
            Messenger<long, bool, MnVector3, bool>.AddListener(MessengerEvent.UNIT_MOVEDIR_CHANGE, OnUnitMoveDirChange);
            Messenger<long, UnitSkill>.AddListener(MessengerEvent.UNIT_USE_SKILL, OnUnitUseSkill);
            Messenger<long, UnitSkill>.AddListener(MessengerEvent.UNIT_TRIGGER_PASSIVE_SKILL, OnUnitTriggerPassiveSkill);
            Messenger<long, UnitSkill, UnitSkillHit, SkillParam>.AddListener(MessengerEvent.UNIT_CREATE_SKILLHIT, OnUnitCreateSkillHit);
            Messenger<long, UnitSkillHit>.AddListener(MessengerEvent.UNIT_TRIGGER_SKILLHIT, OnUnitTriggerSkillHit);
            Messenger<long, UnitSkill, bool>.AddListener(MessengerEvent.UNIT_INTERRUPT_AKILL, OnUnitInterruptSkill);
            Messenger<long, UnitSkill>.AddListener(MessengerEvent.UNIT_SKILL_END, OnUnitSkillEnd);
            Messenger<long, ConfSkillHit, AmountInfo>.AddListener(MessengerEvent.UNIT_HIT, OnUnitHit);
            Messenger<long, UnitBuff>.AddListener(MessengerEvent.EXECUTE_ADD_BUFF, OnAddBuff);
            Messenger<long, UnitBuff>.AddListener(MessengerEvent.UPDATE_UPDATE_BUFF, OnUpdateBuff);
            Messenger<long, UnitBuff, int, int>.AddListener(MessengerEvent.UPDATE_UPDATE_BUFF_MULTI_NUM, OnUpdateBuffMultiNum);
            Messenger<long, UnitBuff>.AddListener(MessengerEvent.EXECUTE_REMOVE_BUFF, OnRemoveBuff);
            Messenger<long, UnitBuff[]>.AddListener(MessengerEvent.EXECUTE_REMOVE_BUFFS, OnRemoveBuffs);
            Messenger<long>.AddListener(MessengerEvent.BULLET_BOMB, OnBulletBomb);
            Messenger<long, int>.AddListener(MessengerEvent.PLAYER_CHANGE_WEAPON, OnPlayerChangeWeapon);
            Messenger<long, BloodBall>.AddListener(MessengerEvent.CREATE_BLOODBALL, OnCreateBloodBall);
            Messenger<long, BloodBall>.AddListener(MessengerEvent.UPDATE_BLOODBALL, OnUpdateBloodBall);
            Messenger<long, BloodBall>.AddListener(MessengerEvent.DELETE_BLOODBALL, OnDeleteBloodBall);
            Messenger<long, int>.AddListener(MessengerEvent.ENTER_SPASTICITY, OnEnterSpasticity);
            Messenger<long>.AddListener(MessengerEvent.REMOVE_SPASTICITY, OnRemoveSpasticity);
            Messenger<long>.AddListener(MessengerEvent.ENTER_SUBMERGE_STATUS, OnEnterGodhood);
            Messenger<long>.AddListener(MessengerEvent.LEAVLE_SUBMERGE_STATUS, OnLeaveGodhood);
            Messenger<long, MnVector3>.AddListener(MessengerEvent.UNIT_TRANSFER, OnTransfer);
            Messenger<List<KeyValuePair<int, int>>, MnVector3>.AddListener(MessengerEvent.DROP_ITEMS, OnDropItems);
            Messenger<long, bool>.AddListener(MessengerEvent.WIDGET_LOCK_STATUS_CHANGE, OnWidgetLockStatusChange);
            Messenger<long, bool, bool>.AddListener(MessengerEvent.WIDGET_OPEN_STATUS_CHAGNE, OnWidgetOpenStatusChange);
            Messenger<long>.AddListener(MessengerEvent.PLAY_WIDGET_INTERACTION_ACT, OnPlayWidgetInteractionAct);
            Messenger<long, bool>.AddListener(MessengerEvent.RIDE_STATE_CHANGE, OnRideStateChange);
            Messenger<long, AmountInfo>.AddListener(MessengerEvent.UNIT_AMOUNT_INFO, OnUnitAmountInfo);
            Messenger<long, bool>.AddListener(MessengerEvent.SHAPE_SHIT_STATE_CHANGE, OnShapeshift);
            Messenger<long>.AddListener(MessengerEvent.UNIT_REVIVE, OnUnitRevive);
            Messenger<long>.AddListener(MessengerEvent.PLAY_ENTER_REP_ANIM, OnPlayEnterRepAnim);
            Messenger<long>.AddListener(MessengerEvent.STOP_ENTER_REP_ANIM, OnStopEnterRepAnim);
        }

        /// <summary>
        /// Unsubscribes the handlers added in Init. It does not clear the entity collections or the
        /// presentation object; Stop does that.
        /// </summary>
        public override void DeInit()
        {
            base.DeInit();

            Messenger<BattleObjectType, long, WorldObject>.RemoveListener(MessengerEvent.CREATE_OBJECT, OnCreateObject);
            Messenger<long>.RemoveListener(MessengerEvent.DELETE_OBJECT, OnDeleteObject);
            Messenger<long, MnVector3, bool>.RemoveListener(MessengerEvent.OBJ_FORWARD_CHANGE, OnObjectForwardChange);
            Messenger<long>.RemoveListener(MessengerEvent.UNIT_MOVE_START, OnUnitMoveStart);
            Messenger<long, MnVector3>.RemoveListener(MessengerEvent.UNIT_MOVE, OnUnitMove);
            Messenger<long>.RemoveListener(MessengerEvent.UNIT_MOVE_STOP, OnUnitMoveStop);
            Messenger<long, long>.RemoveListener(MessengerEvent.UNIT_DIE, OnUnitDie);
            Messenger<long, bool, MnVector3, bool>.RemoveListener(MessengerEvent.UNIT_MOVEDIR_CHANGE, OnUnitMoveDirChange);
            Messenger<long, UnitSkill>.RemoveListener(MessengerEvent.UNIT_USE_SKILL, OnUnitUseSkill);
            Messenger<long, UnitSkill>.RemoveListener(MessengerEvent.UNIT_TRIGGER_PASSIVE_SKILL, OnUnitTriggerPassiveSkill);
            Messenger<long, UnitSkill, UnitSkillHit, SkillParam>.RemoveListener(MessengerEvent.UNIT_CREATE_SKILLHIT, OnUnitCreateSkillHit);
            Messenger<long, UnitSkillHit>.RemoveListener(MessengerEvent.UNIT_TRIGGER_SKILLHIT, OnUnitTriggerSkillHit);
            Messenger<long, UnitSkill, bool>.RemoveListener(MessengerEvent.UNIT_INTERRUPT_AKILL, OnUnitInterruptSkill);
            Messenger<long, UnitSkill>.RemoveListener(MessengerEvent.UNIT_SKILL_END, OnUnitSkillEnd);
            Messenger<long, ConfSkillHit, AmountInfo>.RemoveListener(MessengerEvent.UNIT_HIT, OnUnitHit);
            Messenger<long, UnitBuff>.RemoveListener(MessengerEvent.EXECUTE_ADD_BUFF, OnAddBuff);
            Messenger<long, UnitBuff>.RemoveListener(MessengerEvent.UPDATE_UPDATE_BUFF, OnUpdateBuff);
            Messenger<long, UnitBuff, int, int>.RemoveListener(MessengerEvent.UPDATE_UPDATE_BUFF_MULTI_NUM, OnUpdateBuffMultiNum);
            Messenger<long, UnitBuff>.RemoveListener(MessengerEvent.EXECUTE_REMOVE_BUFF, OnRemoveBuff);
            Messenger<long, UnitBuff[]>.RemoveListener(MessengerEvent.EXECUTE_REMOVE_BUFFS, OnRemoveBuffs);
            Messenger<long>.RemoveListener(MessengerEvent.BULLET_BOMB, OnBulletBomb);
            Messenger<long, int>.RemoveListener(MessengerEvent.PLAYER_CHANGE_WEAPON, OnPlayerChangeWeapon);
            Messenger<long, BloodBall>.RemoveListener(MessengerEvent.CREATE_BLOODBALL, OnCreateBloodBall);
            Messenger<long, BloodBall>.RemoveListener(MessengerEvent.UPDATE_BLOODBALL, OnUpdateBloodBall);
            Messenger<long, BloodBall>.RemoveListener(MessengerEvent.DELETE_BLOODBALL, OnDeleteBloodBall);
            Messenger<long, int>.RemoveListener(MessengerEvent.ENTER_SPASTICITY, OnEnterSpasticity);
            Messenger<long>.RemoveListener(MessengerEvent.REMOVE_SPASTICITY, OnRemoveSpasticity);
            Messenger<long>.RemoveListener(MessengerEvent.ENTER_SUBMERGE_STATUS, OnEnterGodhood);
            Messenger<long>.RemoveListener(MessengerEvent.LEAVLE_SUBMERGE_STATUS, OnLeaveGodhood);
            Messenger<long, MnVector3>.RemoveListener(MessengerEvent.UNIT_TRANSFER, OnTransfer);
            Messenger<List<KeyValuePair<int, int>>, MnVector3>.RemoveListener(MessengerEvent.DROP_ITEMS, OnDropItems);
            Messenger<long, bool>.RemoveListener(MessengerEvent.WIDGET_LOCK_STATUS_CHANGE, OnWidgetLockStatusChange);
            Messenger<long, bool, bool>.RemoveListener(MessengerEvent.WIDGET_OPEN_STATUS_CHAGNE, OnWidgetOpenStatusChange);
            Messenger<long>.RemoveListener(MessengerEvent.PLAY_WIDGET_INTERACTION_ACT, OnPlayWidgetInteractionAct);
            Messenger<long, bool>.RemoveListener(MessengerEvent.RIDE_STATE_CHANGE, OnRideStateChange);
            Messenger<long, AmountInfo>.RemoveListener(MessengerEvent.UNIT_AMOUNT_INFO, OnUnitAmountInfo);
            Messenger<long, bool>.RemoveListener(MessengerEvent.SHAPE_SHIT_STATE_CHANGE, OnShapeshift);
            Messenger<long>.RemoveListener(MessengerEvent.UNIT_REVIVE, OnUnitRevive);
            Messenger<long>.RemoveListener(MessengerEvent.PLAY_ENTER_REP_ANIM, OnPlayEnterRepAnim);
            Messenger<long>.RemoveListener(MessengerEvent.STOP_ENTER_REP_ANIM, OnStopEnterRepAnim);
        }

        /// <summary>
        /// Turns the module on and chooses how the battle is presented; calling it again first
        /// shuts down the previous presentation object so only one is live.
        /// </summary>
        public void Start()
        {
            Enable = true;

            //提前加载
            ActMgr.Instance.PreloadAct(GlobalParamConfig.repFinishAct);

            if (m_Present != null)
            {
                m_Present.DeInit();
            }

            // The choice is read once here from BattleLogicModule; a later change of the PVP flag
            // has no effect until Start runs again.
            if (BattleLogicModule.Instance.IsPVP)
            {
                m_Present = new PVPPresent();
            }
            else
            {
                m_Present = new RepPresent();
            }
            // Init is called only after m_Present has been assigned, so the new object is the one
            // Update will drive.
            m_Present.Init();
        }

        /// <summary>
        /// Tears down in this order: entities first, then the presentation object, then Enable is
        /// cleared. Start must be called again before Update can run.
        /// </summary>
        public void Stop()
        {
            ClearData();

            if (m_Present != null)
            {
                m_Present.DeInit();
            }
            m_Present = null;
            Enable = false;
        }

        private void ClearData()
        {
            bool isContinue = BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep &&
                !RepModule.Instance.isRandomRepComplete() &&
                RepModule.Instance.LastRandomRepIdx != -1;
            // Passing false removes every entity, players included, and also empties the widget
            // list and the pending delete queue.
            RemoveAllObject(false);
        }

        /// <summary>
        /// Per frame: update each entity, then the presentation object, then ActMgr, and only then
        /// process queued deletions.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // Iterates by index over the live list; entities that want to leave during this pass
            // go through RemoveEntity instead of altering the list directly.
            for (int i = 0; i < m_entityList.Count; i++)
            {
                m_entityList[i].Update(Time.deltaTime);
            }

            // No null check, so this depends on Start having assigned m_Present; after Stop it is
            // null.
            m_Present.Update(Time.deltaTime);

            ActMgr.Instance.Update(Time.deltaTime);

            // Deferred deletions run after every update for the frame, so an entity queued in the
            // middle of the loop still gets its update this frame and is torn down afterwards.
            if (m_deleteEntityList.Count > 0)
            {
                for (int i = 0; i < m_deleteEntityList.Count; i++)
                {
                    RemoveEntityImp(m_deleteEntityList[i]);
                }
                m_deleteEntityList.Clear();
            }
        }

        //创建物体
        private void OnCreateObject(BattleObjectType type, long id, WorldObject worldObj)
        {
            // Types without a case leave e null and the method returns without registering
            // anything.
            Entity e = null;

            switch (type)
            {
                case BattleObjectType.Player:
                    e = new PlayerEntity();
                    break;
                case BattleObjectType.Monster:
                    e = new MonsterEntity();
                    break;
                case BattleObjectType.Dot:
                    e = new DotEntity();
                    break;
                case BattleObjectType.Bullet:
                    e = new BulletEntity();
                    break;
                case BattleObjectType.Soul:
                    e = new SoulEntity();
                    break;
                case BattleObjectType.Widget:
                    e = new WidgetEntity();
                    // The widget is put into m_widgetList here, before Init has run on it.
                    m_widgetList.Add(e as WidgetEntity);
                    break;
                case BattleObjectType.Npc:
                    e = new NpcEntity();
                    break;
                case BattleObjectType.Item:
                    e = new ItemEntity();
                    break;
            }

            if (e == null)
            {
                return;
            }

            // The id is set before Init so the entity already knows its id during initialisation.
            e.ID = id;
            e.Init(worldObj);
            m_entityList.Add(e);
            // Indexer assignment: a repeated id replaces the dictionary entry, while the earlier
            // entity stays in m_entityList.
            m_entityDict[id] = e;
        }

        //单位死亡
        private void OnUnitDie(long id, long killerId)
        {
            // Looked up through Instance, which is this same module once Init has run; null when
            // the id is missing or the entity is not a UnitEntity.
            UnitEntity ue = Instance.GetEntity<UnitEntity>(id);
            if (ue != null)
            {
                ue.Die();
            }
        }

        //单位复活
        private void OnUnitRevive(long id)
        {
            UnitEntity ue = Instance.GetEntity<UnitEntity>(id);
            if (ue != null)
            {
                ue.Revive();
            }
        }

        //删除物体
        private void OnDeleteObject(long id)
        {
            // Unknown ids are ignored. This only tells the entity it is being deleted; the
            // collections are changed only when RemoveEntity is called and the next Update drains
            // the queue.
            Entity entity;
            if (!m_entityDict.TryGetValue(id, out entity))
            {
                return;
            }

            entity.OnDeleteObject();
        }

        /// <summary>
        /// Queues the entity instead of removing it at once, so callers inside an entity update
        /// don't change m_entityList while Update is walking it.
        /// </summary>
        public void RemoveEntity(Entity e)
        {
            m_deleteEntityList.Add(e);
        }

        //删除Entity
        private void RemoveEntityImp(Entity e)
        {
            e.DeInit();
            m_entityList.Remove(e);
            m_entityDict.Remove(e.ID);
            if (e is WidgetEntity)
            {
                m_widgetList.Remove(e as WidgetEntity);
            }
        }

        /// <summary>
        /// With excludePlayer false, every entity is torn down and both collections are emptied.
        /// With true, player entities are reset and kept while everything else is torn down.
        /// </summary>
        private void RemoveAllObject(bool excludePlayer)
        {
            if (!excludePlayer)
            {
                for (int i = 0; i < m_entityList.Count; i++)
                {
                    m_entityList[i].DeInit();
                }
                m_entityList.Clear();
                m_entityDict.Clear();
            }
            else
            {
                // Walks backwards so that RemoveAt(i) does not shift entries that have not yet
                // been visited.
                for (int i = m_entityList.Count - 1; i >= 0; i--)
                {
                    Entity e = m_entityList[i];
                    if (e is PlayerEntity)
                    {
                        e.ResetStatus();
                    }
                    else
                    {
                        e.DeInit();
                        m_entityList.RemoveAt(i);
                        m_entityDict.Remove(e.ID);
                    }
                }
            }
            // Cleared in both branches, because widgets are never player entities and so are
            // always torn down.
            m_widgetList.Clear();
            // Pending deletions are dropped because those entities have already been torn down
            // above, or were already out of the lists.
            m_deleteEntityList.Clear();
        }

        /// <summary>
        /// Exposes the live list itself, so callers see later additions and removals and can change
        /// it.
        /// </summary>
        public List<Entity> EntityList
        {
            get { return m_entityList; }
        }

        /// <summary>
        /// Returns null both when the id is absent and when the stored entity is not a T; for
        /// example, asking for PlayerEntity with the id of a MonsterEntity gives null.
        /// </summary>
        public T GetEntity<T>(long id) where T : Entity
        {
            Entity e;
            if (m_entityDict.TryGetValue(id, out e))
            {
                return e as T;
            }
            return null;
        }

        /// <summary>
        /// Looks up the player entity by the battle id in PlayerModel; null before that entity has
        /// been created or after it has been removed.
        /// </summary>
        public PlayerEntity GetMainPlayer()
        {
            return GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
        }

        //改变朝向
        private void OnObjectForwardChange(long id, MnVector3 forward, bool turnRound)
        {
            // Uses the base Entity type, so any registered entity can be turned, not just units.
            Entity entity = GetEntity<Entity>(id);
            if (entity != null)
            {
                entity.SetForward(forward, turnRound);
            }
        }

        //单位开始移动
        private void OnUnitMoveStart(long id)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.StartMove();
            }
        }

        //改单位位置
        //pos须除以100
        private void OnUnitMove(long id, MnVector3 pos)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                // Only unit entities respond. For example, a position of (150, 0, 300) arrives at
                // the entity as (1.5, 0, 3). The true argument here differs from the false that
                // OnTransfer passes.
                entity.SetPosition(pos / 100, true);
            }
        }

        //单位停止移动
        private void OnUnitMoveStop(long id)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.StopMove();
            }
        }

        //单位移动方向改变
        private void OnUnitMoveDirChange(long id, bool faceTarget, MnVector3 moveDir, bool restartAnim)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.ChangeMoveDir(faceTarget, moveDir, restartAnim);
            }
        }

        /// <summary>
        /// Forwards skill use to the unit; the UnitSkill object is passed through as is.
        /// </summary>
        private void OnUnitUseSkill(long id, UnitSkill skill)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.UseSkill(skill);
            }
        }
        /// <summary>
        /// Same lookup and forwarding as OnUnitUseSkill, for passive skills.
        /// </summary>
        private void OnUnitTriggerPassiveSkill(long id, UnitSkill skill)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.TriggerPassiveSkill(skill);
            }
        }

        /// <summary>
        /// Forwards creation of a skill hit together with its skill and parameters to the owning
        /// unit.
        /// </summary>
        private void OnUnitCreateSkillHit(long id, UnitSkill skill, UnitSkillHit skillHit, SkillParam sp)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.OnCreateSkillHit(skill, skillHit, sp);
            }
        }

        private void OnUnitTriggerSkillHit(long id, UnitSkillHit skillHit)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.OnTriggerSkillHit(skillHit);
            }
        }

        /// <summary>
        /// isSelf is passed through unchanged to the unit.
        /// </summary>
        private void OnUnitInterruptSkill(long id, UnitSkill skill, bool isSelf)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.InterruptSkill(skill, isSelf);
            }
        }

        private void OnUnitSkillEnd(long id, UnitSkill skill)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.OnSkillEnd(skill);
            }
        }

        /// <summary>
        /// Forwards the hit config and the amount to the unit that was hit.
        /// </summary>
        private void OnUnitHit(long id, ConfSkillHit cfg, AmountInfo amount)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.OnHit(cfg, amount);
            }
        }

        private void OnAddBuff(long id, UnitBuff buff)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.AddBuff(buff);
            }
        }

        /// <summary>
        /// Subscribed in Init, but its body does nothing, so UPDATE_UPDATE_BUFF events produce no
        /// visible change.
        /// </summary>
        private void OnUpdateBuff(long id, UnitBuff buff)
        {
        }

        /// <summary>
        /// Both the old and new stack counts are passed on so the unit can work out the change.
        /// </summary>
        private void OnUpdateBuffMultiNum(long id, UnitBuff buff, int oldMultiNum, int newMultiNum)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.UpdateBuffMultiNum(buff, oldMultiNum, newMultiNum);
            }
        }

        private void OnRemoveBuff(long id, UnitBuff buff)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.RemoveBuff(buff);
            }
        }

        /// <summary>
        /// Removes the buffs one at a time, in array order, through the same path as a single
        /// removal.
        /// </summary>
        private void OnRemoveBuffs(long id, UnitBuff[] buffs)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                for (int i = 0; i < buffs.Length; i++)
                {
                    entity.RemoveBuff(buffs[i]);
                }
            }
        }

        private void OnBulletBomb(long id)
        {
            BulletEntity e = GetEntity<BulletEntity>(id);
            if (e != null)
            {
                e.OnBulletBomb();
            }
        }

        /// <summary>
        /// The monster refresh runs even when the switching player is not found.
        /// </summary>
        private void OnPlayerChangeWeapon(long id, int index)
        {
            PlayerEntity e = GetEntity<PlayerEntity>(id);
            if (e != null)
            {
                e.ChangeWeapon(index, true);
            }
            //切换武器需要刷新怪物衣服
            UpdateMonstersArmorShow();
        }
        //血球表现
        private void OnCreateBloodBall(long id, BloodBall ball)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.CreateBloodBall(ball);
            }
        }

        private void OnUpdateBloodBall(long id, BloodBall ball)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.UpdateBloodBall(ball);
            }
        }

        private void OnDeleteBloodBall(long id, BloodBall ball)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.DeleteBloodBall(ball);
            }
        }

        //痉挛表现
        private void OnEnterSpasticity(long id, int spasticityTime)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.OnEnterSpasticity(spasticityTime);
            }
        }
        //痉挛解除
        private void OnRemoveSpasticity(long id)
        {
            UnitEntity entity = GetEntity<UnitEntity>(id);
            if (entity != null)
            {
                entity.OnRemoveSpasticity();
            }
        }

        //潜身表现
        private void OnEnterGodhood(long id)
        {
            PlayerEntity entity = GetEntity<PlayerEntity>(id);
            if (entity != null)
            {
                entity.OnEnterGodhood();
            }
        }

        /// <summary>
        /// Subscribed to LEAVLE_SUBMERGE_STATUS in Init; the counterpart of OnEnterGodhood.
        /// </summary>
        private void OnLeaveGodhood(long id)
        {
            PlayerEntity entity = GetEntity<PlayerEntity>(id);
            if (entity != null)
            {
                entity.OnLeaveGodhood();
            }
        }

        /// <summary>
        /// Unlike OnUnitMove it applies to any entity type and passes false. The same divide by 100
        /// applies.
        /// </summary>
        private void OnTransfer(long id, MnVector3 pos)
        {
            Entity entity = GetEntity<Entity>(id);
            if (entity != null)
            {
                entity.SetPosition(pos / 100, false);
            }
        }

        /// <summary>
        /// Spreads the drops evenly around a circle and staggers their creation. For 4 drops, each
        /// gets a quarter turn (π/2) and the gap is Min(0.05, 0.075) = 0.05, so drop 2 covers π to
        /// 3π/2 and is created 0.1 after the first. For 10 drops, the gap is 0.03 and the last is
        /// created 0.27 after the first. An empty list schedules nothing.
        /// </summary>
        private void OnDropItems(List<KeyValuePair<int, int>> drops, MnVector3 position)
        {
            int count = drops.Count;
            float stepRadian = 2 * Mathf.PI / count;
            var timeInterval = Mathf.Min(0.05f, 0.3f / count);
            for (int i = 0; i < drops.Count; i++)
            {
                // item, startRadian and endRadian are declared inside the loop, so each callback
                // captures its own values instead of the shared loop counter.
                var item = drops[i];
                var startRadian = i * stepRadian;
                var endRadian = (i + 1) * stepRadian;
                ApplicationMgr.Get().ScheduleCallback(i * timeInterval, false, (data) =>
                {
                    DropEntity dropEntity = new DropEntity();
                    dropEntity.Init(item.Key, item.Value, position / 100, startRadian, endRadian);
                    // Added only to the update list, with no id or dictionary entry; these
                    // entities are updated but can't be looked up or reached by id-based events.
                    m_entityList.Add(dropEntity);
                });
            }
        }

        private void OnWidgetLockStatusChange(long id, bool isLock)
        {
            WidgetEntity entity = GetEntity<WidgetEntity>(id);
            if (entity != null)
            {
                entity.SetLockStatus(isLock);
            }
        }

        /// <summary>
        /// An interactive open is recorded and not shown yet; every other change, including a
        /// close, is applied to the widget at once.
        /// </summary>
        private void OnWidgetOpenStatusChange(long id, bool isOpen, bool isInteractive)
        {
            if (isOpen && isInteractive)
            {
                //互动打开，如开门，延迟表现
                m_interactiveWidget = id;
            }
            else
            {
                WidgetEntity entity = GetEntity<WidgetEntity>(id);
                if (entity != null)
                {
                    entity.SetOpenStatus(isOpen, isInteractive);
                }
            }
        }

        /// <summary>
        /// The live widget list, not a copy.
        /// </summary>
        public List<WidgetEntity> WidgetList
        {
            get { return m_widgetList; }
        }

        private void OnPlayWidgetInteractionAct(long id)
        {
            PlayerEntity entity = GetEntity<PlayerEntity>(id);
            if (entity != null)
            {
                entity.PlayWidgetInteractionAct();
            }
        }

        /// <summary>
        /// Shows the open that OnWidgetOpenStatusChange held back. If the widget is not found, the
        /// pending id is kept and nothing changes.
        /// </summary>
        public void OpenInteractiveWidget()
        {
            WidgetEntity entity = GetEntity<WidgetEntity>(m_interactiveWidget);
            if (entity != null)
            {
                entity.SetOpenStatus(true, true);
                // Reset only after a successful open, so the same widget is not opened twice by a
                // repeat call.
                m_interactiveWidget = 0;
            }
        }

        /// <summary>
        /// Does nothing without a main player. Otherwise every monster in the update list is
        /// refreshed from that player's current weapon attribute.
        /// </summary>
        public void UpdateMonstersArmorShow()
        {
            var player = GetMainPlayer();
            if (player == null)
            {
                return;
            }

            foreach (var entity in m_entityList)
            {
                if (entity is MonsterEntity)
                {
                    (entity as MonsterEntity).UpdateArmorShow(player.GetCurWeaponAttribute());
                }
            }
        }

        private void OnRideStateChange(long id, bool isRiding)
        {
            PlayerEntity entity = GetEntity<PlayerEntity>(id);
            if (entity != null)
            {
                entity.OnRideStateChange(isRiding);
            }
        }

        private void OnUnitAmountInfo(long id, AmountInfo amountInfo)
        {
            //暂时只播特定的
            if (!amountInfo.show)
                return;
                
            UnitEntity e = GetEntity<UnitEntity>(id);
            if (e != null)
            {
                e.AddAmountInfo(amountInfo);
            }
        }

        /// <summary>
        /// Rebuilds entities from the stage's world object list through the same path as the
        /// CREATE_OBJECT event; nothing happens when there is no StageObject instance.
        /// </summary>
        private void CreateAllObjects()
        {
            if (StageObject.Instance == null)
            {
                return;
            }

            var worldObjects = StageObject.Instance.WorldObjectList;
            foreach (var worldObj in worldObjects)
            {
                // Passes each object's own type and id, so unsupported types are skipped just as
                // they are for events.
                OnCreateObject(worldObj.ObjectType, worldObj.ID, worldObj);
            }
        }

        /// <summary>
        /// start is passed on as is; only player entities respond.
        /// </summary>
        private void OnShapeshift(long id, bool start)
        {
            PlayerEntity e = GetEntity<PlayerEntity>(id);
            if (e != null)
            {
                e.OnShapeshift(start);
            }
        }

        /// <summary>
        /// Only player entities respond; paired with OnStopEnterRepAnim.
        /// </summary>
        private void OnPlayEnterRepAnim(long id)
        {
            PlayerEntity e = GetEntity<PlayerEntity>(id);
            if (e != null)
            {
                e.PlayEnterRepAnim();
            }
        }

        /// <summary>
        /// Stops the animation started through OnPlayEnterRepAnim for the same player id.
        /// </summary>
        private void OnStopEnterRepAnim(long id)
        {
            PlayerEntity e = GetEntity<PlayerEntity>(id);
            if (e != null)
            {
                e.StopEnterRepAnim();
            }
        }
    }
}
