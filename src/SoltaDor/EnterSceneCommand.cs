/*
 * Runs after a scene is entered. It frees resources left from the previous scene, starts music,
 * then sets up panels and modules according to which SceneModule flag is set. The rep map, main
 * town and public scene flags are tested in that order, and only the first true one is acted on.
 * If none is true, only cleanup and the map background music happen.
 */
using System;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 进场景
    /// </summary>
    public class EnterSceneCommand
    {
        public static void Execute()
        {
            GameLog.Sytabex.Debug("Enter Scene." + SceneModule.Instance.IsInRepMap + "," + SceneModule.Instance.IsInMainTownMap + "," + SceneModule.Instance.IsInPublicScene);

            // Cleanup runs first, so unused assets from the old scene are released before the new
            // scene's panels open.
            ClearNoUseRes();
            // 播放音乐
            if (SceneModule.Instance.IsInRepMap)
            {
                SceneModule.Instance.PlayMusic(true);
            }
            else
            {
                SceneModule.Instance.PlayMapBgm();
            }

            if (SceneModule.Instance.IsInRepMap)
            {
                // Defaults to true, so a rep map with no ConfRep still opens GameplayPanel.
                bool needFight = true;
                ConfRep repData = SceneModule.Instance.CfgRep;
                if (repData != null)
                {
                    if (!repData.needFight)
                    {
                        needFight = false;
                        Singleton<PanelManager>.Instance.Close<ChatSystemPanel>();
                    }
                    else if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep)
                    {
                        if (TeamModel.Instance.hasTeam)
                        {
                            Singleton<PanelManager>.Instance.Open<TeamInfosPanel>();
                        }
                        // In a random rep, TeamFightRoomsPanel opens when the current random rep
                        // index is over. MainTownPanel opens and fighting is skipped when the
                        // whole random rep is complete. Both checks can succeed on the same entry.
                        if (RepModule.Instance.isRandomRepOver(RepModule.Instance.randomRepIdx))
                        {
                            Singleton<PanelManager>.Instance.Open<TeamFightRoomsPanel>();                                
                        }
                        if (RepModule.Instance.isRandomRepComplete())
                        {
                            Singleton<PanelManager>.Instance.Open<MainTownPanel>();
                            needFight = false;
                        }
                    }

                    // Only reached when a ConfRep exists; listeners receive its sn.
                    Messenger<int>.Broadcast(MsgID.MsgID_FIGHTROOM_ENTERSCENE, SceneModule.Instance.CfgRep.sn);
                }
                if (needFight)
                {
                    Singleton<PanelManager>.Instance.Open<GameplayPanel>();
                }
                ScrollBarModule.Instance.ShowScrollBar();
            }
            else if (SceneModule.Instance.IsInMainTownMap)
            {
                MainTownModule.Instance.isLogined = true;
                MainTownModule.Instance.Enter();
                ScrollBarModule.Instance.ShowScrollBar();
            }
            else if (SceneModule.Instance.IsInPublicScene)
            {
                if (TeamModel.Instance != null && TeamModel.Instance.ReadJoin.HasRead)
                {
                    // A pending team join stored earlier is started once here. The flag is then
                    // cleared, so re-entering a public scene does not repeat the join.
                    TeamModule.Instance.StartJoinTeam(TeamModel.Instance.ReadJoin.TeamID, TeamModel.Instance.ReadJoin.EActInst, string.Empty);
                    TeamModel.Instance.ReadJoin.HasRead = false;
                }
                MainTownModule.Instance.isLogined = true;
                PublicSceneModule.Instance.Enter();
                ScrollBarModule.Instance.ShowScrollBar();
                Singleton<PanelManager>.Instance.Show<ChatSystemPanel>();
            }
        }

        private static void ClearNoUseRes()
        {
            GameObjectLoader.ClearAll(true);
            GameObjectLoader.ClearAllPreload();
            ABObject.SetHoldFlag(false);
            AnimationLoader.SetHoldFlag(false);
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
    }
}
