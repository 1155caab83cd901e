/*
 * Keeps one player character in a town scene in step with the server: it loads the body model,
 * then attaches a weapon and a horse, and sends the local player's moves as packets. Init places a
 * character by map position id, while InitWithStageHuman places one from server-supplied human
 * data. After the model loads, OnLoadedAsset positions it and sets up the skin, bind points,
 * weapon, horse and lights. Update then polls CheckResLoaded until the weapon and horse both
 * report loaded, and after that refreshes the animation clips. While m_isRiding is true and a
 * horse exists, movement, path finding, facing, position, rotation and acts are passed to the
 * horse, and the body is parented to the horse's seat. StartMove and StopMove queue CSStageMove
 * packets only for the local player in a public scene, with coordinates multiplied by 100 and sent
 * as integers.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

namespace SoltaDor
{
    //主城的人物状态同步
    //  人物属性
    //  坐骑	
    //  武器    
    public class PlayerTownEntity : TownEntity
    {
        /// <summary>
        /// Player config, the source of modelSn; set by both Init variants.
        /// </summary>
        protected ConfPlayer m_cfgPlayer;
        //姓名UI
        private StagePlayerInfo m_PlayerInfo;
        /// <summary>
        /// Map position id: Init supplies it and InitWithStageHuman sets -1. OnLoadedAsset reads
        /// ConfMapPosition only when this is greater than 0 and otherwise falls back to m_pos.
        /// </summary>
        private int m_nPosId = 0;
        /// <summary>
        /// Fallback spawn position in server units, with the server's y stored as z. OnLoadedAsset
        /// corrects its height and divides it by 100.
        /// </summary>
        private Vector3 m_pos = Vector3.zero;
        /// <summary>
        /// Non-null only after InitWithStageHuman. It selects the server-data branches for the
        /// name, horse, spawn position, cloak and name UI.
        /// </summary>
        private msg.DStageHuman m_humanInfo = null;
        /// <summary>
        /// Last moving packet that was actually queued. StartMove compares its direction so
        /// repeated directions are not sent again.
        /// </summary>
        private msg.CSStageMove m_PreMoveMsg = null;

        /// <summary>
        /// Compared in milliseconds against GameCenterModule.Instance.MoveInterval to throttle
        /// direction-change packets.
        /// </summary>
        private float m_PreSendMoveMsgTime = 0; //客户端发送移动协议的时间戳

        /// <summary>
        /// Replaced by LoadWeapon and LoadHorse, which DeInit the previous instance first.
        /// </summary>
        private PlayerWeapon m_weapon = null;
        private PlayerHorse m_horse = null;
        /// <summary>
        /// Captured in OnLoadedAsset before any mount; Dismount restores this parent and scale, and
        /// Mount uses m_oldScale.x to offset the seat's scale.
        /// </summary>
        protected UnityEngine.Transform m_oldParentTrans = null;
        protected UnityEngine.Vector3 m_oldScale = UnityEngine.Vector3.one;
        /// <summary>
        /// Reset to false whenever a weapon or horse is loaded, so Update keeps calling
        /// CheckResLoaded until both finish.
        /// </summary>
        protected bool m_isResLoaded = false;
        /// <summary>
        /// Set by Mount and cleared by Dismount. Together with m_horse being non-null, it decides
        /// whether calls go to the horse.
        /// </summary>
        protected bool m_isRiding = false;
        protected PlayerSkinMgr m_skinMgr = null;


        //绑点
        private Dictionary<string, UnityEngine.Transform> m_bindPoints = new Dictionary<string, UnityEngine.Transform>();

        public PlayerTownEntity()
        {
        }
        
        //--------------------------------------------------------------------------------
        //--外部数据
        //--------------------------------------------------------------------------------
        public string HumanName
        {
            get
            {
                // Falls back to the local player's own name when no server-supplied human info
                // exists.
                if (this.m_humanInfo != null)
                {
                    return this.m_humanInfo.name;
                }
                else
                {
                    return PlayerModel.Instance.humanInfo.name;
                }
            }
        }

        //--------------------------------------------------------------------------------
        //--流程函数
        //--------------------------------------------------------------------------------
        public void Init(ConfPlayer cfg, int posId)
        {
            // Entry point for a character placed by map position id. The three message
            // subscriptions added below are removed in DeInit.
            base.Init();

            this.m_cfgPlayer = cfg;
            this.m_nPosId = posId;
            this.m_PreMoveMsg = null;

            // m_cfgModel is checked right after this call; when it is null, no asset load is
            // started.
            this.SetModelSn(m_cfgPlayer.modelSn);
            this.m_moveSpeed = GlobalParamConfig.playerMoveSpeedInMainTown;
            // Speed relative to 6, passed to the horse in StartMove; for example, a speed of 9
            // gives 1.5.
            this.m_moveSpeedMultiple = m_moveSpeed / 6f;

            if (this.m_cfgModel != null)
            {
                this.LoadAsset(this.m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Player);
            }

            //订阅消息
            Messenger.AddListener((int)Message.ID.UI_GAME_STATE_WILL_HIDE_LOADING, this.OnWillHideLoading);
            // Reloads the horse whenever the ride selection changes.
            Messenger.AddListener((int)Message.ID.CHANGE_HORSE_RIDE, this.OnHorseRideChange);
            Messenger.AddListener((int)Message.ID.HUMAN_CHANGE_CLOAK, this.OnCloakTrans);
        }

        //主城服务器传过来的人物数据跨服竞技场或跨服战场使用
        public void InitWithStageHuman(msg.DStageHuman humanInfo, msg.DVector2 pos)
        {
            // Entry point for a character built from server data. Unlike Init, it subscribes to no
            // messages.
            base.Init();
            this.m_nPosId = -1;
            // The server's 2D y becomes world z; the stored value stays in server units until
            // OnLoadedAsset divides it by 100.
            this.m_pos = new Vector3(pos.x, 0, pos.y);

            this.m_humanInfo = humanInfo;
            // The player config is looked up from the server's playerSn rather than passed in.
            this.m_cfgPlayer = ConfPlayer.Get(humanInfo.playerSn);
            this.m_PreMoveMsg = null;
            
            this.SetModelSn(m_cfgPlayer.modelSn);
            this.m_moveSpeed = GlobalParamConfig.playerMoveSpeedInMainTown;
            this.m_moveSpeedMultiple = m_moveSpeed / 6f;

            if (this.m_cfgModel != null)
            {
                this.LoadAsset(this.m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Player);
            }
        }

        public override void DeInit()
        {
            // Clearing this means a later StartMove treats the next move as the first one and
            // sends it at once.
            this.m_PreMoveMsg = null;
            
            // 取消订阅消息.
            Messenger.RemoveListener((int)Message.ID.UI_GAME_STATE_WILL_HIDE_LOADING, this.OnWillHideLoading);
            Messenger.RemoveListener((int)Message.ID.CHANGE_HORSE_RIDE, this.OnHorseRideChange);
            Messenger.RemoveListener((int)Message.ID.HUMAN_CHANGE_CLOAK, this.OnCloakTrans);
            if (this.m_skinMgr != null)
            {
                this.m_skinMgr.DeInit();
                this.m_skinMgr = null;
            }
            // m_PlayerInfo exists only for characters with server human info, created in
            // OnLoadedAsset.
            if (this.m_PlayerInfo != null)
            CanvasStageHelper.Instance.DestroyPlayerInfo(m_PlayerInfo);

            //注销武器
            if (this.m_weapon != null)
            {
                // The weapon and horse are released but the fields are not cleared.
                this.m_weapon.DeInit();
            }

            //注销坐骑
            if (this.m_horse != null)
            {
                this.m_horse.DeInit();
            }

            base.DeInit();
        }

        private void OnHorseRideChange()
        {
            // LoadHorse reads m_weapon.Cfg.sn, so nothing is done until a weapon exists.
            if (this.m_weapon == null)
            {
                return;
            }

            // Dismounting first puts the body back on its original parent before LoadHorse DeInits
            // the old horse.
            if (this.m_isRiding && this.m_horse != null)
            {
                this.Dismount();
            }
            this.LoadHorse(HorseModel.Instance.curHorse);
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            //加载资源
            if (!this.m_isResLoaded)
            {
                // Polled each frame until the model, weapon and horse are all loaded.
                this.CheckResLoaded();
            }

            //更新坐骑
            this.UpdateHorse(deltaTime);
        }

        //更新坐骑
        //坐骑的状态会影响人物
        protected void UpdateHorse(float deltaTime)
        {
            // The horse is updated only while mounted.
            if (this.m_isRiding && this.m_horse != null)
            {
                this.m_horse.Update(deltaTime);
            }
        }

        public void StartMove(float x, float z)
        {
            if (this.transform == null)
            {
                return;
            }
            
            // The input x and z are screen-relative and are turned into a camera-space direction
            // below.
            Vector3 moveDir = new Vector3(x, 0, z);
            //检测当前方向为相对屏幕的方向，需转为主摄像机坐标系方向
            moveDir = UnityEngine.Camera.main.transform.TransformDirection(moveDir);
            //若主摄像机pitch角不为0,则更正y方向
            moveDir.y = 0;
            // Normalizing after clearing y gives a unit direction on the ground plane even when
            // the camera is pitched.
            this.m_moveDir = moveDir.normalized;

            this.SetForward(this.m_moveDir, true);            

            //主城才发送,过关斩将发协议更损耗性能
            if (SceneModule.Instance.IsInPublicScene)
            {
                msg.CSStageMove msg = null;
                // Only the local player sends packets; other characters' moves come from the
                // server.
                if (this.ID == PlayerModel.Instance.humanInfo.id) //这个表明是本方玩家
                {
                    msg = new msg.CSStageMove();
                    msg.dStageMove = new msg.DStageMove();
                    msg.dStageMove.isStop = false;
                    msg.dStageMove.pos = new msg.DVector2();
                    msg.dStageMove.dir = new msg.DVector2();
                    // Positions are multiplied by 100 and rounded to int; for example, x = 3.5 is
                    // sent as 350.
                    msg.dStageMove.pos.x = Convert.ToInt32(transform.position.x * 100);
                    msg.dStageMove.pos.y = Convert.ToInt32(transform.position.z * 100);
                    //注意本地坐标进行转换，传到服务器
                    msg.dStageMove.dir.x = Convert.ToInt32(moveDir.x * 100);
                    msg.dStageMove.dir.y = Convert.ToInt32(moveDir.z * 100);
                    GameDebug.Log("msg.dStageMove.pos:{" + msg.dStageMove.pos.x + "," + msg.dStageMove.pos.y + "}");

                    // While already moving, a packet is sent only when the scaled direction
                    // changed and the interval has passed. Otherwise, such as the first move from
                    // standing, it is sent at once. A throttled message is dropped, so
                    // m_PreMoveMsg still holds the last direction that was sent.
                    if (m_PreMoveMsg != null && m_isMoving == true)
                    {
                        if (msg.dStageMove.dir.x != m_PreMoveMsg.dStageMove.dir.x || msg.dStageMove.dir.y != m_PreMoveMsg.dStageMove.dir.y)
                        {
                            // Time.time is in seconds and is multiplied by 1000 to compare with
                            // MoveInterval; for example, 0.25 s elapsed gives 250, which passes an
                            // interval of 200.
                            if ((Time.time - m_PreSendMoveMsgTime) * 1000 > GameCenterModule.Instance.MoveInterval)
                            {
                                m_PreSendMoveMsgTime = Time.time;
                                m_PreMoveMsg = msg;
                                ConnectAPI.QueuePacket(msg);
                            }
                        }
                    }
                    else
                    {
                        m_PreSendMoveMsgTime = Time.time;
                        this.m_PreMoveMsg = msg;
                        ConnectAPI.QueuePacket(msg);
                    }
                }
            }

            // Manual input cancels any path finding before the move starts.
            this.StopPathFinding();
            this.StartMove();
        }

        public override void StartMove()
        {
            base.StartMove();
            
            if (this.m_isRiding && this.m_horse != null)
            {
                // The horse gets the speed ratio, not the raw speed.
                this.m_horse.StartMove(this.m_moveSpeedMultiple);
            }
        }

        public override void StopMove()
        {
            // Returning early when not moving keeps repeated stop calls from sending duplicate
            // stop packets.
            if (!this.m_isMoving)
            {
                return;
            }

            //此逻辑与StartMove相同，注意只是主城和过关斩将会发协议
            if (SceneModule.Instance.IsInPublicScene)
            {

                if (this.ID == PlayerModel.Instance.humanInfo.id)
                {
                    var mStageStop = new msg.CSStageMove();
                    mStageStop.dStageMove = new msg.DStageMove();
                    mStageStop.dStageMove.isStop = true;
                    mStageStop.dStageMove.pos = new msg.DVector2();
                    mStageStop.dStageMove.dir = new msg.DVector2();
                    mStageStop.dStageMove.pos.x = Convert.ToInt32(this.transform.position.x * 100);
                    mStageStop.dStageMove.pos.y = Convert.ToInt32(this.transform.position.z * 100);
                    //注意本地坐标进行转换，传到服务器
                    mStageStop.dStageMove.dir.x = Convert.ToInt32(this.transform.forward.x * 100);
                    mStageStop.dStageMove.dir.y = Convert.ToInt32(this.transform.forward.z * 100);
                    ConnectAPI.QueuePacket(mStageStop);
                }
            }
            // The body stops before the horse.
            base.StopMove();
            if (this.m_isRiding && this.m_horse != null)
            {
                this.m_horse.StopMove();
            }
        }

        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();

            // Defaults to the local player's current horse.
            int horseSn = HorseModel.Instance.curHorse;

            if (this.m_humanInfo != null)
            {
                // For server-supplied characters, a horseSn of 0 or less is replaced by the fixed
                // sn 998.
                horseSn = this.m_humanInfo.horseSn <= 0 ? 998 : this.m_humanInfo.horseSn;
                // The server position is height-corrected, then divided by 100 to get world units.
                MnVector3 humanPos = StageHelper.CorrectPositionHeight(new Vector3(m_humanInfo.pos.x, 0, m_humanInfo.pos.y)) / 100;
                //如果获得的位置在NavMesh中, 根据正确的位置修改
                UnityEngine.AI.NavMeshHit hmeshHit;
                // Snaps to the nearest NavMesh point within 10 units. If none is found, the map
                // position id is used, then m_pos.
                if (UnityEngine.AI.NavMesh.SamplePosition(humanPos, out hmeshHit, 10.0f, UnityEngine.AI.NavMesh.AllAreas))
                {
                    humanPos = hmeshHit.position;
                    this.transform.position = humanPos;
                }
                else if (this.m_nPosId > 0)
                {
                    ConfMapPosition pos = ConfMapPosition.Get(this.m_nPosId);
                    this.transform.position = StageHelper.CorrectPositionHeight(pos.humanPos) / 100;
                }
                else
                {
                    this.transform.position = StageHelper.CorrectPositionHeight(this.m_pos) / 100;
                }
                // Facing comes from the server's 2D direction, with its y used as z.
                this.transform.forward = new Vector3(m_humanInfo.dir.x, 0, m_humanInfo.dir.y);
            }
            else if (this.m_nPosId > 0)
            {
                // The map position supplies both spawn point and facing, with the position divided
                // by 100.
                ConfMapPosition pos = ConfMapPosition.Get(this.m_nPosId);
                this.transform.position = StageHelper.CorrectPositionHeight(pos.humanPos) / 100;
                this.transform.forward = StageHelper.ConvertToMnVector3(pos.humanDir);
            }
            else
            {
                this.transform.position = StageHelper.CorrectPositionHeight(this.m_pos) / 100;
            }

            // Saved before LoadHorse so the original parent and scale survive mounting.
            this.m_oldParentTrans = this.transform.parent;
            this.m_oldScale = this.transform.localScale;

            // Order matters: bind points must exist before the weapon is given the dictionary, and
            // the weapon must exist before LoadHorse reads its sn.
            this.InitSkinMgr();
            this.InitWeaponBindPoints();
            // Every character starts with weapon sn 999.
            this.LoadWeapon(999);
            this.LoadHorse(horseSn);
            this.InitModelLight();            

            // Server-supplied characters get a name UI. For others, the body transform is
            // broadcast only when not riding, because Mount broadcasts the horse transform itself.
            if (this.m_humanInfo != null)
            {
                this.m_PlayerInfo = CanvasStageHelper.Instance.AddPlayerInfo(this);
            }
            else if (!this.m_isRiding)
            {
                this.SetMainPlayerTransform(this.transform);
            }
        }

        protected void SetMainPlayerTransform(UnityEngine.Transform t)
        {
            // Tells listeners which transform now stands for the main player: the body, or the
            // horse while mounted.
            Messenger<Transform>.Broadcast((int)Message.ID.ID_MAINPLAYER_TRANSFORM_CHANGED, t);
        }

        public ConfPlayer CfgPlayer
        {
            get
            {
                return this.m_cfgPlayer;
            }
        }

        public override string GetAnimName(string name)
        {
            // Animation names depend on the weapon and on riding, so this needs m_weapon to be
            // set.
            return this.m_weapon.GetAnimName(name, this.m_isRiding);
        }

        //游戏场景加载完毕
        private void OnWillHideLoading()
        {
            // The transfer flag is cleared at once, so the hide-and-act step runs only once per
            // transfer.
            if (MainTownModule.Instance.IsTransferToMainTown == true)
            {
                MainTownModule.Instance.IsTransferToMainTown = false;

                GameObject obj = this.GetGameObject();
                if (obj != null)
                {
                    obj.SetActive(false);
                    // The act is played on the horse when mounted, otherwise on the body.
                    this.PlayActOnHorse(GlobalParamConfig.playerBackMainTownSecondAct);
                }
            }
        }

        protected void InitModelLight()
        {
            //只有玩家自己需要开启灯光
            bool isActive = this.ID == PlayerModel.Instance.humanInfo.id;
            
            // Passing true includes inactive children, so lights that start disabled are also set.
            Light[] lightArray = this.gameObject.GetComponentsInChildren<Light>(true);
            foreach (var light in lightArray)
            {
                light.gameObject.SetActive(isActive);
            }
        }

        protected void InitWeaponBindPoints()
        {
            // Maps every child transform, including inactive ones, by name. With duplicate names,
            // the later one in GetComponentsInChildren order wins.
            this.m_bindPoints.Clear();

            Transform[] transArray = this.gameObject.GetComponentsInChildren<Transform>(true);
            foreach (Transform trans in transArray)
            {
                this.m_bindPoints[trans.name] = trans;
            }
        }

        public void LoadWeapon(int weaponSn)
        {
            if (this.m_weapon != null)
            {
                // The old weapon is released before a new one is created.
                this.m_weapon.DeInit();
            }
            
            this.m_weapon = new PlayerWeapon();
            this.m_weapon.Init(weaponSn, this.m_bindPoints, this.OnWeaponLoaded);

            if (this.m_horse != null)
            {
                // The horse's animations follow the weapon sn.
                this.m_horse.LoadAnimation(weaponSn);
            }

            // Makes Update wait for the new weapon, then refresh animations.
            this.m_isResLoaded = false;
        }

        protected void OnWeaponLoaded(PlayerWeapon weaponInfo)
        {
            weaponInfo.ShowWeapon();
            // Runs when the weapon finishes loading; it shows the weapon and marks it selected.
            weaponInfo.IsSelected = true;
        }

        public void LoadHorse(int horseSn)
        {
            // An unknown sn leaves the current horse as it is.
            ConfHorse cfg = ConfHorse.Get(horseSn);
            if (cfg == null)
            {
                return;
            }

            if (this.m_horse != null)
            {
                this.m_horse.DeInit();
            }

            this.m_horse = new PlayerHorse();
            this.m_horse.SetMoveSpeed(this.m_moveSpeed);
            // The horse is created with the current weapon sn and this entity as its rider, and
            // Mount runs from its load callback.
            this.m_horse.Init(cfg, this.OnHorseLoaded, this.m_weapon.Cfg.sn, true, this);
            this.m_isResLoaded = false;
        }

        protected void OnHorseLoaded(PlayerHorse horse)
        {
            this.Mount();
        }

        public void Mount()
        {
            // Mounting is skipped until the horse model and its seat exist.
            if (this.m_horse.transform == null)
            {
                return;
            }

            UnityEngine.Transform seatTrans = this.m_horse.GetSeatTrans();
            if (seatTrans == null)
            {
                return;
            }

            this.m_horse.Visible = true;
            // The horse takes the body's place and facing before the body moves onto the seat.
            this.m_horse.transform.position = this.transform.position;
            this.m_horse.transform.forward = this.transform.forward;

            this.transform.SetParent(seatTrans, false);
            this.transform.localPosition = Vector3.zero;
            this.transform.localRotation = Quaternion.identity;
            // Offsets the seat's world scale so the body keeps its size; for example, an old scale
            // of 1 on a seat of lossy scale 0.5 gives a local scale of 2.
            float scale = this.m_oldScale.x / seatTrans.lossyScale.x;
            this.transform.localScale = new Vector3(scale, scale, scale);

            if (this.ID == PlayerModel.Instance.humanInfo.id)
            {
                // For the local player, the horse becomes the followed transform.
                this.SetMainPlayerTransform(this.m_horse.transform);
            }

            this.m_isRiding = true;

            //坐骑上不适用动态导航
            if (this.m_moveAgent != null)
            {
                // Navigation components on the body are turned off while it rides.
                this.m_moveAgent.enabled = false;
            }

            if (this.m_obstacle != null)
            {
                this.m_obstacle.enabled = false;
            }
        }

        public void Dismount()
        {
            // Assumes a horse exists; the body is returned to its saved parent at the horse's
            // place and facing.
            this.m_horse.Visible = false;

            this.transform.SetParent(this.m_oldParentTrans, false);
            this.transform.position = this.m_horse.transform.position;
            this.transform.forward = this.m_horse.transform.forward;
            this.transform.localScale = this.m_oldScale;

            if (this.ID == PlayerModel.Instance.humanInfo.id)
            {
                this.SetMainPlayerTransform(this.transform);
            }

            // The move agent is re-enabled only if the character is still moving; EnableMoveAgent
            // ignores the value while m_isRiding is true, so this flag is cleared first.
            this.m_isRiding = false;

            //根据移动状态开启动态寻路
            this.EnableMoveAgent = this.m_isMoving;
        }

        protected void CheckResLoaded()
        {
            // Waits for the body model, then for each weapon or horse that exists to report
            // loaded.
            if (this.m_gameObject == null)
            {
                return;
            }

            if (this.m_weapon != null && !this.m_weapon.IsLoaded)
            {
                return;
            }

            if (this.m_horse != null && !this.m_horse.IsLoaded)
            {
                return;
            }

            this.m_isResLoaded = true;
            // Runs once per load cycle, because m_isResLoaded is set first.
            this.RefreshAnimations();
        }

        protected void RefreshAnimations()
        {
            if (this.m_horse != null)
            {
                // The horse's and the body's clips are both keyed by the weapon sn, so they stay
                // in step.
                this.m_horse.ChangeAnimations(this.m_weapon.Cfg.sn);
            }

            this.m_animation.UpdateCommonClips(this.m_weapon.GetAnims(true));
            // Resets to the weapon's stand animation after the clips change.
            this.PlayAnimation(this.GetAnimName("stand"), 1.0f, !this.EnableUpBodyAnimationSeparation, false);
        }

        protected override bool IsPathFindingComplete()
        {
            // While mounted, the horse's path finding decides when the path is done.
            if (this.m_isRiding && this.m_horse != null)
            {
                return this.m_horse.IsPathFindingComplete();
            }
            else
            {
                return base.IsPathFindingComplete();
            }
        }

        protected override void OnMoveManually(float deltaTime)
        {
            if (this.m_isRiding && this.m_horse != null)
            {
                // The horse gets a displacement vector (direction times speed times deltaTime),
                // not deltaTime.
                this.m_horse.OnMoveManually(this.m_moveDir * this.m_moveSpeed * deltaTime);
            }
            else
            {
                base.OnMoveManually(deltaTime);
            }
        }

        protected override bool EnableMoveAgent
        {
            set
            {
                // Setting this while riding does nothing; otherwise the obstacle is always turned
                // off and the agent follows the value.
                if (this.m_isRiding == false)
                {
                    if (this.m_obstacle != null)
                    {
                        this.m_obstacle.enabled = false;
                    }

                    if (this.m_moveAgent != null)
                    {
                        this.m_moveAgent.enabled = value;
                    }
                }
            }
        }

        public override Vector3 Forward
        {
            get
            {
                // While mounted, facing, rotation and position below all read and write the horse
                // instead of the body.
                if (this.m_isRiding && this.m_horse != null)
                {
                    return this.m_horse.Forward;
                }
                else
                {
                    return base.Forward;
                }
            }

            set
            {
                if (this.m_isRiding && this.m_horse != null)
                {
                    this.m_horse.Forward = value;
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
                if (this.m_isRiding && this.m_horse != null)
                {
                    return this.m_horse.Rotation;
                }
                else
                {
                    return base.Rotation;
                }
            }

            set
            {
                if (this.m_isRiding && this.m_horse != null)
                {
                    this.m_horse.Rotation = value;
                }
                else
                {
                    base.Rotation = value;
                }
            }
        }

        public override Vector3 Position
        {
            get
            {
                if (this.m_isRiding && this.m_horse != null)
                {
                    return this.m_horse.Position;
                }
                else
                {
                    return base.Position;
                }
            }

            set
            {
                if (this.m_isRiding && this.m_horse != null)
                {
                    this.m_horse.Position = value;
                }
                else
                {
                    base.Position = value;
                }
            }
        }

        public GameObject GetGameObject()
        {
            // Returns the horse's GameObject while mounted, since that is the visible root.
            BaseEntity entity = this;
            if (this.m_isRiding && this.m_horse != null)
            {
                entity = this.m_horse;
            }

            return entity.gameObject;
        }

        public void PlayActOnHorse(string name, bool isBlendAnim = false, ActMgr.OnGetAct callback = null, float simulationSpeed = 1.0f, HashSet<Type> ignoreFilter = null)
        {
            BaseEntity entity = this;
            if (this.m_isRiding && this.m_horse != null)
            {
                entity = this.m_horse;
            }

            // The act is sent to whichever entity is the visible root.
            entity.PlayAct(name, isBlendAnim, callback, simulationSpeed, ignoreFilter);
        }

        protected override bool OnStartPathFinding(Vector3 targetPosition, float stopDistance)
        {
            if (this.m_isRiding && this.m_horse != null)
            {
                return this.m_horse.OnStartPathFinding(targetPosition, stopDistance);
            }
            else
            {
                return base.OnStartPathFinding(targetPosition, stopDistance);
            }
        }

        protected override void OnStopPathFinding()
        {
            if (this.m_isRiding && this.m_horse != null)
            {
                this.m_horse.OnStopPathFinding();
            }
            else
            {
                base.OnStopPathFinding();
            }
        }

        public override void PlayAct(string name, bool isBlendAnim = false, ActMgr.OnGetAct callback = null, float simulationSpeed = 1.0f, HashSet<Type> ignoreFilter = null)
        {
            //主角的动作不能播相机事件
            if (this.ID == PlayerModel.Instance.humanInfo.id)
            {
                // For the local player, camera events are added to the ignore filter; a set passed
                // in by the caller is modified in place.
                if (ignoreFilter == null)
                {
                    ignoreFilter = new HashSet<Type>();
                }

                ignoreFilter.Add(typeof(CameraParamEvent));
                ignoreFilter.Add(typeof(CameraTargetEvent));
            }

            base.PlayAct(name, isBlendAnim, callback, simulationSpeed, ignoreFilter);
        }

        protected void InitSkinMgr()
        {
            if (this.m_skinMgr == null)
            {
                this.m_skinMgr = new PlayerSkinMgr();
            }

            this.m_skinMgr.Init(this.transform, m_entityMaterial);
            // The local player's cloak comes from MedalModel; server-supplied characters use their
            // own cloakSn.
            int cloakSn = m_humanInfo==null? MedalModel.Instance.CloakInfo.sn:m_humanInfo.cloakSn;
            this.m_skinMgr.ChangeCloak(cloakSn);
        }

        protected void OnCloakTrans()
        {
            // Uses the same cloak choice as InitSkinMgr and needs m_skinMgr to have been created.
            int cloakSn = m_humanInfo==null? MedalModel.Instance.CloakInfo.sn:m_humanInfo.cloakSn;
            this.m_skinMgr.ChangeCloak(cloakSn);
        }
    }
}
