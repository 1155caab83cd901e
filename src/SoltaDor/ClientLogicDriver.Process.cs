/*
 * Applies one synchronized battle frame to the stage. ProcessBattleFrame walks each player's entry
 * in order, resolves the player by battle ID, and passes each of that player's actions in order to
 * ProcessPlayerAction. That method switches on the action type to a per-type handler; a type with
 * no matching case is ignored. Handlers read positional integers from action.param and return
 * without effect when too few are present. Several handlers branch on whether the player is the
 * local one, comparing its ID with PlayerModel's BattleID.
 */
using UnityEngine;

namespace SoltaDor
{
    public class BattleFrameProcessor
    {
        public static void ProcessBattleFrame(BattleFrame frame)
        {
            var stage = StageObject.Instance;

            for (int i = 0; i < frame.playerDatas.Count; ++i)
            {
                msg.DFrame data = frame.playerDatas[i];
                PlayerObject player = stage.GetWorldObject(data.battleID) as PlayerObject;
                // An unresolved battleID skips only this player's actions; later players are
                // still processed.
                if (player == null)
                {
                    continue;
                }

                for (int j = 0; j < data.actions.Count; ++j)
                {
                    ProcessPlayerAction(player, data.actions[j]);
                }
            }
        }

        static void ProcessPlayerAction(PlayerObject player, msg.DAction action)
        {
            int type = action.type;
            // The switch has no default, so an unknown action type does nothing.
            switch ((PlayerActionType)type)
            {
                case PlayerActionType.MoveStart:
                    ProcessPlayerMoveStart(player, action);
                    break;
                case PlayerActionType.MoveEnd:
                    ProcessPlayerMoveEnd(player);
                    break;
                case PlayerActionType.Skill:
                    ProcessPlayerUseSkill(player, action);
                    break;
                case PlayerActionType.ChangeWeapon:
                    ProcessPlayerChangeWeapon(player, action);
                    break;
                case PlayerActionType.HealthRecover:
                    ProcessPlayerRecoverHealth(player, action);
                    break;
                case PlayerActionType.OpenWidget:
                    ProcessPlayerOpenWidget(player, action);
                    break;
                case PlayerActionType.Relive:
                    ProcessPlayerRelive(player);
                    break;
                case PlayerActionType.LeaveTeam:
                    ProcessPlayerLeaveTeam(player);
                    break;
                case PlayerActionType.Leave:
                    ProcessPlayerLeave(player);
                    break;
                case PlayerActionType.Mount:
                    ProcessPlayerMount(player);
                    break;
                case PlayerActionType.Dismount:
                    ProcessPlayerDismount(player);
                    break;
            }
        }

        static void ProcessPlayerLeaveTeam(PlayerObject player)
        {
            // For the local player, leaving the team goes through RepModule; any other player is
            // barred from reviving and removed from the stage.
            if (player.ID == PlayerModel.Instance.BattleID)
            {
                RepModule.Instance.RandomRepLeaveTeam();
            }
            else
            {
                player.CanRevive = false;
                player.LeaveStage();
            }
        }

        static void ProcessPlayerLeave(PlayerObject player)
        {
            // Only the local player's own Leave action ends the battle on this client.
            if (player.ID == PlayerModel.Instance.BattleID)
            {
                Messenger.Broadcast(EventName.BattleFinished);
            }
        }

        static void ProcessPlayerRelive(PlayerObject player)
        {
            player.Revive(true);
        }

        static void ProcessPlayerMoveStart(PlayerObject player, msg.DAction action)
        {
            // Expects param[0] and param[1] as the x and z of the move direction; y is always 0.
            if (action.param.Count < 2)
            {
                return;
            }

            MnVector3 curPos = player.transform.Position;
            MnVector3 dir = new MnVector3(action.param[0], 0, action.param[1]);
            // Confusion mirrors the direction, so an input of (1, 0, 0) moves the player along
            // (-1, 0, 0).
            if (player.State.HasState(UnitStateKey.Confusion))
            {
                dir = dir * -1;
            }
            player.MoveDir(dir, true);
        }

        static void ProcessPlayerMoveEnd(PlayerObject player)
        {
            player.StopMove();
        }

        static void ProcessPlayerUseSkill(PlayerObject player, msg.DAction action)
        {
            ProcessPlayerUseSkillImp(player, action);
        }

        static void ProcessPlayerChangeWeapon(PlayerObject player, msg.DAction action)
        {
            // Expects param[0] as the weapon to switch to.
            if (action.param.Count < 1)
            {
                return;
            }
            player.ChangeWeapon(action.param[0]);
        }

        static void ProcessPlayerRecoverHealth(PlayerObject player, msg.DAction action)
        {
            player.HealthRecover();
        }

        public static void ProcessPlayerUseSkillImp(PlayerObject player, msg.DAction action)
        {
            // Expects four params: skill id, direction x, direction z, and the world ID of the hit
            // target, where 0 or less means no target. An unknown skill id drops the action.
            if (action.param.Count < 4)
            {
                return;
            }

            UnitSkill skill = player.GetSkill(action.param[0]);
            if (skill == null)
            {
                return;
            }

            // Defaults used when the action carries no direction: the player's own position and
            // facing.
            MnVector3 targetPos = player.transform.Position;
            MnVector3 targetForward = player.transform.Forward;
            
            UnitObject targetHit = null;
            if (action.param[3] > 0)
            {
                targetHit = StageObject.Instance.GetWorldObject(action.param[3]) as UnitObject;
            }
            switch (skill.GetSkillData().OperateType)
            {
                case SkillOperateType.NearestTarget:
                case SkillOperateType.DragDir:
                    // A direction of (0, 0) means none was sent, so the player's current forward
                    // is kept.
                    if (action.param[1] != 0 || action.param[2] != 0)
                    {
                        targetForward = new MnVector3(action.param[1], 0, action.param[2]);
                    }
                    break;
                // The aim point is the player's position plus the direction. A sent direction is
                // not normalized, so it acts as an offset: from (1, 0, 1) with params 3 and 4, the
                // target is (4, 0, 5). Without a direction, the unit forward places the point one
                // unit ahead.
                case SkillOperateType.DragPos:
                    if (action.param[1] != 0 || action.param[2] != 0)
                    {
                        targetForward = new MnVector3(action.param[1], 0, action.param[2]);
                    }
                    else
                    {
                        targetForward.Normalize();
                    }
                    targetPos = player.transform.Position + targetForward;
                    targetPos.Round(2);
                    break;
                case SkillOperateType.MoveDir:
                    if (action.param[1] != 0 || action.param[2] != 0)
                    {
                        targetForward = new MnVector3(action.param[1], 0, action.param[2]);
                    }
                    break;
            }

            player.UseSkill(action.param[0], targetPos, targetForward, targetHit);
        }

        static void ProcessPlayerOpenWidget(PlayerObject player, msg.DAction action)
        {
            if (action.param.Count < 1)
            {
                return;
            }

            // Expects param[0] as the widget's world ID; any other object type or a missing object
            // drops the action.
            WidgetObject widget = StageObject.Instance.GetWorldObject(action.param[0]) as WidgetObject;
            if (widget == null)
            {
                return;
            }

            // A locked widget stays closed, yet the player is still repositioned and the interact
            // event still fires.
            if (!widget.IsLock)
            {
                widget.SetOpen(true, true);
            }

            MnVector3 widgetPos = widget.transform.Position;
            MnVector3 widgetForward = widget.transform.Forward;
            MnVector3 dir = player.transform.Position - widgetPos;
            // The dot product tells which side of the widget the player stands on. With widget
            // forward (0, 0, 1) and the player behind it, the dot is negative, so dir becomes (0,
            // 0, -1). The player is placed InteractiveDist behind the widget and turned to face
            // (0, 0, 1), toward it.
            dir = MnVector3.Dot(dir, widgetForward) >= 0 ? widgetForward : widgetForward * -1;
            player.Transfer(widgetPos + dir.normalized * widget.InteractiveDist);
            player.transform.SetForward(dir * -1, false);

            Messenger<long>.Broadcast(EventName.OnPlayerInteract, player.ID);
        }

        static void ProcessPlayerMount(PlayerObject player)
        {
            player.Mount();
        }

        static void ProcessPlayerDismount(PlayerObject player)
        {
            player.Dismount();
        }
    }

}
