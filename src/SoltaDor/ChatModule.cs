/*
 * Chat helpers pick a layout state for a chat bubble from its line count and whether it shows a
 * timestamp, decide per channel whether a new message should show its time, and turn a team-join
 * request into an actual join. HasTime keeps each channel's last stamped time in ChatModel, so
 * messages must be passed in the order they arrive for the gaps to make sense. The join path does
 * one of three things: it starts the join at once, asks for confirmation when the player is
 * already in another team, or changes scene and leaves the join pending in TeamModel.ReadJoin.
 */
using System;
using msg;

namespace SoltaDor
{
    public class ChatModule : BaseModule
    {
        /// <summary>
        /// Set only in Init, so it stays null until the module has been initialised.
        /// </summary>
        public static ChatModule Instance = null;


        public ChatModule()
        {
        }

        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        /// <summary>
        /// 根据行数返回对应的状态
        /// </summary>
        /// <returns></returns>
        public ChatItemState SetChatItemPanel(int row, bool hasTime)
        {
            // Only rows 1 to 3 have their own states. Any other row, including 0 or a value above
            // 3, falls through to NoTimeOne whatever hasTime is.
            switch (row)
            {
                case 1: if (hasTime == true) { return ChatItemState.HasTimeOne; } else {return ChatItemState.NoTimeOne; } 
                case 2: if (hasTime == true) { return ChatItemState.HasTimeTwo; } else { return ChatItemState.NoTimeTwo; } 
                case 3: if (hasTime == true) { return ChatItemState.HasTimeThree; } else {return ChatItemState.NoTimeThree; } 
            }
            return ChatItemState.NoTimeOne; 
        } 

        /// <summary>
        /// 返回组件行数
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        public int GetLineCount(UnityEngine.UI.Text tex,float height)
        {
            //根据Text组件的总高度/文本的高度
            var size = tex.preferredHeight;
            // Math.Round rounds halves to the nearest even number. A preferred height of 70 over a
            // line height of 28 gives 2.5 and so 2 lines, and 42 over 28 gives 1.5, which also
            // becomes 2.
            int col = (int)Math.Round(size / height);
            return col;
        }

        /// <summary>
        /// 在发送或者接受前进行判断。
        /// 更改上条信息的时间。并且对比时间是否相差5分钟。超过返回真不到返回假
        /// </summary>
        /// <returns></returns>
        public bool HasTime(string type,long thisTime)
        {
            // The channel string is converted to EChannel. Only the world, team and system
            // channels are handled; any other value returns false without touching ChatModel.
            EChannel enType = UniCore.EnumUtils.GetEnum<EChannel>(type);
            switch (enType)
            {
                case EChannel.ChannelWorld:
                    //第一条
                    if (ChatModel.Instance.LastWorldTime == 0)
                    {

                        // A stored time of 0 means no message has been stamped yet, so the first
                        // message always shows its time and becomes the reference.
                        ChatModel.Instance.LastWorldTime = thisTime;
                        return true;
                    }
                    else
                    {
                        //第二条
                        long sunTime = thisTime - ChatModel.Instance.LastWorldTime;
                        //时间大于5分钟
                        if (sunTime > 300000)
                        {
                            // The reference moves only when a time is shown, so the gap is
                            // measured from the last stamped message, not from the last message.
                            // With a reference of 1,000,000, a message at 1,200,000 (gap 200,000)
                            // returns false and leaves the reference alone. A message at 1,300,001
                            // (gap 300,001) returns true and becomes the new reference.
                            ChatModel.Instance.LastWorldTime = thisTime;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }          
                // The team and system channels apply the same rule with their own stored time, so
                // each channel is stamped independently.
                case EChannel.ChannelTeam:
                    //第一条
                    if (ChatModel.Instance.LastTeamTime == 0)
                    {
                        ChatModel.Instance.LastTeamTime = thisTime;
                        return true;
                    }
                    else
                    {
                        //第二条
                        long sunTime = thisTime - ChatModel.Instance.LastTeamTime;
                        //时间大于5分钟
                        if (sunTime > 300000)
                        {
                            ChatModel.Instance.LastTeamTime = thisTime;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }       
                case EChannel.ChannelSystem:
                    if (ChatModel.Instance.LastSysTime == 0)
                    {
                        ChatModel.Instance.LastSysTime = thisTime;
                        return true;
                    }
                    else
                    {
                        //第二条
                        long sunTime = thisTime - ChatModel.Instance.LastSysTime;
                        //时间大于5分钟
                        if (sunTime > 300000)
                        {
                            
                            ChatModel.Instance.LastSysTime = thisTime;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
            }
            //不存在就返回假
            return false;


        }

        /// <summary>
        /// 重置
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Chat data held in ChatModel is cleared together with the base module state.
            ChatModel.Instance.Clear();
        }

        /// <summary>
        /// 加入队伍操作
        /// </summary>
        public void JoinTeam(int PbSenceID,long TeamId,int EActInst)
        {
            if (TeamModel.Instance.hasTeam == true)
            {
                // If the player is already in a team, a different team needs confirmation through
                // dialog 15004 before TrueToTeam runs, and the same team only shows a tip. In both
                // cases the method returns before the scene checks below.
                if (TeamModel.Instance.MyTeamInfo.teamID != TeamId)
                {
                    // 结束后弹出二次确认框
                    PopupManager.ShowDialog(15004, () =>
                    {
                        //加入队伍要判断场景
                        TrueToTeam(PbSenceID,TeamId,EActInst);
                    }, null);
                }
                else
                {
                    PopupManager.ShowTips("你已经在队伍中");
                }
                return;
            }

            // Outside a team, the join can start only once the player is in the target scene. From
            // the main town or another scene, only the scene change is requested and the team ID
            // and EActInst are stored in ReadJoin with HasRead set, instead of joining now.
            if (SceneModule.Instance.IsInMainTownMap)
            {
                PublicSceneModule.Instance.GotoScene(PbSenceID);
                TeamModel.Instance.ReadJoin = new ReadyJoin() { EActInst = EActInst, HasRead = true, TeamID = TeamId };
                return;
            }
            else if (PublicSceneModule.Instance.CurScene.sn != PbSenceID)
            {
                PublicSceneModule.Instance.GotoScene(PbSenceID);
                TeamModel.Instance.ReadJoin = new ReadyJoin() { EActInst = EActInst, HasRead = true, TeamID = TeamId };
                return;
            }
             
            // Reached only when the player has no team, is not in the main town and is already in
            // scene PbSenceID.
            TeamModule.Instance.StartJoinTeam(TeamId, EActInst);
        }

        /// <summary>
        /// 确认转队伍
        /// </summary>
        private void TrueToTeam(int PbSenceID, long TeamId, int EActInst)
        {
            // As in JoinTeam, from the main town or another scene only the scene change is
            // requested, and the join is recorded in ReadJoin with HasRead set.
            if (SceneModule.Instance.IsInMainTownMap || PublicSceneModule.Instance.CurScene.sn != PbSenceID)
            {
                PublicSceneModule.Instance.GotoScene(PbSenceID);
                TeamModel.Instance.ReadJoin = new ReadyJoin() { EActInst = EActInst, HasRead = true, TeamID = TeamId };
                return;
            }
            TeamModule.Instance.StartJoinTeam(TeamId, EActInst);
        }
    }
}
