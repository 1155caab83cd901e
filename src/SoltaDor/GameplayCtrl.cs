/*
 * Drives the in-battle HUD for the local player. Init subscribes handlers to Messenger events and
 * DeInit removes the same set; each handler checks PlayerModel.Instance.BattleID before pushing
 * values into the GameplayPanel widgets. Public input methods forward joystick, skill, weapon,
 * bottle and interaction actions to PlayerInputProxy or open other panels. Drops and experience
 * live in controller state: non-gold drops queue until their animation finishes, gold tweens a
 * coin counter, and the experience bar eases toward a target every Update. While the godhood or
 * shapeshift flag is set, Update polls the player object for the remaining duration.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace SoltaDor {
	/// <summary>
	/// 游戏战斗界面控制器
	/// </summary>
	public class GameplayCtrl : BaseCtrl {
		#region Fields
		/// <summary>
		/// Cached in Init by casting Panel; every handler writes through it, so no handler may run
		/// before Init.
		/// </summary>
		private GameplayPanel m_panel;

		/// <summary>
		/// Set once OnCreateObject has handled the local player, so Init does not replay creation a
		/// second time.
		/// </summary>
		private bool m_hasCreatePlayer = false;

		// ==================== 移动摇杆 begin =========================
		private float m_curMoveJoystickX = 0.0f;

		/// <summary>
		/// The last joystick axes, kept because OnShiftSkillClick sends them as the shift
		/// direction; both are zeroed when the stick is released.
		/// </summary>
		private float m_curMoveJoystickZ = 0.0f;
		// ===================== 移动摇杆 end =========================

		// ======================= 无尽副本 begin ================================
		private const int DROP_SHOW_COUNT = 6;
		/// <summary>
		/// Items with this sn count as gold: they go to the coin counter, never to the animated
		/// drop queue.
		/// </summary>
		private const int GOLD_ITEM_SN = 1;
		/// <summary>
		/// Non-gold drops still waiting for their fly-in animation; index 0 is the one animating,
		/// and only the first DROP_SHOW_COUNT are drawn.
		/// </summary>
		private List<KeyValuePair<ConfItem, int>> m_dropList = new List<KeyValuePair<ConfItem, int>>();
		/// <summary>
		/// Everything already collected, gold included, as item config and quantity pairs; this is
		/// the list handed to RepDropPanel.
		/// </summary>
		private List<KeyValuePair<ConfItem, int>> m_dropBagList = new List<KeyValuePair<ConfItem, int>>();
		/// <summary>
		/// Count shown on the bag icon; the restore path adds item quantities, while
		/// OnAddDropAnimFinish adds one per queued entry.
		/// </summary>
		private int m_dropBagNum;
		/// <summary>
		/// Coin value currently displayed; the coin tween moves it step by step through SetCoinNum.
		/// </summary>
		private int m_coinNum;
		/// <summary>
		/// Target coin value; a new coin tween always runs from m_coinNum to this.
		/// </summary>
		private int m_totalCoinNum;
		/// <summary>
		/// Kept so that a new gold drop can kill a running coin tween before starting the next one.
		/// </summary>
		private Tweener m_addCoinTweener;
		// ====================== 无尽副本 end ==================================

		// ========================== 互动按钮 begin ======================================
		private bool m_canShowInteractive = true;
		/// <summary>
		/// Whether a widget wants the interaction button; it is shown only when this and
		/// m_canShowInteractive are both true.
		/// </summary>
		private bool m_showInteractive = false;
		/// <summary>
		/// Widget whose button is offered; 0 means none, which OnRepZoneTrigger uses to clear it.
		/// </summary>
		private int m_interactiveWidgetId = 0;
		// ==========================  互动按钮 end ======================================
		
		// ========================== 玩家经验 begin ======================================
		private double m_curExp = 0;
		/// <summary>
		/// m_curExp is the experience inside the current level, capped at m_totalExp, the amount
		/// needed for the level; m_addExp is the uncapped gain shown as "+N".
		/// </summary>
		private double m_addExp = 0;
		private double m_totalExp = 0;
		/// <summary>
		/// Cleared by OnLeaveScene, so experience is reread from the model on the first panel show
		/// of each scene.
		/// </summary>
		private bool m_initPlayerExp = false;
		/// <summary>
		/// Fraction between 0 and 1 that UpdateExpAnim moves the slider toward.
		/// </summary>
		private float m_targetExpProgress = 0.0f;
		private bool m_expAnim = false;
		/// <summary>
		/// Fraction of the bar filled per unscaled second, so a full bar takes three seconds and
		/// 0.2 to 0.8 takes 1.8 seconds.
		/// </summary>
		private float m_expAnimSpeed = 1.0f / 3.0f;
		// ========================== 玩家经验 end ======================================

		// ========================== 神性 begin ======================================
		private bool m_isGodhoodState = false;
		// =========================== 神性 end =======================================

		// ========================== 变身 begin ======================================
		private bool m_isShapeshifting = false;
		// ========================== 变身 end =======================================

		// ========================== 退出 begin ====================================
		private bool m_canExitClick = false;
		// ========================== 退出 end =====================================
		#endregion

		#region Ctrl Impl
		public override void Init() {
			// The base call must come first: m_panel is taken from Panel just below.
			base.Init();
			m_panel = this.Panel as GameplayPanel;

			// Every AddListener here must have a matching RemoveListener in DeInit, otherwise the
			// messenger keeps calling this controller after it is torn down.
			Messenger<BattleObjectType, long, WorldObject>.AddListener(EMessengerType.OnCreateObject, OnCreateObject);
			Messenger<long, int>.AddListener(EMessengerType.PlayerChangeWeapon, OnPlayerChangeWeapon);
			Messenger<long, UnitSkill>.AddListener(EMessengerType.UnitUseSkill, OnUnitUseSkill);
			Messenger<long, long, int, int>.AddListener(EMessengerType.UnitHpChange, OnUnitHpChange);
			Messenger<long, int>.AddListener(EMessengerType.UnitEnergyChange, OnUnitEnergyChange);
			Messenger<long, int>.AddListener(EMessengerType.UnitAncientEnergyChange, OnUnitAncientEnergyChange);
			Messenger<long, int>.AddListener(EMessengerType.UnitShiftEnergyChange, OnUnitShiftEnergyChange);
			Messenger<long, int>.AddListener(EMessengerType.UnitGodEnergyChange, OnUnitGodEnergyChange);
			Messenger<long, int>.AddListener(EMessengerType.UnitShapeshiftEnergyChange, OnUnitShapeshiftEnergyChange);
			Messenger<long, int>.AddListener(EMessengerType.UnitHorseDuntEnergyChange, OnUnitHorseDuntEnergyChange);
			Messenger<long, int>.AddListener(EMessengerType.UnitHealthRecover, OnUnitHealthRecover);
			Messenger<long>.AddListener(EMessengerType.OnEnterGodhood, OnEnterGodhood);
			Messenger<long>.AddListener(EMessengerType.OnLeaveGodhood, OnLeaveGodhood);
			Messenger<int, int>.AddListener(EMessengerType.AddDropItem, OnAddDropItem);
			Messenger<bool>.AddListener(EMessengerType.HealthEffect, SethealthEffect);
			Messenger<bool>.AddListener(EMessengerType.CanShowWidgetInteract, OnCanShowWidgetInteraction);
			Messenger<bool, int>.AddListener(EMessengerType.ShowWidgetInteract, OnShowWidgetInteraction);
			Messenger<bool, int, bool>.AddListener(EMessengerType.OnRepZoneTrigger, OnRepZoneTrigger);
			Messenger<int, int>.AddListener(EMessengerType.OnRepZoneWaveTrigger, OnRepZoneWaveTrigger);
			Messenger<double>.AddListener(EMessengerType.GetExp, OnGetExp);
			Messenger.AddListener(EMessengerType.OnLeaveScene, OnLeaveScene);
			Messenger.AddListener(EMessengerType.OnStartProcessVictory, OnStartProcessVictory);
			Messenger.AddListener(EMessengerType.OnStopProcessVictory, OnStopProcessVictory);

			// Buffs
			Messenger<long, UnitBuff>.AddListener(EMessengerType.OnBuffCreate, OnUnitBuffChange);
			// Create, remove and merge share one handler, because the buff list is always rebuilt
			// from scratch.
			Messenger<long, UnitBuff>.AddListener(EMessengerType.OnBuffRemove, OnUnitBuffChange);
			Messenger<long, UnitBuff>.AddListener(EMessengerType.OnBuffMerge, OnUnitBuffChange);
			Messenger<long, UnitBuff[]>.AddListener(EMessengerType.OnRemoveBuffs, OnRemoveBuffs);

			// 武器切换
			Messenger<long, int, int>.AddListener(EMessengerType.OnWeaponUseNumChange, OnWeaponUseNumChange);

			// Ride
			Messenger<long, bool>.AddListener(EMessengerType.OnRideStateChange, OnRideStateChange);
			Messenger<long, int, int, int>.AddListener(EMessengerType.OnRideHpChange, OnRideHpChange);

			// Skill
			Messenger<long, UnitSkill>.AddListener(EMessengerType.OnChangeWeaponSkill, OnChangeWeaponSkill);

			// 变身相关
			Messenger<long, bool>.AddListener(EMessengerType.OnShapeshift, OnShapeshift);
			Messenger<long, UnitSkill>.AddListener(EMessengerType.OnChangeHorseNormalSkill, OnChangeHorseNormalSkill);
			Messenger<long, UnitSkill>.AddListener(EMessengerType.OnChangeHorseSpecialSkill, OnChangeHorseSpecialSkill);

			// Catch-up for a player object created before these listeners existed: its creation is
			// replayed from the stage so the HUD still gets filled.
			if (!m_hasCreatePlayer && StageObject.Instance != null) {
				var playerBattleID = PlayerModel.Instance.BattleID;
				var worldObj = StageObject.Instance.GetWorldObject(playerBattleID);
				if (worldObj != null) {
					// Goes through the same type and id checks as a broadcast OnCreateObject
					// event.
					OnCreateObject(worldObj.ObjectType, playerBattleID, worldObj);
				}
			}
		}

		public override void DeInit() {
			// Listener removals below mirror Init one for one; adding an event in one place means
			// adding it in the other.
			base.DeInit();

			Messenger<BattleObjectType, long, WorldObject>.RemoveListener(EMessengerType.OnCreateObject, OnCreateObject);
			Messenger<long, int>.RemoveListener(EMessengerType.PlayerChangeWeapon, OnPlayerChangeWeapon);
			Messenger<long, UnitSkill>.RemoveListener(EMessengerType.UnitUseSkill, OnUnitUseSkill);
			Messenger<long, long, int, int>.RemoveListener(EMessengerType.UnitHpChange, OnUnitHpChange);
			Messenger<long, int>.RemoveListener(EMessengerType.UnitEnergyChange, OnUnitEnergyChange);
			Messenger<long, int>.RemoveListener(EMessengerType.UnitAncientEnergyChange, OnUnitAncientEnergyChange);
			Messenger<long, int>.RemoveListener(EMessengerType.UnitShiftEnergyChange, OnUnitShiftEnergyChange);
			Messenger<long, int>.RemoveListener(EMessengerType.UnitGodEnergyChange, OnUnitGodEnergyChange);
			Messenger<long, int>.RemoveListener(EMessengerType.UnitShapeshiftEnergyChange, OnUnitShapeshiftEnergyChange);
			Messenger<long, int>.RemoveListener(EMessengerType.UnitHorseDuntEnergyChange, OnUnitHorseDuntEnergyChange);
			Messenger<long, int>.RemoveListener(EMessengerType.UnitHealthRecover, OnUnitHealthRecover);
			Messenger<long>.RemoveListener(EMessengerType.OnEnterGodhood, OnEnterGodhood);
			Messenger<long>.RemoveListener(EMessengerType.OnLeaveGodhood, OnLeaveGodhood);
			Messenger<int, int>.RemoveListener(EMessengerType.AddDropItem, OnAddDropItem);
			Messenger<bool>.RemoveListener(EMessengerType.HealthEffect, SethealthEffect);
			Messenger<bool>.RemoveListener(EMessengerType.CanShowWidgetInteract, OnCanShowWidgetInteraction);
			Messenger<bool, int>.RemoveListener(EMessengerType.ShowWidgetInteract, OnShowWidgetInteraction);
			Messenger<bool, int, bool>.RemoveListener(EMessengerType.OnRepZoneTrigger, OnRepZoneTrigger);
			Messenger<int, int>.RemoveListener(EMessengerType.OnRepZoneWaveTrigger, OnRepZoneWaveTrigger);
			Messenger<double>.RemoveListener(EMessengerType.GetExp, OnGetExp);
			Messenger.RemoveListener(EMessengerType.OnLeaveScene, OnLeaveScene);
			Messenger.RemoveListener(EMessengerType.OnStartProcessVictory, OnStartProcessVictory);
			Messenger.RemoveListener(EMessengerType.OnStopProcessVictory, OnStopProcessVictory);

			// Buffs
			Messenger<long, UnitBuff>.RemoveListener(EMessengerType.OnBuffCreate, OnUnitBuffChange);
			Messenger<long, UnitBuff>.RemoveListener(EMessengerType.OnBuffRemove, OnUnitBuffChange);
			Messenger<long, UnitBuff>.RemoveListener(EMessengerType.OnBuffMerge, OnUnitBuffChange);
			Messenger<long, UnitBuff[]>.RemoveListener(EMessengerType.OnRemoveBuffs, OnRemoveBuffs);

			// 武器切换
			Messenger<long, int, int>.RemoveListener(EMessengerType.OnWeaponUseNumChange, OnWeaponUseNumChange);

			// Ride
			Messenger<long, bool>.RemoveListener(EMessengerType.OnRideStateChange, OnRideStateChange);
			Messenger<long, int, int, int>.RemoveListener(EMessengerType.OnRideHpChange, OnRideHpChange);

			// Skill
			Messenger<long, UnitSkill>.RemoveListener(EMessengerType.OnChangeWeaponSkill, OnChangeWeaponSkill);

			// 变身相关
			Messenger<long, bool>.RemoveListener(EMessengerType.OnShapeshift, OnShapeshift);
			Messenger<long, UnitSkill>.RemoveListener(EMessengerType.OnChangeHorseNormalSkill, OnChangeHorseNormalSkill);
			Messenger<long, UnitSkill>.RemoveListener(EMessengerType.OnChangeHorseSpecialSkill, OnChangeHorseSpecialSkill);
		}

		private void OnStartProcessVictory() {
			// Exit stays locked while victory is processed; OnExitClick then shows a tip instead
			// of the pause panel.
			m_canExitClick = false;
		}

		private void OnStopProcessVictory() {
			m_canExitClick = true;
		}
		
		public override void OnPanelShow(object data) {
			base.OnPanelShow(data);
			// Reset on every show, so a lock left over from a previous victory does not carry
			// over.
			m_canExitClick = true;

			m_panel.InteractionVisible = false;
			if (StageObject.Instance != null) {
				var isFighting = StageObject.Instance.IsFighting;
				// Drop items are hidden in PVP fights; this runs only when a stage exists.
				m_panel.m_GoDropItems.SetActive(!BattleLogicModule.Instance.IsPVP);
			}

			// 更新玩家经验
			if (!m_initPlayerExp) {
				// Must run before InitDropsAndExp below, which caps restored experience at the
				// m_totalExp set here.
				InitPlayerExp();
			}

			// 清空目标信息
			if (m_panel.m_targetInfo != null) {
				m_panel.m_targetInfo.ResetShow();
			}

			// Clears the drop and coin state on every show; for random dungeon fights it rebuilds
			// it from the rooms already cleared.
			InitDropsAndExp();

			// 关卡UI
			m_panel.m_repModeUI.Init();

			m_panel.m_buffList.Clear();

			if(ChatModel.Instance.Visable)
				Messenger.Broadcast(EMessengerType.OpenChatPanel);
			
			// The second ancient skill button starts hidden; OnUnitUseSkill still checks it when
			// an ancient skill is used.
			m_panel.ancientSkillButton1.gameObject.SetActive(false);
		}

		public override void OnPanelHide() {
			// Closes the drop panel along with the HUD, so it cannot stay open on its own.
			base.OnPanelHide();

			// 关闭掉落界面
			Singleton<PanelManager>.Instance.Close<RepDropPanel>();
		}

		/// <summary>
		/// Called continuously while the stick moves; besides moving the player, it stores the axes
		/// for shift skills.
		/// </summary>
		public void OnMoveJoystickMove(float x, float z) {
			m_curMoveJoystickX = x;
			m_curMoveJoystickZ = z;

			// During the guide, any movement advances both the move step and the move-end step.
			if (Singleton<GuideManager>.Instance.isInGuide) {
				Singleton<GuideManager>.Instance.PlayNext(GuideStage.Move, 0);
				Singleton<GuideManager>.Instance.PlayNext(GuideStage.MoveEnd, 0);
			}
			
			var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
			if (player != null) {
				// Skipped without error if the player entity does not exist yet.
				player.RequestStartMove(x, z);
			}
		}

		/// <summary>
		/// Zeroing the axes makes a shift skill used after release send no direction.
		/// </summary>
		public void OnMoveJoystickMoveEnd() {
			m_curMoveJoystickX = 0.0f;
			m_curMoveJoystickZ = 0.0f;
			
			var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
			if (player != null) {
				player.RequestStopMove();
			}
		}

		/// <summary>
		/// Fills every player widget from the player object; other objects and other players are
		/// ignored.
		/// </summary>
		private void OnCreateObject(BattleObjectType type, long id, WorldObject worldObj) {
			if (type == BattleObjectType.Player && id == PlayerModel.Instance.BattleID) {
				var playerObj = worldObj as PlayerObject;
				if (playerObj == null) return;

				m_hasCreatePlayer = true;
				var prop = playerObj.Prop;
				
				// 更新玩家名字
				m_panel.playerInfo.SetPlayerName(PlayerModel.Instance.humanInfo.name);
				// 更新血量
				m_panel.playerInfo.InitPlayerHp(prop.m_hpCur, prop.GetProp("HpMax"));
				// 更新生命药剂          
 				m_panel.healthBottle.InitMaxCount(playerObj.HealthBottleCount);
 				// 更新武器
 				m_panel.weaponSelector.Init(playerObj.WeaponList);
				// Weapon highlighting is scheduled with delay 0 through ApplicationMgr instead of
				// being called here directly, after the selector got its list.
				UniCore.ApplicationMgr.Get().ScheduleCallback(0, false, (object data) => 
				{
					OnPlayerChangeWeapon(id, playerObj.SelectedWeaponIndex);
				});

				m_panel.godSkillButton.SetSkill(playerObj.GodSkill);
				m_panel.godSkillButton.SetPower(prop.m_godEnergy);
				// 终极技能
				m_panel.godFinalSkillButton.SetSkill(playerObj.GodFinalSkill);
				
				m_panel.shiftSkillButton.SetSkill(playerObj.CurShiftSkill);
				m_panel.shiftSkillButton.InitEnergy(prop.m_shiftEnergy, GlobalParamConfig.perCostShiftEnergy, GlobalParamConfig.maxShiftEnergy);
				
				m_panel.ancientSkillButton.SetSkill(playerObj.CurAncientSkill);
				m_panel.ancientSkillButton.InitEnergy(prop.m_ancientEnergy, GlobalParamConfig.perCostAncientEnergy, GlobalParamConfig.maxAncientEnergy);
				
				m_panel.m_horseButton.Init(playerObj);
				// Syncs the horse button and the ancient button to the current ride state, since
				// the state may already be set.
				OnRideStateChange(id, playerObj.State.HasState(UnitStateKey.Ride));
				
				// 伙伴技能
				m_panel.petSkillButton.SetSkill(playerObj.PetSkill);

				// 变身技能
				m_panel.shapeshiftSkillButton.SetSkill(playerObj.ShapeShiftSkill);
				// Both the cost and the maximum arguments are passed as maxShapeshiftEnergy here.
				m_panel.shapeshiftSkillButton.InitEnergy(prop.m_shapeshiftEnergy, GlobalParamConfig.maxShapeshiftEnergy, GlobalParamConfig.maxShapeshiftEnergy);

				// 坐骑终极技能
				m_panel.horseDuntSkillButton.SetSkill(playerObj.HorseDuntSkill);
				m_panel.horseDuntSkillButton.InitEnergy(prop.m_horseDuntEnergy, GlobalParamConfig.perCostHorseDuntEnergy, GlobalParamConfig.maxHorseDuntEnergy);

				// 坐骑必杀
				m_panel.horseSpecialSkillButton.SetSkill(playerObj.HorseSpecialSkill);

				// Fills the ancient button, slider and label from the same value.
				SetAncientEnergy(playerObj.Prop.m_ancientEnergy);
				RefreshShapeshiftShow(playerObj.State.HasState(UnitStateKey.Shapeshift));
			}
		}

		/// <summary>
		/// The weapon decides the shift, ancient and horse dunt skills, so all three buttons are
		/// re-read after the selection changes.
		/// </summary>
		private void OnPlayerChangeWeapon(long id, int index) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.weaponSelector.SelectWeapon(index);
			var player = StageObject.Instance.GetWorldObject(id) as PlayerObject;
			// 武器关联的技能变化
			m_panel.shiftSkillButton.SetSkill(player.CurShiftSkill);
			m_panel.ancientSkillButton.SetSkill(player.CurAncientSkill);
			m_panel.horseDuntSkillButton.SetSkill(player.HorseDuntSkill);
		}

		/// <summary>
		/// The local player's own HP goes to the player bar; damage the player deals to another
		/// unit goes to the target panel; the zone UI is told about every unit.
		/// </summary>
		private void OnUnitHpChange(long id, long casterId, int hpCur, int hpOld) {
			if (id == PlayerModel.Instance.BattleID) {
				PlayerObject playerObj = StageObject.Instance.GetWorldObject(id) as PlayerObject;
				m_panel.playerInfo.SetPlayerHp(hpCur, playerObj.Prop.GetProp("HpMax"));
			} else if (casterId == PlayerModel.Instance.BattleID) {
				if (m_panel.m_targetInfo != null) {
					m_panel.m_targetInfo.Init(id, hpCur, hpOld);
				}
			}

			// Called for every HP change, whether or not it is the player's.
			m_panel.m_repModeUI.OnUnitHpChange(id, hpCur);
		}

		private void OnUnitEnergyChange(long id, int e) {
			if (id != PlayerModel.Instance.BattleID) return;
		}

		/// <summary>
		/// Handlers from here on accept only events for the local player's battle id.
		/// </summary>
		private void OnUnitAncientEnergyChange(long id, int e) {
			if (id != PlayerModel.Instance.BattleID) return;
			SetAncientEnergy(e);
		}

		private void OnUnitShiftEnergyChange(long id, int e) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.shiftSkillButton.SetEnergy(e, true);
		}

		private void OnUnitGodEnergyChange(long id, int e) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.godSkillButton.SetPower(e);
		}

		private void OnUnitShapeshiftEnergyChange(long id, int e) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.shapeshiftSkillButton.SetEnergy(e, true);
		}

		private void OnUnitHorseDuntEnergyChange(long id, int e) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.horseDuntSkillButton.SetEnergy(e, true);
		}

		/// <summary>
		/// Maps the skill's config type to the button that should show it was used; GodSkill,
		/// GodInterruptSkill and Weapon change no button here.
		/// </summary>
		private void OnUnitUseSkill(long id, UnitSkill skill) {
			if (id != PlayerModel.Instance.BattleID) return;

			switch ((SkillType)skill.CfgSkill.type) {
				case SkillType.Ancient:
					// Two buttons can hold ancient skills, so the one holding this exact skill
					// instance is the one updated.
					if (m_panel.ancientSkillButton.GetSkill() == skill) {
						m_panel.ancientSkillButton.OnSkillUsed();
					} else if (m_panel.ancientSkillButton1.GetSkill() == skill) {
						m_panel.ancientSkillButton1.OnSkillUsed();
					}
					break;
				case SkillType.GodSkill:
					break;
				case SkillType.ShiftSkill:
					m_panel.shiftSkillButton.OnSkillUsed();
					break;
				case SkillType.GodInterruptSkill:
					break;
				case SkillType.GodFinalSkill:
					m_panel.godFinalSkillButton.OnSkillUsed();
					break;
				case SkillType.PetSkill:
					m_panel.petSkillButton.OnSkillUsed();
					break;
				case SkillType.Weapon:
					break;
				case SkillType.Shapeshift:
					m_panel.shapeshiftSkillButton.OnSkillUsed();
					break;
				case SkillType.HorseNormal:
					m_panel.horseNormalSkillButton.OnSkillUsed();
					break;
				case SkillType.HorseDunt:
					m_panel.horseDuntSkillButton.OnSkillUsed();
					break;
				case SkillType.HorseSpecial:
					m_panel.horseSpecialSkillButton.OnSkillUsed();
					break;
				default: break;
			}
		}

		/// <summary>
		/// In the guide, switching weapon advances the SwitchWeapon step before the request is
		/// sent.
		/// </summary>
		public void OnWeaponSwitch(int idx) {
			if(Singleton<GuideManager>.Instance.isInGuide) {
				Singleton<GuideManager>.Instance.PlayNext(GuideStage.SwitchWeapon, 0);
			}
			GameLog.Linchao.Debug("OnWeaponSwitch:{0}", idx);
			PlayerInputProxy.ChangeWeapon(idx);
		}

		/// <summary>
		/// Sends the position and target as given; the guide skill and skill-end steps advance
		/// first.
		/// </summary>
		public void OnSkillClick(int skillSn, Vector3 pos, long targetId) {
			if (Singleton<GuideManager>.Instance.isInGuide) {
				Singleton<GuideManager>.Instance.PlayNext(GuideStage.Skill, 0);
				Singleton<GuideManager>.Instance.PlayNext(GuideStage.SkillEnd, 0);
			}
			GameLog.Linchao.Debug("OnSkill:{0}", skillSn);
			PlayerInputProxy.UseSkill(skillSn, pos, targetId);
		}

		/// <summary>
		/// pos and targetId are not sent; the direction comes from the last joystick axes, or zero
		/// if the stick is released.
		/// </summary>
		public void OnShiftSkillClick(int skillSn, Vector3 pos, long targetId) {
			GameLog.Linchao.Debug("OnShiftSkill:{0}", skillSn);
			PlayerInputProxy.UseShiftSkill(skillSn, m_curMoveJoystickX, m_curMoveJoystickZ);
		}

		public void OnHealthBottleClick() {
			PlayerInputProxy.HealthRecover();
		}

		/// <summary>
		/// Passes the recovered count to the bottle widget for the player only.
		/// </summary>
		private void OnUnitHealthRecover(long id, int count) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.healthBottle.OnHealthRecovered(count);
		}

		// 退出
		public void OnExitClick() {
			// False while victory is being processed; otherwise the pause panel opens.
			if (m_canExitClick) {
				Singleton<PanelManager>.Instance.Open<GamePausePanel>();
			} else {
				PopupManager.ShowTips((int)EMessageTipID.Battle_LockedCannotFinish);
			}
		}

		/// <summary>
		/// During godhood the god button is given the interrupt skill, if the player has one, and
		/// the duration bar starts full.
		/// </summary>
		private void OnEnterGodhood(long id) {
			if (id != PlayerModel.Instance.BattleID) return;
			var player = StageObject.Instance.GetWorldObject(id) as PlayerObject;

			var interruptSkill = player.GodInterruptSkill;
			if (interruptSkill != null) {
				m_panel.godSkillButton.SetSkill(interruptSkill);
			}

			if (m_panel.m_godhoodDurationSlider != null) {
				m_panel.m_godhoodDurationSlider.gameObject.SetActive(true);
				m_panel.m_godhoodDurationSlider.value = 1.0f;
			}

			// Makes Update call UpdateGodhood until OnLeaveGodhood clears it.
			m_isGodhoodState = true;
		}

		/// <summary>
		/// Gives the god button back its normal skill and hides the duration bar.
		/// </summary>
		private void OnLeaveGodhood(long id) {
			if (id != PlayerModel.Instance.BattleID) return;
			var player = StageObject.Instance.GetWorldObject(id) as PlayerObject;

			var skill = player.GodSkill;
			if (skill != null) {
				m_panel.godSkillButton.SetSkill(skill);
			}

			if (m_panel.m_godhoodDurationSlider != null) {
				m_panel.m_godhoodDurationSlider.gameObject.SetActive(false);
			}

			m_isGodhoodState = false;
		}

		public void OnBagClick() {
			// The bag panel opens only if something was collected; otherwise a tip is shown.
			if (m_dropBagList.Count > 0) {
				Singleton<PanelManager>.Instance.Open<RepDropPanel>(m_dropBagList);
			} else {
				PopupManager.ShowTips((int)EMessageTipID.Residual_NoResource);
			}
		}
		
		/// <summary>
		/// Sn values without an item config are dropped silently.
		/// </summary>
		private void OnAddDropItem(int itemSn, int num) {
			var itemConf = ConfItem.Get(itemSn);
			if (itemConf == null) return;

			var pair = new KeyValuePair<ConfItem, int>(itemConf, num);
			// Gold skips the animated queue: it goes straight into the bag and the coin counter
			// tweens to the new total over 0.5 seconds.
			if (itemSn == GOLD_ITEM_SN) {
				m_totalCoinNum += num;
				m_dropBagList.Add(pair);
				if (m_addCoinTweener != null) {
					// Killing by id stops the old tween where it is, so the next one starts from
					// the value shown; at 120 on a tween from 100 to 150, +30 gives a tween from
					// 120 to 180.
					DOTween.Kill(m_addCoinTweener.id);
				}
				m_addCoinTweener = DOTween.To(() => {
					return m_coinNum;
				}, SetCoinNum, m_totalCoinNum, 0.5f);
				// The id set here is the one the kill above uses; when the count-up ends, the coin
				// pulse restarts.
				m_addCoinTweener.SetId("AddCoin").OnComplete(() => { m_panel.m_coinTween.DORestart(); });
			} else {
				m_dropList.Add(pair);

				UpdatePanelDropList();

				// The animation starts only when the queue was empty before this item; later items
				// wait for OnAddDropAnimFinish.
				if (m_dropList.Count == 1) {
					m_panel.RestartDropTween();
				} 
			}
		}

		/// <summary>
		/// Moves the front of the queue into the bag, then restarts the animation for the next
		/// item, if there is one.
		/// </summary>
		public void OnAddDropAnimFinish() {
			if (m_dropList.Count > 0) {
				var pair = m_dropList[0];
				m_dropBagList.Add(pair);
				// Adds one per entry, whatever the entry's quantity.
				m_dropBagNum += 1;
				m_dropList.RemoveAt(0);

				UpdatePanelDropList();

				m_panel.DropNum = m_dropBagNum;

				if (m_dropList.Count > 0) {
					m_panel.RestartDropTween();
				}
			}
		}

		/// <summary>
		/// Shows at most DROP_SHOW_COUNT items from the front of the queue; with 8 queued, items 0
		/// to 5 are shown.
		/// </summary>
		private void UpdatePanelDropList() {
			if (m_panel.m_dropItemList != null) {
				var dataList = new List<ConfItem>();
				for (int i = 0; i < DROP_SHOW_COUNT && i < m_dropList.Count; i++) {
					dataList.Add(m_dropList[i].Key);
				}
				m_panel.m_dropItemList.UpdateData(dataList);
			}
		}

		public void OnInteractionClick() {
			// Acts on the widget that OnShowWidgetInteraction last recorded; nothing happens if
			// its entity is gone.
			var worldEntity = BattlePresentModule.Instance.GetEntity<WidgetEntity>(m_interactiveWidgetId);
			if (worldEntity == null) return;
			var widget = worldEntity.Widget;

			if (widget.widgetType == WidgetType.Barrier) { // 障碍物
				// Barriers can be opened only while the battle has not ended.
				if (!RepModel.Instance.IsBattleEnd) {
					PlayerInputProxy.OpenWidget(m_interactiveWidgetId);
				}
			} else if(widget.widgetType == WidgetType.Portal) { // 传送门
				// Portals lead to another room only in random dungeon fights; elsewhere the click
				// does nothing.
				if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep) {
					var portal = widget as PortalWidget;
					ChangeRandomRepRoom(portal.PositionType);
				}
			}
		}

		private void OnCanShowWidgetInteraction(bool canShow) {
			m_canShowInteractive = canShow;
			// Visibility needs both flags, so hiding here keeps the recorded widget for when
			// showing is allowed again.
			m_panel.InteractionVisible = m_canShowInteractive && m_showInteractive;
		}

		private void OnShowWidgetInteraction(bool visible, int widgetId) {
			// A repeat for the current widget id is ignored, whether it asks to show or to hide.
			if (m_interactiveWidgetId == widgetId) return;
			// Outside random dungeons, changes after the battle ends are ignored; random dungeons
			// still allow them, for portals.
			if (BattleLogicModule.Instance.FightType != msg.EFight.FightRandomRep) {
				if (RepModel.Instance.IsBattleEnd) return;
			}

			m_interactiveWidgetId = widgetId;
			m_showInteractive = visible;
			m_panel.InteractionVisible = m_canShowInteractive && m_showInteractive;
		}

		private void OnRepZoneTrigger(bool start, int zoneSn, bool isLastZone) {
			// Clears the interaction on each zone trigger; this is dropped if no widget is
			// recorded, by the same-id check.
			OnShowWidgetInteraction(false, 0);
		}

		/// <summary>
		/// Reads experience and level from the model and fills both sliders with the same progress.
		/// </summary>
		private void InitPlayerExp() {
			var player = PlayerModel.Instance.humanInfo;
			m_curExp = player.money.Exp;
			var levelUpConf = ConfLevelUp.Get(player.level);
			if (levelUpConf != null) {
				m_totalExp = levelUpConf.expUpgrade;
			} else {
				// With no level config the total is at least 1, so the division below never
				// divides by zero: 0 gives 0 and 250 gives 250/250 = 1.
				m_totalExp = Math.Max(m_curExp, 1.0f);
			}
			var progress = (float)(m_curExp / m_totalExp);
			m_panel.m_initExpSlider.value = progress;
			SetPlayerExp(progress);

			var fightType = BattleLogicModule.Instance.FightType;
			// The "+N" gain label is shown only in main instance and random dungeon fights.
			m_panel.m_addExpGo.SetActive(fightType == msg.EFight.FightMainInst || fightType == msg.EFight.FightRandomRep);
			m_panel.m_addExpLb.text = "+0";

			m_initPlayerExp = true;
		}

		/// <summary>
		/// Adds to the uncapped gain label, then caps the current experience; 80 of 100 plus 50
		/// gives 100, a target of 1.0 and "+50".
		/// </summary>
		private void OnGetExp(double exp) {
			m_addExp += exp;
			m_panel.m_addExpLb.text = "+" + (int)m_addExp;
			m_panel.m_addExpLbAnim.DORestart();
			m_curExp = System.Math.Min(m_curExp + exp, m_totalExp);
			m_targetExpProgress = (float)(m_curExp / m_totalExp);
			// UpdateExpAnim moves the bar toward the target over the following frames.
			m_expAnim = true;
		}

		private void OnLeaveScene() {
			// Makes the next OnPanelShow read experience from the model again.
			m_initPlayerExp = false;
		}

		public override void Update() {
			base.Update();
			// Runs every frame; each of these returns at once unless its flag is set.
			UpdateExpAnim();
			UpdateGodhood();
			UpdateShapeshift();
		}

		/// <summary>
		/// Uses unscaled time, so the bar still fills while game time is slowed or paused.
		/// </summary>
		private void UpdateExpAnim() {
			if (!m_expAnim) return;
			var curProgress = m_panel.m_curExpSlider.value;
			// Min lands exactly on the target, which makes the equality check below stop the
			// animation; if the target is below the slider, it jumps down in one frame.
			curProgress = Math.Min(curProgress + m_expAnimSpeed * Time.unscaledDeltaTime, m_targetExpProgress);
			SetPlayerExp(curProgress);
			if (curProgress == m_targetExpProgress) {
				m_expAnim = false;
			}
		}

		/// <summary>
		/// The percentage label and the current slider always change together.
		/// </summary>
		private void SetPlayerExp(float progress) {
			m_panel.m_curExpLb.text = (progress * 100.0f).ToCeilString(2) + "%";
			m_panel.m_curExpSlider.value = progress;
		}
		
		public void SethealthEffect(bool ison) 
		{
			// Skipped if the panel has no effect object assigned.
			if(m_panel.m_lowhetlthEffect) {
				m_panel.m_lowhetlthEffect.SetActive(ison);
			}
		}

		/// <summary>
		/// The bar shows remaining godhood as a fraction of godSkillDuration, such as 3000 of 6000
		/// giving 0.5; zero or below shows empty.
		/// </summary>
		private void UpdateGodhood() {
			if (!m_isGodhoodState) return;
			var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
			if (player != null) {
				var curDuration = player.GodhoodDuration;
				var progress = curDuration <= 0 ? 0.0f : curDuration / (float)GlobalParamConfig.godSkillDuration;
				if (m_panel.m_godhoodDurationSlider != null) {
					m_panel.m_godhoodDurationSlider.value = progress;
				}
			}
		}

		/// <summary>
		/// Finds the room next to the current one on the dungeon grid in the portal's direction and
		/// asks the server to move there.
		/// </summary>
		private void ChangeRandomRepRoom(RandomRepPortal.PositionType positionType) {
			//			                     Y
			//                              ^
			//                              | 
			//                              | 
			//       LeftDown               |                       RightUp
			//                              |
			//                              |
			// <------------------------------------------------------------------------>X
			//                              |
			//                              |
			//                              |
			//        RightDown             |                       LeftUp
			//                              V
			var randomRepInfo = RepModule.Instance.randomRepInfo;
			// Current room, taken from the index RepModule holds.
			var curRoomInfo = randomRepInfo.rooms[RepModule.Instance.randomRepIdx];
			// Stays -1 when no room lies in that direction.
			int dstIdx = -1;
			for (int i = 0; i < randomRepInfo.rooms.Count; i++) {
				var room = randomRepInfo.rooms[i];
				// LeftUp is posY minus one and RightDown posY plus one, with posX unchanged;
				// LeftDown and RightUp change posX by one with posY unchanged, so from (2,3)
				// RightUp looks for (3,3).
				if (positionType == RandomRepPortal.PositionType.LeftUp) { // 左上
					if (room.posX == curRoomInfo.posX && room.posY == curRoomInfo.posY - 1) {
						dstIdx = i;
						break;
					}
				} else if (positionType == RandomRepPortal.PositionType.RightDown) { // 右下
					if (room.posX == curRoomInfo.posX && room.posY == curRoomInfo.posY + 1) {
						dstIdx = i;
						break;
					}
				} else if (positionType == RandomRepPortal.PositionType.LeftDown) { // 左下
					if (room.posY == curRoomInfo.posY && room.posX == curRoomInfo.posX - 1) {
						dstIdx = i;
						break;
					}
				} else if (positionType == RandomRepPortal.PositionType.RightUp) { // 右上
					if (room.posY == curRoomInfo.posY && room.posX == curRoomInfo.posX + 1) {
						dstIdx = i;
						break;
					}
				}
			}

			// With no neighbour, the error is logged and nothing is sent.
			if (dstIdx == -1) {
				GameLog.Caizhuen.Error("没有[{0}]方向的房间", positionType);
				return;
			}

			var packet = new msg.CSRandomRepChangeRoom();
			packet.roomIdx = dstIdx;
			// The request is marked single whenever the player has no team.
			packet.isSingle = !TeamModel.Instance.hasTeam;
			ConnectAPI.QueuePacket(packet);
			// Shows a waiting indicator after queueing the request.
			PopupManager.ShowWait(true);
		}

		/// <summary>
		/// Restores drop, coin and experience display state for a random dungeon from the rooms
		/// already cleared; for other fight types it only empties the lists.
		/// </summary>
		private void InitDropsAndExp() {
			m_dropBagNum = 0;
			m_coinNum = 0;
			m_dropList.Clear();
			m_dropBagList.Clear();

			// Past this point only random dungeons; elsewhere m_addExp is left unchanged.
			if (BattleLogicModule.Instance.FightType != msg.EFight.FightRandomRep) return;
			m_addExp = 0;
			// Restarts from the model's experience and adds each cleared room's experience again,
			// using the m_totalExp set by InitPlayerExp.
			m_curExp = PlayerModel.Instance.humanInfo.money.Exp;
			var randomRepInfo = RepModule.Instance.randomRepInfo;

			var repInfo = RepModule.Instance.randomRepInfo;
			for (int i = 0; i < repInfo.rooms.Count; i++) {
				// Only cleared rooms with a drop record at that index count.
				if (RepModule.Instance.isRandomRepOver(i)) {
					if (i < randomRepInfo.drops.Count) {
						var drop = randomRepInfo.drops[i];
						AddDropsToBagList(drop.monsterProduces);
						AddDropsToBagList(drop.eliteProduces);
						AddDropsToBagList(drop.bossProduces);
						AddDropToBagList(drop.monsterMoney);
						AddDropToBagList(drop.eliteMoney);
						AddDropToBagList(drop.bossMoney);

						// Rooms without a totalExp record add 0.
						var exp = 0;
						if (drop.totalExp != null) {
							exp = drop.totalExp.num;
						}
						m_curExp = System.Math.Min(m_curExp + exp, m_totalExp);
						m_addExp += exp;
					}
				}
			}

			m_panel.DropNum = m_dropBagNum;
			m_panel.m_coinNumLb.text = m_coinNum.ToString();
			// Syncs the tween target, so the next gold drop counts up from the restored total.
			m_totalCoinNum = m_coinNum;

			m_targetExpProgress = (float)(m_curExp / m_totalExp);
			// Sets the bar straight to the target, with no animation.
			SetPlayerExp(m_targetExpProgress);
			m_panel.m_addExpLb.text = "+" + (int)m_addExp;
		}

		private void AddDropsToBagList(List<msg.DProduce> list) {
			foreach (var p in list) {
				AddDropToBagList(p);
			}
		}

		/// <summary>
		/// Null entries and sn values without config are skipped; gold adds its quantity to the
		/// coin count, any other item to the bag count.
		/// </summary>
		private void AddDropToBagList(msg.DProduce p) {
			if (p == null) return;
			var config = ConfItem.Get(p.sn);
			if (config != null) {
				m_dropBagList.Add(new KeyValuePair<ConfItem, int>(config, p.num));

				if (p.sn == GOLD_ITEM_SN) {
					m_coinNum += p.num;
				} else {
					m_dropBagNum += p.num;
				}
			}
		}

		private void OnRepZoneWaveTrigger(int waveIndex, int waveTotal) {
			m_panel.m_repModeUI.SetWaveInfo(waveIndex, waveTotal);
		}

		// Buff
		private void OnUnitBuffChange(long id, UnitBuff buff) {
			if (id != PlayerModel.Instance.BattleID) return;

			var entity = StageObject.Instance.GetWorldObject(id) as UnitObject;
			if (entity == null) return;

			var viewBuffList = new List<UnitBuff>();
			foreach (var buffEle in entity.Buffs.Values) {
				// Buffs without an icon are not shown.
				if (string.IsNullOrEmpty(buffEle.CfgBuff.icon)) continue;
				viewBuffList.Add(buffEle);
				// At most five buffs are shown, in the order Buffs.Values returns them.
				if (viewBuffList.Count >= 5) {
					break;
				}
			}

			m_panel.m_buffList.UpdateData(viewBuffList);
		}

		private void OnRemoveBuffs(long id, UnitBuff[] buffs) {
			OnUnitBuffChange(id, null);
		}

		// 武器数量变化
		private void OnWeaponUseNumChange(long id, int selectIndex, int num) {
			if (id != PlayerModel.Instance.BattleID) return;
			// Passes the weapon's remaining use count to the selector slot.
			m_panel.weaponSelector.SetUseNumLimit(selectIndex, num);
		}

		// 坐骑
		private void OnRideStateChange(long id, bool isRiding) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.m_horseButton.ChangeRideState(isRiding);
			// The ancient skill button is shown only while riding.
			m_panel.ancientSkillButton.gameObject.SetActive(isRiding);
		}

		private void OnRideHpChange(long id, int hpCur, int hpMax, int hpChange) {
			if (id != PlayerModel.Instance.BattleID) return;
			// Ride HP is shown on the godhood duration slider as current over max.
			m_panel.m_godhoodDurationSlider.value = hpCur / (float)hpMax;
		}

		// 技能
		private void SetAncientEnergy(int value) {
			// With a max of 100, a value of 30 gives a slider at 0.3 and the label "30/100".
			m_panel.ancientSkillButton.SetEnergy(value, true);
			m_panel.m_ancientEnergySlider.value = value / (float)GlobalParamConfig.maxAncientEnergy;
			if (m_panel.m_ancientEnergyLb != null) {
				m_panel.m_ancientEnergyLb.text = string.Format("{0}/{1}", value, GlobalParamConfig.maxAncientEnergy);
			}
		}

		// 武器技能切换
		private void OnChangeWeaponSkill(long id, UnitSkill skill) {
			// Only filters the id.
			if (id != PlayerModel.Instance.BattleID) return;
		}

		// 变身
		private void RefreshShapeshiftShow(bool isShapeshifting) {
			// Needs the player object to exist; before that, nothing changes.
			var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
			if (player == null) return;

			m_panel.shapeshiftDurationSlider.gameObject.SetActive(isShapeshifting);
			// The weapon selector is hidden while shapeshifted and the duration bar shown instead.
			m_panel.weaponSelector.gameObject.SetActive(!isShapeshifting);
		}

		private void OnShapeshift(long id, bool start) {
			if (id != PlayerModel.Instance.BattleID) return;

			m_isShapeshifting = start;
			RefreshShapeshiftShow(start);

			if (start) {
				// The bar starts full; UpdateShapeshift then lowers it each frame.
				m_panel.shapeshiftDurationSlider.value = 1.0f;
			}
		}

		private void UpdateShapeshift() {
			if (!m_isShapeshifting) return;
			var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
			if (player != null) {
				// Remaining time over shapeshiftDuration, never below 0.
				var progress = Mathf.Max(player.ShapeshiftDuration / (float)GlobalParamConfig.shapeshiftDuration, 0.0f);
				m_panel.shapeshiftDurationSlider.value = progress;
			}
		}

		// 坐骑技能变更
		private void OnChangeHorseNormalSkill(long id, UnitSkill skill) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.horseNormalSkillButton.SetSkill(skill);
		}

		private void OnChangeHorseSpecialSkill(long id, UnitSkill skill) {
			if (id != PlayerModel.Instance.BattleID) return;
			m_panel.horseSpecialSkillButton.SetSkill(skill);
		}
		#endregion
		/// <summary>
		/// Setter for the coin tween; it also writes the label, so each tween step shows.
		/// </summary>
		private void SetCoinNum(int v) {
			m_coinNum = v;
			m_panel.m_coinNumLb.text = m_coinNum.ToString();
		}
	}
}
