/*
 * Integer codes for the story system: what triggers a story, how each story step is shown, where a
 * speaker sits, and the token in story text that is replaced with the player's name. Trigger codes
 * start at 2, show codes at 1 and position codes at 0.
 */
using UnityEngine;

namespace SoltaDor
{
//剧场常数表
public class StoryConst
{
    /// <summary>
    /// No trigger uses 1; trigger codes run from 2 through 10.
    /// </summary>
    public const int  StoryTriggerTypeEnterRep      = 2  ;  //进入副本触发
    public const int  StoryTriggerTypeEndRep        = 3  ;  //副本通关触发
    public const int  StoryTriggerTypeStartZone     = 4  ;  //开始新区域
    public const int  StoryTriggerTypeEndZone       = 5  ;  //完成区域
    public const int  StoryTriggerTypeStartQuest    = 6  ;  //开始任务
    public const int  StoryTriggerTypeEndQuest      = 7  ;  //完成任务
    public const int  StoryTriggerTypeStartChapter  = 8  ;  //开始章节
    public const int  StoryTriggerTypeEndChapter    = 9  ;  //完成章节
    public const int  StoryTriggerTypeBeforeEnterRep= 10  ;  //进入副本前触发
    
    
    
    /// <summary>
    /// Show codes are a separate range from trigger codes, so the same number, such as 2, means
    /// video here but entering a dungeon as a trigger.
    /// </summary>
    public const int  StoryShowTypeDialogue         = 1   ;    //文字对话
    public const int  StoryShowTypeVideo            = 2   ;    //视频触发
    public const int  StoryShowTypeBubble           = 3   ;    //左右气泡
    public const int  StoryShowTypeInbetweening     = 4   ;    //动画帧触发
    public const int  StoryShowTypeAnimation        = 5   ;    //事件触发
    public const int  StoryShowTypeDark             = 6   ;    //黑屏文字
    public const int  StoryShowTypeTips             = 7   ;    //tips弹出
    public const int  StoryShowTypeNpcBubble        = 8   ;    //npc头上的气泡
    public const int  StoryShowTypeBubbleNotPause   = 9   ;    //随机说话
    public const int  StoryShowTypeItem             = 10  ;    //获取道具
    public const int  StoryShowTypeChapter          = 11  ;    //章节标题
    

    /// <summary>
    /// Left is 0 and right is 1, with middle at 2.
    /// </summary>
    public const int  StoryPosLeft              = 0  ;  //左侧
    public const int  StoryPosRight             = 1  ;  //右侧
    public const int  StoryPosMid               = 2  ;  //中间
    public const string  StoryContentPlayerName = "#P#"   ;   //剧情替换玩家名字
}
}
