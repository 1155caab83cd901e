/*
 * Places a marker button on a chapter node. SetNodeInfo first calls Init to hide every child, then
 * activates only the child at the current point's configured position. It moves that child's
 * RealBtn onto the placeholder picked by the main quest's icon index and dresses it with the
 * dungeon name and fight or non-fight sprites. Clicking the button opens the award panel.
 */
using System;
using System.Collections.Generic;
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

public class EveNodeChapter : MonoBehaviour
{

    private Transform[] Points;   //配置表的子物体UI
    private Transform RealBtn;   //真正的显示
    private Text CantTo;  //目前情况

    private List<Transform> Childs;

    private void Init()
    {
        // Children are cached and deactivated so that only one node is visible after SetNodeInfo.
        Points = new Transform[transform.childCount];
        Childs = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Points[i] = transform.GetChild(i);

            Points[i].gameObject.SetActive(false);
        }

    }

    public void SetNodeInfo(object data)
    {
        Init();
        //获取替身节点 使位置处于当前Id节点

        int ConfPointPos = ConfQuestPoint.Get(PlayerTaskModel.Instance.Point).position;
        ConfQuestChapter Chapter = ConfQuestChapter.Get(PlayerTaskModel.Instance.TaskID);

        // The position is 1-based, so it indexes Points[position - 1]; position 5 with only 4
        // children logs an error and stops.
        if (Points.Length < ConfPointPos)
        {
            GameLog.LandaVel.Error(string.Format("此章节里的节点数量{0},超出当前Chapter下的位置{1}", TaskModule.Instance.GetPointHasTaskNum(), ConfPointPos - 1));
            return;
        }
        GameObject Go = Points[ConfPointPos - 1].gameObject;
        Go.SetActive(true);
        Transform TheSameNode = Go.transform.Find("NodeBg/NodeMap/AllBtns");
        RealBtn = Go.transform.Find("NodeBg/NodeMap/RealBtn");
        CantTo = Go.transform.Find("NodeBg/NodeMap/RealBtn/TxtBg/Text").GetComponent<Text>();
        //存储此节点下的替身物 位置参数根据配表
        if (Childs.Count <= 1)
        {
            // The placeholders under AllBtns are candidate spots, and quest.icon picks one of
            // them, also 1-based.
            for (int i = 0; i < TheSameNode.childCount; i++)
            {
                Childs.Add(TheSameNode.GetChild(i));
            }
        }
        //对应该节点显示出替身
        ConfQuest quest = ConfQuest.Get(TaskModule.Instance.ReturnMainId());
        if (Childs.Count < quest.icon)
        {
            GameLog.LandaVel.Error(string.Format("此节点任务Icon位置{0},超出预制体里AllBtns下子物体的数量{1}", quest.icon, Childs.Count));
            return;
        }

        bool CantBattle = PlayerModel.Instance.humanInfo.level < quest.levelLimit;

        CantTo.color = Color.black;
        // The label shows the name of the dungeon taken from the first customId of the player's
        // current task.
        int RepId = ConfQuest.Get(PlayerModel.Instance.TaskiD).customId[0];
        ConfRep rep = ConfRep.Get(RepId);
        CantTo.text = rep.name;

        RectTransform trans = Childs[quest.icon - 1].GetComponent<RectTransform>();
      
        Image RealBg = RealBtn.GetChild(0).GetComponent<Image>();
        Image icon = RealBtn.GetChild(1).GetComponent<Image>();
        Image ChangeNode = RealBtn.GetComponent<Image>();

        // When needFight is set, the button uses the Mark01 background with the "Mark 1" frame;
        // otherwise it uses Mark02 with Mark.
        string ChangeName = (rep.needFight) ? "btn_Areamap_Mark01" : "btn_Areamap_Mark02";
        string ChangeDeg = (!rep.needFight) ? "btn_Areamap_Mark" : "btn_Areamap_Mark 1";
        ImageLoader.LoadSprite(ChangeName, RealBg);
        ImageLoader.LoadSprite("btn_Areamap_name", icon);
        ImageLoader.LoadSprite(ChangeDeg, ChangeNode);

        // RealBtn takes the chosen placeholder's local position, then every placeholder is hidden
        // so only RealBtn shows.
        RealBtn.localPosition = trans.localPosition;

        for (int i = 0; i < Childs.Count; i++)
        {
            Childs[i].gameObject.SetActive(false);
        }

    }

    public void OnButtonClick()
    {
        Singleton<PanelManager>.Instance.Open<ShowAwardPanel>();
    }

}
