/*
 * Keeps the player's quest list in PlayerTaskModel in step with server messages and drives quest
 * navigation and quest UI from it. Init registers three Messenger listeners and three network
 * handlers, and DeInit removes the same six. SCQuestInfo and SCQuestMappingRepSn rebuild
 * m_allTaskIds; most other methods scan that list to pick the current quest (taskNow), look up its
 * instance sn, or sort quests by their ConfQuest type. Requests to enter or leave an instance,
 * finish a quest or map quests to instances are queued through ConnectAPI. Difficulty helpers
 * compare recommended combat with the player's combat against GlobalParamConfig thresholds, and
 * SetAwards fills reward slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	public class TaskModule:BaseModule
	{
		/// <summary>
		/// Assigned in Init, so it is null until the module has been initialised.
		/// </summary>
		public static TaskModule Instance;
		private  CanGetPoint m_returnaward;
		public CanGetPoint Returnaward
		{
			get
			{
				return m_returnaward;
			}
			set
			{
				m_returnaward = value;
			}
		}
		/// <summary>
		/// Init replaces m_allTaskIds with a new empty list and clears canshowtaskover, so nothing
		/// from an earlier session survives; every registration here is paired with a removal in
		/// DeInit.
		/// </summary>
		public override void Init()
		{
			base.Init();
			Instance = this;
			m_returnaward= new CanGetPoint();
			PlayerTaskModel.Instance.canshowtaskover = false;
			PlayerTaskModel.Instance.m_allTaskIds = new List<GetAllTaskId>();
			Messenger.AddListener(EventName.TaskChange,ShowTask);
			Messenger.AddListener(EventName.UpdateMainTaskID,ShowTask);
			Messenger.AddListener(EventName.NpcTrans,StartTranTask);
			MsgHandler.Reg(msg.MsgDef.SCQuestInfo, OnSCQuestInfo);
			MsgHandler.Reg(msg.MsgDef.SCQuestMappingRepSn, OnSCQuestMappingRepSn);
			MsgHandler.Reg(msg.MsgDef.SCQuestPointChange, ReturnGetAward);
		}
		public override void DeInit()
		{
			base.DeInit();
			Messenger.RemoveListener(EventName.TaskChange,ShowTask);
			Messenger.RemoveListener(EventName.UpdateMainTaskID,ShowTask);
			Messenger.RemoveListener(EventName.NpcTrans,StartTranTask);
			MsgHandler.UnReg(msg.MsgDef.SCQuestInfo, OnSCQuestInfo);
			MsgHandler.UnReg(msg.MsgDef.SCQuestMappingRepSn, OnSCQuestMappingRepSn);
			MsgHandler.UnReg(msg.MsgDef.SCQuestPointChange, ReturnGetAward);
		}
		/// <summary>
		/// 任务信息
		/// </summary>
		private void OnSCQuestInfo(object data)
		{
			// A direct cast throws on a message of another type; the null check only covers null
			// data.
			var recv = (msg.SCQuestInfo)data;
			if (recv == null) return;
			GameLog.LandaVel.Debug ("刷新任务"+recv.dQuestInfo[0].questSn);

			// ManageBranth reads the incoming message and AllBranth, not m_allTaskIds, so it is
			// unaffected by the rebuild below.
			ManageBranth (recv);
			// The list is rebuilt from scratch on every SCQuestInfo; entries whose questSn is 0
			// are kept, and the scanning methods skip them.
			PlayerTaskModel.Instance.m_allTaskIds.Clear ();
			for (var i = 0; i < recv.dQuestInfo.Count; i++) 
			{
				PlayerTaskModel.Instance.m_allTaskIds.Add (new GetAllTaskId
				{ 
					taskid = recv.dQuestInfo[i].questSn,
					taskidRep=recv.dQuestInfo[i].getRepSn(),
					RecommandBat = recv.dQuestInfo[i].combatRecommend,
					PushParam = recv.dQuestInfo[i].combatPunishParam
				});
			}

			if(PanelManager.Instance.IsPanelOpen<MainTownPanel>())
				Messenger.Broadcast(EventName.LoadShow);
			// The town's daily row follows the new quest list.
			if(PanelManager.Instance.IsPanelOpen<MainTownPanel>())
				Messenger.Broadcast((int)MainTownEvent.FreshDaily);
			// Any open AreaMapPanel is closed on every quest refresh.
			if(PanelManager.Instance.IsPanelOpen<AreaMapPanel>())
				PanelManager.Instance.Close<AreaMapPanel>();
			
			// With no current quest the refresh ends here, after the list and panels are updated.
			if(PlayerTaskModel.Instance.taskNow==0)
				return;
			// canshowtaskover survives only when PlayerModel.TaskiD has finishType 2, which is the
			// case ShowTask checks before opening TaskOverPanel; GetTaskPosType gives 0 when
			// TaskiD is 0.
			if (GetTaskPosType() != 2)
				PlayerTaskModel.Instance.canshowtaskover = false;
			
			//在副本中
			if (PlayerTaskModel.Instance.m_allTaskIds.Count >= 0 &&SceneModule.Instance.IsInRepMap )
			{
				// Inside an instance map nothing more happens while taskNow is still in the new
				// list; once it is gone, OnEndStory sets canshowtaskover if the stage ended in
				// Victory.
				if (!GoToNextTask ())
				{
					OnEndStory ();
				}
			}
		}


		/// <summary>
		/// 找到任务对应的传送门
		/// </summary>
		public int FigureOutPointSn(int id)
		{
			// Returns the sn of the first point, in array order, whose endId is at least id, or 0
			// when id is above every endId. With endIds 10 and 20, id 15 maps to the second point;
			// this is the range containing id only when the array is ordered by ascending endId.
			for (var i = 0; i < ConfQuestPoint.array.Count;i++ )
			{
				if (id <= ConfQuestPoint.array[i].endId)
					return  ConfQuestPoint.array[i].sn;
			}
			return 0;
		}

		/// <summary>
		/// Returns the sn of the first chapter whose point array contains point, or 0 if none does.
		/// </summary>
		public int FigureOutTaskSn(int point)
		{
			for (var i = 0; i < ConfQuestChapter.array.Count; i++)
			{
				for (var j=0;j<ConfQuestChapter.array[i].point.Length;j++)
				{
					if (ConfQuestChapter.array[i].point[j] == point)
						return ConfQuestChapter.array[i].sn;
				}
			}
			return 0;
		}

		private void ReturnGetAward(object data)
		{
			var recv = data as msg.SCQuestPointChange;
		}

		/// <summary>
		/// 获取任务对应的类型
		/// </summary>
		public int GetTaskPosType()
		{
			// Reads PlayerModel.TaskiD rather than taskNow; callers compare the returned
			// finishType with 1 and 2.
			var taskId = PlayerModel.Instance.TaskiD;
			if ( taskId== 0)
				return 0;
			var finishtype = ConfQuest.Get(taskId).finishType;
			return finishtype;
		}

		/// <summary>
		/// 任务副本映射		
		/// </summary>
		private void OnSCQuestMappingRepSn(object data)
		{
			var recv = data as msg.SCQuestMappingRepSn;
			// A null mapping leaves the current list untouched.
			if (recv.dQuestToRepSn == null)
				return;
			PlayerTaskModel.Instance.m_allTaskIds.Clear ();
			for (var i = 0; i < recv.dQuestToRepSn.Count; i++) {
				GetAllTaskId temp = new GetAllTaskId {
					taskid = recv.dQuestToRepSn [i].questSn,
					taskidRep = recv.dQuestToRepSn [i].repSn,
					RecommandBat = recv.dQuestToRepSn [i].combatRecommend,
					PushParam = recv.dQuestToRepSn [i].combatPunishParam
				};
				// On the first entry already in the list, the rebuild stops and keeps only the
				// entries added before it.
				if (PlayerTaskModel.Instance.m_allTaskIds.Contains (temp))
					return;
				PlayerTaskModel.Instance.m_allTaskIds.Add (temp);
			}
		}
		/// <summary>
		/// 向服务器申请副本id
		/// </summary>
		public void GetRepId()
		{
			//允许多个任务
			var temp = new msg.CSQuestMappingRepSn();
			// Every nonzero quest sn in the list goes into a single CSQuestMappingRepSn; an empty
			// list still sends the packet.
			var taskid=new  List<int> ();
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++)
			{
				if (PlayerTaskModel.Instance.m_allTaskIds [i].taskid != 0)
				   taskid.Add (PlayerTaskModel.Instance.m_allTaskIds [i].taskid);
			}
			if (taskid.Contains (0))
				return;
			temp.questSn.AddRange (taskid);
			ConnectAPI.QueuePacket(temp);
		}
		/// <summary>
		/// 进入任务对应的地图
		/// </summary>
		public void OnEnterRep(int taskid)
		{
			// Type 1 quests enter as FightMainInst, and taskNow takes PlayerModel.TaskiD when that
			// is positive; every other type enters as FightExtInst and taskNow is left alone.
			if (GetTaskType (taskid) == 1)
			{
				BattleLogicModule.Instance.setFightType (msg.EFight.FightMainInst);
				PlayerTaskModel.Instance.taskNow = PlayerModel.Instance.TaskiD <= 0 ? PlayerTaskModel.Instance.taskNow : PlayerModel.Instance.TaskiD;
			}
			else
				BattleLogicModule.Instance.setFightType (msg.EFight.FightExtInst);
			
			var enter = new msg.CSInstEnter ();
			enter.questSn = taskid;

			// m_pointid is reset only for a real quest sn.
			if (taskid != 0)
				PlayerTaskModel.Instance.m_pointid = 0;
			
			ConnectAPI.QueuePacket(enter);
			
			PopupManager.ShowWait(true, string.Empty);
		}
		/// <summary>
		/// 获取主线
		/// </summary>
		public void GetMainId()
		{
			// No break, so the last type 1 quest in the list becomes taskNow; if there is none,
			// taskNow keeps its value.
			if (PlayerTaskModel.Instance.m_allTaskIds.Count <= 0)
				return;
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count;i++)
			{
				if(PlayerTaskModel.Instance.m_allTaskIds [i].taskid== 0)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid) == null)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid).type == 1)
					PlayerTaskModel.Instance.taskNow = PlayerTaskModel.Instance.m_allTaskIds [i].taskid;
			}
		}

		/// <summary>
		/// 获取任务类型
		/// </summary>
		public int GetTaskType(int id)
		{
			// Ids of 0 or below give 0 without a config lookup.
			if (id <= 0)
				return 0;
			var temp = ConfQuest.Get (id).type;
			return temp;
		}
		/// <summary>
		/// 结束剧情  
		/// </summary>
		private void OnEndStory()
		{
			if (StageObject.Instance.Status == StageStatus.Victory)
				PlayerTaskModel.Instance.canshowtaskover=true;
		}
		/// <summary>
		/// 有任务对应的地图Id
		/// </summary>
		public int ReturnRepId(int id)
		{

			// Returns taskidRep of the first entry with this quest sn, or 0 when the list is empty
			// or has no match.
			if (PlayerTaskModel.Instance.m_allTaskIds.Count <= 0)
				return 0;
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++)
			{
				if (PlayerTaskModel.Instance.m_allTaskIds [i].taskid == id)
					return PlayerTaskModel.Instance.m_allTaskIds [i].taskidRep;
			}
			return 0;
		}
		/// <summary>
		///设置任务显示
		/// </summary>
		private void ShowTask()
		{
			// Runs only in the main town with a current quest, and handles the first matching case
			// of three, in this order.
			if (!SceneModule.Instance.IsInMainTownMap)
				return;
			if(PlayerTaskModel.Instance.taskNow==0)
				return;
				
			// A type 2 quest whose npc is the stored m_npcid enters its instance only when ConfRep
			// says no fight is needed; either way the other cases are skipped.
			if (GetTaskType(PlayerTaskModel.Instance.taskNow) == 2&&ConfQuest.Get(PlayerTaskModel.Instance.taskNow).npc==PlayerTaskModel.Instance.m_npcid)
			{
				var repid = ReturnRepId(PlayerTaskModel.Instance.taskNow);
				var confid = ConfRep.Get(repid);
				if (!confid.needFight)
					GotoMainTask ();
				return;
			}
			if (ConfQuest.Get (PlayerTaskModel.Instance.taskNow).finishType == 2 && PlayerTaskModel.Instance.canshowtaskover == true)
			{
				PanelManager.Instance.Open<TaskOverPanel>();
				return;
			}		
			// Restores the hidden canvases once a time dragon run has ended; clearing
			// HasTimeDragonEnd keeps this from repeating on the next event.
			if (PanelManager.Instance.IsPanelOpen<TimeDragonPanel>()&&PlayerTaskModel.Instance.HasTimeDragonEnd)
			{
				PanelManager.Instance.ShowAllCanvas();
				Messenger<bool>.Broadcast(EventName.TimeEndStayMap,true);
				PlayerTaskModel.Instance.HasTimeDragonEnd = false;
				Messenger.Broadcast(EventName.UpdatePlayerAttr);
				PlayerModel.Instance.clearNewUnlockMod();
			}
		}
		/// <summary>
		/// 分支任务
		/// </summary>
		public void  BranchTask(int npcSn,List<GetAllTaskId> alltask)
		{
			// The first quest in alltask whose npc is npcSn becomes taskNow and is broadcast with
			// ClosePanel; later matches are ignored.
			if (npcSn <= 0||alltask.Count<=0)
				return;
			for (var i = 0; i < alltask.Count;i++)
			{
				if (alltask [i].taskid == 0)
					continue;
				if (ConfQuest.Get (alltask [i].taskid).npc== npcSn)
				{
					PlayerTaskModel.Instance.taskNow = alltask [i].taskid;
					Messenger<int>.Broadcast (EventName.ClosePanel, PlayerTaskModel.Instance.taskNow);
					return;
				}
			}
		}
		/// <summary>
		/// 显示获得内容tips
		/// </summary>
		public void ShowTip (ConfItem item)
		{
			// Does nothing while a tip is already shown; ItemTipPanel gets the six strings in this
			// fixed order: name, description, level label, level, quality, icon.
			if(PanelManager.Instance.IsPanelOpen<ItemTipPanel>())
				return;
				
			var data = new List<string> ();
			data.Add (item.name);
			data.Add (item.desc);
			data.Add (SysMsgManager.GetMsg(10544/*等级*/));
			data.Add (""+item.lvNeed);
			data.Add (""+item.quality);
			data.Add (item.icon);
			PanelManager.Instance.Open<ItemTipPanel> (data);
		}
		/// <summary>
		/// 传送回酒馆
		/// </summary>
		public void LoadToMainTown()
		{
			var leave = new msg.CSInstLeave ();
			ConnectAPI.QueuePacket(leave);
			PopupManager.ShowWait(true, string.Empty);
		}
		/// <summary>
		/// 返回主线Id 
		/// </summary>
		public int ReturnMainId()
		{
			// Returns the first type 1 quest in the list, where GetMainId keeps the last; gives 0
			// for a single 0 entry or when there is no match.
			if(PlayerTaskModel.Instance.m_allTaskIds.Count==1&&PlayerTaskModel.Instance.m_allTaskIds[0].taskid==0)
			   return 0;
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count;i++)
			{
				if (PlayerTaskModel.Instance.m_allTaskIds [i].taskid== 0)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid) == null)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid).type == 1)
					return PlayerTaskModel.Instance.m_allTaskIds [i].taskid;
			}
			return 0;
		}
		/// <summary>
		/// 完成任务 
		/// </summary>
		public void OnCsquest(int task)
		{
			var finish = new msg.CSQuestFinish ();
			finish.questSn = task;
			ConnectAPI.QueuePacket(finish);
		}

		/// <summary>
		/// 过场动画传送门任务
		/// </summary>
		public void StartTranTask()
		{
			// SetLastPoint runs before Point is read and copied into HasTransTaskOver. After that
			// the quest is marked current and finishable, and a finish request is sent for
			// PlayerModel.TaskiD. It is reached through the NpcTrans event and from
			// CloseAwardPanel.
			PlayerTaskModel.Instance.SetLastPoint ();
			GameLog.LandaVel.Debug ("传送门任务"+ PlayerTaskModel.Instance.Point);
			PlayerTaskModel.Instance.HasTransTaskOver = PlayerTaskModel.Instance.Point;
			Messenger<int>.Broadcast(EventName.CarveTask, PlayerModel.Instance.TaskiD);
			PlayerTaskModel.Instance.taskNow = PlayerModel.Instance.TaskiD;
			PlayerTaskModel.Instance.canshowtaskover = true;
			OnCsquest (PlayerModel.Instance.TaskiD);
		}
		/// <summary>
		/// 当前传送门任务是否存在
		/// </summary>
		public bool IsMainIdExist()
		{
			// False for a null list, an empty list or a single 0 entry; otherwise true as soon as
			// any listed quest has type 1.
			if (PlayerTaskModel.Instance.m_allTaskIds == null)
				return false;
			if (PlayerTaskModel.Instance.m_allTaskIds.Count <= 1 && (PlayerTaskModel.Instance.m_allTaskIds.Count == 0 || PlayerTaskModel.Instance.m_allTaskIds [0].taskid == 0))
				return false;
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count;i++)
			{
				if(PlayerTaskModel.Instance.m_allTaskIds [i].taskid== 0)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid) == null)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid).type == 1)
					return true;
			}
			return false;
		}
		/// <summary>
		/// 查找下一个传送门
		/// </summary>
		public bool FindNextTaskInb()
		{
			if (PlayerTaskModel.Instance.m_allTaskIds == null)
				return false;
			if (PlayerTaskModel.Instance.m_allTaskIds.Count <= 1 && (PlayerTaskModel.Instance.m_allTaskIds.Count == 0 || PlayerTaskModel.Instance.m_allTaskIds [0].taskid == 0))
				return false;
			// Starts from taskNow when positive, otherwise from PlayerModel.TaskiD. If quest 101
			// has followUp 102 and 102 is in the list, taskNow becomes 102 and the method returns
			// true.
			var selfId = PlayerTaskModel.Instance.taskNow > 0 ? PlayerTaskModel.Instance.taskNow : PlayerModel.Instance.TaskiD;
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count;i++)
			{
				if(PlayerTaskModel.Instance.m_allTaskIds [i].taskid== 0)
					continue;
				if (ConfQuest.Get (selfId).followUp == PlayerTaskModel.Instance.m_allTaskIds [i].taskid)
				{
					PlayerTaskModel.Instance.taskNow = PlayerTaskModel.Instance.m_allTaskIds [i].taskid;
					return true;
				}
			}
			return false;
					
		}

		/// <summary>
		/// 任务在不在名单里
		/// </summary>
		public bool InTheList()
		{
			// True only when taskNow matches a nonzero entry, so a taskNow of 0 never counts as
			// listed.
			if(PlayerTaskModel.Instance.m_allTaskIds.Count==1&&PlayerTaskModel.Instance.m_allTaskIds[0].taskid==0)
				return false;
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++)
			{
				if ( PlayerTaskModel.Instance.m_allTaskIds [i].taskid!=0
					&&PlayerTaskModel.Instance.m_allTaskIds [i].taskid==PlayerTaskModel.Instance.taskNow)
					return true;
			}
			return false;
		}

		public override void Reset()
		{
			base.Reset();
			PlayerTaskModel.Instance.Clear();
		}
		/// <summary>
		/// 计算一个副本属于几个子任务
		/// </summary>
		public int CalculateRepNum(int repmun,int taskid)
		{
			// Gives the position of repmun in the quest's customId array, or -1. With customId {5,
			// 7, 9} and repmun 7 the result is 1; a 0 for either argument also gives -1.
			if (repmun == 0 || taskid == 0)
				return -1;
			var repIds = ConfQuest.Get(taskid).customId;
			GameLog.LandaVel.Debug("副本ID{0},任务ID{1},副本数量{2}",repmun,taskid,repIds.Length);
			for (var i = 0; i < repIds.Length;i++)
			{
				if (repIds [i] == repmun)
					return i;
			}
			return -1;
		}
		/// <summary>
		/// 获取当前的所有支线任务
		/// </summary>
		public List<int> GetAllBranth()
		{
			// Returns null for an empty list but an empty list when no entry has type 2, so
			// callers must handle both.
			if (PlayerTaskModel.Instance.m_allTaskIds.Count <= 0)
				return null;
			var outData = new List<int> ();
			for (var i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++)
			{
				if(PlayerTaskModel.Instance.m_allTaskIds [i].taskid== 0)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid) == null)
					continue;
				if (ConfQuest.Get (PlayerTaskModel.Instance.m_allTaskIds [i].taskid).type == 2)
					outData.Add(PlayerTaskModel.Instance.m_allTaskIds [i].taskid);
			}
			return outData;
		}
		/// <summary>
		/// 刷新支线的显示状态
		/// </summary>
		private void ManageBranth(msg.SCQuestInfo msg)
		{
			// Except is a set difference. With AllBranth {3, 4} and type 2 quests {4, 5} in the
			// message, quest 3's npc gets TaskIdToBehavior and, only in the main town, quest 5's
			// npc gets TaskIdToExecute. AllBranth itself is not updated here.
			if (PlayerTaskModel.Instance.AllBranth == null)
				return;
			var datas = new List<int>();
			for (var i = 0; i < msg.dQuestInfo.Count; i++)
			{
				if (msg.dQuestInfo [i].questSn != 0 && ConfQuest.Get (msg.dQuestInfo [i].questSn).type == 2)
					datas.Add (msg.dQuestInfo [i].questSn);
			}
			//l1 - l2
			var missBra = PlayerTaskModel.Instance.AllBranth.Except (datas);
			foreach (var id in missBra)
				Messenger<int>.Broadcast (EventName.TaskIdToBehavior, ConfQuest.Get (id).npc);
			if (SceneModule.Instance.IsInMainTownMap)
			{
				var newBra = datas.Except (PlayerTaskModel.Instance.AllBranth);
				foreach(var id in newBra)
					Messenger<int>.Broadcast (EventName.TaskIdToExecute, ConfQuest.Get (id).npc);
			}
		}

		private bool GoToNextTask()
		{
			// True while taskNow is still present in the refreshed list.
			for (int i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count;i++)
			{
				if (PlayerTaskModel.Instance.m_allTaskIds [i].taskid == PlayerTaskModel.Instance.taskNow)
					return true;
			}
			return false;
		}

		/// <summary>
		/// 晋级任务是否还存在
		/// </summary>
		public bool HastPromote()
		{
			// True when the player's level is at or below the tier's lvSn and no type 1 quest is
			// listed.
			var tierConfig = ConfTierConfig.Get(PlayerModel.Instance.humanInfo.tierId);
			if (PlayerModel.Instance.humanInfo.level <= tierConfig.lvSn && !IsMainIdExist())
				return true;
			else
				return false;
		}

		/// <summary>
		/// 判断背包剩余的格子是否还能执行任务
		/// </summary>
		public void GotoMainTask()
		{
            // Entering needs at least one free bag slot; otherwise tip 10 is shown and nothing is
            // sent.
            if (EquipModule.Instance.BagOverplus() < 1)
            {
                PopupManager.ShowTips(10);
                return;
            }
            OnEnterRep(PlayerTaskModel.Instance.taskNow);
		}

		/// <summary>
		/// 当前传送带段落上有几个主线任务
		/// </summary>
		public int GetPointHasTaskNum()
		{
			if (!IsMainIdExist())
				return 0;
			// The range is inclusive: startId 100 and endId 104 give 5 quests.
			var narPoint = ConfQuestPoint.Get(PlayerTaskModel.Instance.Point);
			var num = narPoint.endId - narPoint.startId + 1;
			return num;
		}

		public int GetTaskInPointIndex()
		{
			if (!IsMainIdExist())
				return 0;
			var narPoint = ConfQuestPoint.Get(PlayerTaskModel.Instance.Point);
			// Zero-based position of taskNow in the point's range: with startId 100, taskNow 102
			// gives 2.
			var index = PlayerTaskModel.Instance.taskNow - narPoint.startId;
			return index;
		}

		public void CloseAwardPanel()
		{
			// In the main town, a quest with finishType 2 finishes at once through StartTranTask
			// and any other opens the area map. Outside it, the area map opens with "sign" after a
			// battle unless finishType is 1; otherwise NodesPanel opens.
			if (SceneModule.Instance.IsInMainTownMap)
			{
				if (GetTaskPosType() == 2)
					StartTranTask();
				else
					PanelManager.Instance.Open<AreaMapPanel>();
			}
			else
			{
				if (RepModel.Instance.IsBattleEnd&&GetTaskPosType()!=1)
					PanelManager.Instance.Open<AreaMapPanel>("sign");
				else
					PanelManager.Instance.Open<NodesPanel>();
			}
		}
		/// <summary>
		/// 是否有等级限制
		/// </summary>
		public bool HasLvLimit()
		{
			// A quest missing from ConfQuest counts as level-limited, the same as a levelLimit
			// above the player's level.
			var taskid = ConfQuest.Get(PlayerModel.Instance.TaskiD);
			if (taskid == null)
				return true;
			if (taskid.levelLimit > PlayerModel.Instance.humanInfo.level)
				return true;
			return false;
		}

		public GetAllTaskId GetTaskInfo(int taskid)
		{
			// Returns null for a missing or empty list and for an unknown sn, so the difficulty
			// methods below depend on the sn being listed.
			if (PlayerTaskModel.Instance.m_allTaskIds == null || PlayerTaskModel.Instance.m_allTaskIds.Count <= 0)
				return null;
			for (int i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count;i++)
			{
				if (PlayerTaskModel.Instance.m_allTaskIds [i].taskid == taskid)
					return PlayerTaskModel.Instance.m_allTaskIds [i];
			}
			return null;
		}

		public string GetHardStr(int taskid)
		{
			var tasksimp = GetTaskInfo(taskid);
			var outdate = string.Empty;
			// The 1f forces float division. Recommended 1200, player combat 1000 and PushParam 400
			// give (200 / 400) * 100 = 50; a player stronger than recommended gets a negative
			// value.
			var solo = (tasksimp.RecommandBat - PlayerModel.Instance.humanInfo.combat) * 1f / (tasksimp.PushParam) * 100;
			var num = GlobalParamConfig.questHardInfo;
			// Uses six thresholds, num[0] to num[5]; each band covers (num[k-1], num[k]] and
			// anything above num[5] falls to the last message. Every band also writes
			// PlayerTaskModel.TxtColor.
			if (solo <= num[0])
			{
				outdate = SysMsgManager.GetMsg(11001/*vertry easy*/);
				PlayerTaskModel.Instance.TxtColor = QualityConst.green;
			}
			else if(num[1] >= solo && solo > num[0])
			{
				outdate = SysMsgManager.GetMsg(11002/*easy*/);
				PlayerTaskModel.Instance.TxtColor = QualityConst.green;
			}
			else if (num[2] >= solo && solo > num[1])
			{
				outdate = SysMsgManager.GetMsg(11003/*normal*/);
				PlayerTaskModel.Instance.TxtColor = ColorConst.title;
			}
			else if (num[3] >= solo && solo > num[2])
			{
				outdate = SysMsgManager.GetMsg(11004/*difficult*/);
				PlayerTaskModel.Instance.TxtColor = QualityConst.golden;
			}
			else if (num[4] >= solo && solo > num[3])
			{
				outdate = SysMsgManager.GetMsg(11005/*very difficult*/);
				PlayerTaskModel.Instance.TxtColor = QualityConst.golden;
			}
			else if (num[5] >= solo && solo > num[4])
			{
				outdate = SysMsgManager.GetMsg(11006/*super  difficult*/);
				PlayerTaskModel.Instance.TxtColor = ColorConst.error;
			}
			else
			{
				outdate = SysMsgManager.GetMsg(11007/*super super difficult*/);
				PlayerTaskModel.Instance.TxtColor = ColorConst.error;
			}
			return outdate;
		}

		public int GetHardInt(int taskid)
		{
			var tasksimp = GetTaskInfo(taskid);
			var outdate=-1;
			// Same bands and colours as GetHardStr, returned as 1 to 7, so the two methods must
			// change together.
			var solo = (tasksimp.RecommandBat - PlayerModel.Instance.humanInfo.combat) * 1f / (tasksimp.PushParam) * 100;
			var num = GlobalParamConfig.questHardInfo;
			if (solo <= num[0])
			{
				outdate = 1;
				PlayerTaskModel.Instance.TxtColor = QualityConst.green;
			}
			else if(num[1] >= solo && solo > num[0])
			{
				outdate = 2;
				PlayerTaskModel.Instance.TxtColor = QualityConst.green;
			}
			else if (num[2] >= solo && solo > num[1])
			{
				outdate = 3;
				PlayerTaskModel.Instance.TxtColor = ColorConst.title;
			}
			else if (num[3] >= solo && solo > num[2])
			{
				outdate = 4;
				PlayerTaskModel.Instance.TxtColor = QualityConst.golden;
			}
			else if (num[4] >= solo && solo > num[3])
			{
				outdate = 5;
				PlayerTaskModel.Instance.TxtColor = QualityConst.golden;
			}
			else if (num[5] >= solo && solo > num[4])
			{
				outdate = 6;
				PlayerTaskModel.Instance.TxtColor = ColorConst.error;
			}
			else
			{
				outdate = 7;
				PlayerTaskModel.Instance.TxtColor = ColorConst.error;
			}
			return outdate;
		}
		/// <summary>
		/// 奖励刷新
		/// </summary>
		public void SetAwards(GameObject[] objs, List<string[]> str, Action<ConfItem> act)
		{
			// All slots are hidden first; then one slot is shown per str entry, whose first string
			// is an item sn and whose second is written to the first Text under the slot. str must
			// not be longer than objs.
			for (int i = 0; i < objs.Length; i++)
				objs[i].gameObject.SetActive(false);
			for (int i = 0; i < str.Count; i++)
			{
				objs[i].gameObject.SetActive(true);
				var item = ConfItem.Get(int.Parse(str[i][0]));
				// An sn with no ConfItem leaves its slot hidden.
				if (item == null)
				{
					objs[i].gameObject.SetActive(false);
					continue;
				}

                var qualityIcon = objs[i].transform.Find("Bg/quality").GetComponent<Image>();
                var Icon = objs[i].transform.Find("Bg/quality/Item").GetComponent<Image>();
                var nameT = objs[i].transform.Find("Bg/Name");

                // Type 6 items use the dragon background, and the Bg image is turned off for them.
                bool itemDragon = item != null && item.type == 6;
                if (itemDragon)
                    ImageLoader.LoadSprite("icon_dragon_bg00" + item.quality, qualityIcon);
                else
                    ImageLoader.LoadSprite("icon_bg_quality00" + item.quality, qualityIcon);
                objs[i].transform.Find("Bg").GetComponent<Image>().enabled = !itemDragon;
                ImageLoader.LoadSprite(item.icon, Icon);
                if (nameT!=null)
				{
					var text = nameT.GetComponent<Text>();
					text.text = item.name;
					text.color = QualityConst.GetColor(item.quality);
				}
				// Clearing old listeners first stops a reused slot from also firing callbacks from
				// earlier calls.
				objs[i].GetComponent<Button>().onClick.RemoveAllListeners();
				objs[i].GetComponent<Button>().onClick.AddListener(() =>
				{
					act(item);
				});
				objs[i].GetComponentInChildren<Text>().text = str[i][1];
			}
		}

		private void OnAwardClick(ConfItem item)
		{
			Instance.ShowTip(item);
		}
	}

   
}
