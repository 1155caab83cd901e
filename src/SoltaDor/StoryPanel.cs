using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Ties this panel to the "Story" prefab and to StoryCtrl.
    /// </summary>
    [PrefabName("Story")]
    [PanelCtrlType(typeof(StoryCtrl))]
    public class StoryPanel : BasePanel
    {
        public GameObject layDialogue;       //对话布局
        public GameObject layVideo;          //视频布局
        public GameObject layInbetweening;   //中间图布局
        public GameObject layAnimation;      //动画布局
        public GameObject layDark;           //黑白布局
        public GameObject layTips;           //场景完成小提示

        public Image imgInbetweening;        //中间态图
        public Image imgPlayerInbetweening;  //人物中间态
        public Text labDarkContent;          //黑白布局的内容
        public Text labTipsContent;          //场景完成小提示的内容

        public Image imgLeftNpc;    //左边NPC图
        public Image imgMidNpc;     //中间NPC图
        public Image imgRightNpc;   //右边NPC图
        public Text labNpcName;     //NPC名字
        public Text labNpcContent;  //NPC对话的内容

        public Text labPlayerName;  //玩家名字
        public Text labPlayerContent; //玩家对话的内容

        /// <summary>
        /// NPC对话布局（包括背景图tui，Npc名字和Npc对话框）
        /// </summary>
        public GameObject layNpc;
        /// <summary>
        /// NPC对话框背景图
        /// </summary>
        public Image imgNpcBG;
        /// <summary>
        /// 玩家对话框背景图
        /// </summary>
        public Image imgPlayerBG;
        /// <summary>
        /// NPC对话的文本背景图
        /// </summary>
        public Image imgNpcContent;
        /// <summary>
        /// 玩家对话的文本背景图
        /// </summary>
        public Image imgPlayerContent;

        /// <summary>
        /// 中间图的内容
        /// </summary>
        public Text labInbetContent;
        /// <summary>
        /// 中图的模糊背景
        /// </summary>
        public GameObject imgBlur;
        /// <summary>
        /// click点击层
        /// </summary>
        public Button btnAll;
        /// <summary>
        /// 审核期间 绿、临时性物品存储解决方案
        /// </summary>
        public GameObject imgAnJiao;
        /// <summary>
        /// 选项列表
        /// </summary>
        public UIList lstOptions;

        /// <summary>
        /// 获得道具布局
        /// </summary>
        public GameObject layItem;
        /// <summary>
        /// 获得道具光圈
        /// </summary>
        public Image imgItemEffect;
        /// <summary>
        /// 获得道具图标
        /// </summary>
        public Image imgItemIcon;
        /// <summary>
        /// 获得道具名称
        /// </summary>
        public Text txtItemName;

        /// <summary>
        /// Chapter title layout, faded out by the controller when the item ends.
        /// </summary>
        public GameObject layChapter;
        /// <summary>
        /// Chapter point name, faded in first.
        /// </summary>
        public Text txtChapterTitle;
        /// <summary>
        /// Chapter name, faded in 0.3s after the title.
        /// </summary>
        public Text txtChapterName;
        /// <summary>
        /// Typed description, cleared and filled by the controller.
        /// </summary>
        public Text txtChapterDesc;

        /// <summary>
        /// Routes taps on the full-screen layer to the controller. btnAll may be unassigned in the
        /// prefab.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            var ctrl = m_ctrl as StoryCtrl;
            if(btnAll != null)
            {
                btnAll.onClick.AddListener(ctrl.onCanvasClick);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            // Removes the same delegate that OnInit added, so the controller is not called after
            // deinit.
            var ctrl = m_ctrl as StoryCtrl;
            if (btnAll != null)
            {
                btnAll.onClick.RemoveListener(ctrl.onCanvasClick);
            }
        }
    }
}
