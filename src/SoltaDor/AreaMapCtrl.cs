/*
 * Drives the chapter area map. Init subscribes to the red-point and exit events, and DeInit
 * removes the same listeners. OnPanelShow reads the chapter for the player's tier, hides all map
 * regions, then calls Setmap to reveal them. Without a main quest, every chapter point region is
 * shown and the bouncing marker is hidden. Otherwise regions are revealed in chapter order up to
 * the current point, which gets a clickable button that opens NodesPanel and the bouncing marker.
 * A non-empty scene name passed as data swaps the marker sprites and moves the marker above the
 * camp button.
 */
namespace SoltaDor
{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;
    using UniCore;

    public class AreaMapCtrl : BaseCtrl
    {
        private AreaMapPanel m_panel;
        private ConfQuestChapter chapconf;

        public override void DeInit()
        {
            base.DeInit();
            // Removal mirrors Init, so the controller receives no map events after teardown.
            Messenger<bool>.RemoveListener(EventId.SetMapPointRed, SetPointRed);
            Messenger<bool>.RemoveListener(EventId.SetMapExit, SetEscUi);
        }

        public override void Init()
        {
            base.Init();
            Messenger<bool>.AddListener(EventId.SetMapPointRed, SetPointRed);
            Messenger<bool>.AddListener(EventId.SetMapExit, SetEscUi);

            // This cached panel is used directly by every handler below.
            m_panel = Panel as AreaMapPanel;
        }

        //解锁地图显示解锁
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            string SceneName = data as string;
            // HasData is true when data is null or empty, so !HasData means a scene name was
            // supplied.
            bool HasData = string.IsNullOrEmpty(SceneName);

            //如果此节点上面有任务
            if (PlayerTaskModel.Instance.HasFirstTask())
            {
                //根据当前邮戳任务，设置地图上的红点
                Messenger<int>.Broadcast(EventId.SetMapRedPoint, PlayerTaskModel.Instance.Point);
            }
            GameLog.LandaVel.Debug("目前进行到的层级{0}" ,PlayerModel.Instance.humanInfo.tierId);
            GameLog.LandaVel.Debug("目前进行到的任务{0}"  ,PlayerModel.Instance.TaskiD);
            GameLog.LandaVel.Debug("目前进行到的节点{0}", PlayerTaskModel.Instance.Point);
            // The chapter is looked up by tierId, and its point list drives Setmap.
            chapconf = ConfQuestChapter.Get(PlayerModel.Instance.humanInfo.tierId);
            m_panel.m_title.text = chapconf.desc;
            // All regions start hidden, and Setmap re-enables only the ones it needs.
            for (int i = 0; i < m_panel.m_mapbg.childCount; i++)
            {
                m_panel.m_mapbg.GetChild(i).gameObject.SetActive(false);
            }
            // Without a main quest, the map shows every point and returns before the marker
            // sprites are set.
            if (!TaskModule.Instance.IsMainIdExist())
            {
                Setmap(PlayerTaskModel.Instance.Point, true);
                return;
            }

            Setmap(PlayerTaskModel.Instance.Point);
            var image = m_panel.m_point.GetComponent<Image>();
            var Anim = m_panel.m_point.GetChild(0).GetComponent<Image>();


            // With a scene name, the marker uses Mark and Mark02; without one, it uses "Mark 1"
            // and Mark01.
            string path = (!HasData) ? "btn_Areamap_Mark" : "btn_Areamap_Mark 1";
            string logo = (!HasData) ? "btn_Areamap_Mark02" : "btn_Areamap_Mark01";

            ImageLoader.LoadSprite(path, image);
            ImageLoader.LoadSprite(logo, Anim);


            // The marker moves to the camp only when a scene name was passed.
            if (!HasData)
            {
                SetTranTask();
            }
        }



        private void SetTranTask()
        {
            //关闭之前城市和线的状态
            for (int i = 0; i < m_panel.m_mapbg.childCount; i++)
            {
                // Region buttons that Setmap left visible are disabled so they no longer respond
                // to clicks.
                if (m_panel.m_mapbg.GetChild(i).gameObject.activeInHierarchy)
                {
                    m_panel.m_mapbg.GetChild(i).GetComponent<Button>().enabled = false;
                }
            }
            m_panel.m_point.gameObject.SetActive(true);

            // Killing the marker's tweens before repositioning it stops the previous bounce loop
            // from stacking with the new one.
            DOTween.Kill(m_panel.m_point);
            m_panel.m_point.localPosition = new Vector3(m_panel.m_camp.transform.localPosition.x, m_panel.m_camp.transform.localPosition.y + 155, m_panel.m_camp.transform.localPosition.z);
            // A relative move of -25 on Y over 1 s, looping yoyo forever and shaped by m_aniCurve;
            // starting 155 above the target, the marker bobs between 155 and 130 above it.
            var tweener = m_panel.m_point.DOLocalMoveY(-25, 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
            tweener.SetEase(m_panel.m_aniCurve);
        }

        //位置是客户端使用的！一开始都关闭，如果打开，更改底图区域和节点开关
        private void Setmap(int m_repid, bool HasCross = false)
        {
            GameLog.LandaVel.Debug($"节点ID{m_repid}");

            m_panel.m_point.gameObject.SetActive(!HasCross);

            //如果有断桥 则解锁此Point下的pos id所有节点 并把地图底图信息打开
            if (HasCross)
            {
                // The position is 1-based into the m_mapbg children, and every chapter point is
                // labelled and shown.
                for (int i = 0; i < chapconf.point.Length; i++)
                {
                    var conPoint = ConfQuestPoint.Get(chapconf.point[i]);
                    var parent = m_panel.m_mapbg.GetChild(conPoint.position - 1);
                    //根据断桥名字字符串再发对应
                    parent.GetComponentInChildren<Text>().text = conPoint.mapName;
                    parent.gameObject.SetActive(true);
                }
                return;
            }
            // Points are walked in chapter order, and earlier points are shown with their buttons
            // disabled. The loop returns at the point whose sn matches, so later points stay
            // hidden.
            for (int i = 0; i < chapconf.point.Length; i++)
            {
                var conPoint = ConfQuestPoint.Get(chapconf.point[i]);
                if (m_repid == conPoint.sn)
                {
                    var realMapImg = m_panel.m_mapbg.GetChild(conPoint.position - 1).GetComponentInChildren<Button>();
                    realMapImg.GetComponentInChildren<Text>().text = conPoint.mapName;
                    // Clearing the listeners first keeps repeated shows from adding OnClickDown
                    // more than once.
                    realMapImg.onClick.RemoveAllListeners();
                    realMapImg.onClick.AddListener(OnClickDown);
                    realMapImg.enabled = true;
                    realMapImg.gameObject.SetActive(true);

                    DOTween.Kill(m_panel.m_point);
                    m_panel.m_point.localPosition = new Vector3(realMapImg.transform.localPosition.x, realMapImg.transform.localPosition.y + 155, realMapImg.transform.localPosition.z);
                    var tweener = m_panel.m_point.DOLocalMoveY(-25, 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
                    tweener.SetEase(m_panel.m_aniCurve);
                    return;
                }
                //如果不存在位置 报错
                else
                {
                    if (m_panel.m_mapbg.GetChild(conPoint.position - 1) == null)
                    {
                        GameLog.LandaVel.Error("节点位置越界" + (conPoint.position - 1));
                        return;
                    }
                    var pare = m_panel.m_mapbg.GetChild(conPoint.position - 1);
                    pare.GetComponentInChildren<Button>().enabled = false;
                    pare.GetComponentInChildren<Text>().text = conPoint.mapName;

                    pare.gameObject.SetActive(true);
                }
            }
        }

        public void OnClickDown()
        {
            Singleton<PanelManager>.Instance.Open<NodesPanel>();
        }
        public void CloseThePanel()
        {
            //处在主城则直接关闭，如果不在则跳转
            if (SceneModule.Instance.IsInMainTownMap)
            {
                ClosePanel();
            }
            else
            {
                TaskModule.Instance.LoadToMainTown();
            }
        }
        private void SetPointRed(bool can)
        {
            // The red point starts hidden and is turned on for any task that has open points.
            m_panel.m_redpoint.SetActive(false);
            //关闭打开情况，有任务且无奖励 打开红点，有任务有奖励 闪烁红点
            if (PlayerTaskModel.Instance.TaskData.Count > 0)
            {
                for (int i = 0; i < PlayerTaskModel.Instance.TaskData.Count; i++)
                {
                    //各地图开放的任务点
                    if (PlayerTaskModel.Instance.TaskData[i].canpoint.Count>0)
                    {
                        // When can is false, the dot hides now and a one-second callback shows it
                        // again; one callback is scheduled for each matching task.
                        if (can)
                        {
                            m_panel.m_redpoint.SetActive(true);
                        }
                        else
                        {
                            m_panel.m_redpoint.SetActive(false);
                            //防止点开切cg时 红点重新出现
                            ApplicationMgr.Get().ScheduleCallback(1f, false, delegate (object d)
                            {
                                m_panel.m_redpoint.SetActive(true);
                            }, null);

                        }
                    }
                }
            }
        }
        //一进地图关闭，开启对应城市菜单
        private void SetEscUi(bool ison)
        {
            m_panel.m_escui.SetActive(ison);
            // Hiding the exit UI also closes MainTaskPanel if it is open.
            if (!ison && Singleton<PanelManager>.Instance.IsPanelOpen<MainTaskPanel>())
            {
                Singleton<PanelManager>.Instance.Close<MainTaskPanel>();
            }
        }
    }
}
