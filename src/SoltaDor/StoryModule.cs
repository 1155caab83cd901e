/*
 * Plays scripted story sequences in response to game events such as entering or ending a rep,
 * starting or ending a zone wave, quest or chapter, or a story option. At load time, the first
 * entry of each configured sequence is indexed by its trigger type. When an event arrives, a
 * handler looks for a matching entry and passes it to onStoryTrigger. That method follows the
 * nextSn chain into a list, preloads each image and starts playback. PlayNextStoryItem then shows
 * items one by one according to showType until the list runs out. StopStory then resumes the
 * stage, restores the canvases and broadcasts StoryStop.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UniCore;
using UnityEngine;

namespace SoltaDor
{
    public class StoryModule : BaseModule
    {
        /// <summary>
        /// Set by Init; other code reaches the module through this static rather than holding a
        /// reference.
        /// </summary>
        public static StoryModule Instance;

        /// <summary>
        /// The item being shown; it is cleared by StopStory, and onStoryTrigger ignores a request
        /// for the story held here.
        /// </summary>
        private ConfStory m_curConfStory;
        /// <summary>
        /// The whole sequence built by following nextSn from the triggered first entry, in play
        /// order.
        /// </summary>
        private List<ConfStory> m_lstCurStorys;
        /// <summary>
        /// Index of the next item to show in m_lstCurStorys, not of the one on screen;
        /// PlayNextStoryItem reads and then increments it.
        /// </summary>
        private int m_CurIdx;
        /// <summary>
        /// Set when an enter-rep story starts, so that the rep name panel waits until StopStory
        /// instead of appearing over the story.
        /// </summary>
        private bool m_ShowRepName;
        /// <summary>
        /// Maps a trigger type to the sequence-opening entries with that type, in config order.
        /// </summary>
        private Dictionary<int, List<ConfStory>> m_dictStoryConf;
        /// <summary>
        /// The rep sn from the last enter or before-enter event; ShowRepName uses it to look up the
        /// name.
        /// </summary>
        private int m_repSn;
        private bool _isPlaying;
        
        public bool isPlaying
        {
            get { return _isPlaying; }
            set { _isPlaying = value; }
        }

        /// <summary>
        /// True while a story plays, except when the current item has showType 9; playStory uses it
        /// to decide whether to hide canvases and pause the stage.
        /// </summary>
        public bool isPause
        {
            get
            {
                if (isPlaying)
                {
                    if (m_curConfStory != null && m_curConfStory.showType == 9)
                        return false;
                    return true;
                }
                else
                    return false;
            }
        }

        public ConfStory curConfStory
        {
            get { return m_curConfStory; }
        }

        /// <summary>
        /// Rebuilds the index from ConfStory.array. Only entries flagged ifFirstSn are kept,
        /// because later items are reached through nextSn. Config order is preserved, so the
        /// trigger handlers, which stop at the first match, pick the earliest matching entry.
        /// </summary>
        public void ReloadConf()
        {
            if (m_dictStoryConf == null)
            {
                m_dictStoryConf = new Dictionary<int, List<ConfStory>>();
            }
            else
            {
                m_dictStoryConf.Clear();
            }

            var conf = ConfStory.array;
            for (int i = 0; i < conf.Count; i++)
            {
                var story = conf[i];
                if (story.ifFirstSn)
                {
                    List<ConfStory> list;
                    m_dictStoryConf.TryGetValue(story.triggerType, out list);
                    if (list == null)
                    {
                        list = new List<ConfStory>();
                        m_dictStoryConf.Add(story.triggerType, list);
                    }

                    list.Add(story);
                }
            }
        }

        /// <summary>
        /// Registers ten event handlers; DeInit removes the same ten, so the two lists must be kept
        /// in step.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Instance = this;
            Enable = true;
            ReloadConf();
            Messenger<int>.AddListener(MessengerEvent.TriggerEnterRep, onTriggerEnterRep);
            Messenger<int>.AddListener(MessengerEvent.TriggerEndRep, onTriggerEndRep);
            Messenger<int, int>.AddListener(MessengerEvent.TriggerStartZone, onTriggerStartZone);
            Messenger<int, int>.AddListener(MessengerEvent.TriggerStopZone, onTriggerStopZone);
            Messenger<int>.AddListener(MessengerEvent.TriggerStartQuest, onTriggerStartQuest);
            Messenger<int>.AddListener(MessengerEvent.TriggerEndQuest, onTriggerEndQuest);
            Messenger<int>.AddListener(MessengerEvent.StoryOption, onStoryOption);
            Messenger<int>.AddListener(MessengerEvent.TriggerStartChapter, onTriggerStartChapter);
            Messenger<int>.AddListener(MessengerEvent.TriggerEndChapter, onTriggerEndChapter);
            Messenger<int>.AddListener(MessengerEvent.TriggerBeforeEnterRep, onTriggerBeforeEnterRep);
        }

        /// <summary>
        /// Stores the rep sn and plays the first before-enter-rep story whose triggerValue[0]
        /// equals it. If nothing matches, TriggerFinish is broadcast at once so the caller is not
        /// left waiting.
        /// </summary>
        private void onTriggerBeforeEnterRep(int repSn)
        {
            m_repSn = repSn;
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeBeforeEnterRep, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    if (story.triggerValue.Length > 0 && story.triggerValue[0] == repSn)
                    {
                        onStoryTrigger(story);
                        isTrigger = true;
                        break;
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }
        }
        
        /// <summary>
        /// Same first-match scheme as the other single-value handlers, keyed on the chapter sn in
        /// triggerValue[0].
        /// </summary>
        private void onTriggerEndChapter(int chapterSn)
        {
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeEndChapter, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    if (story.triggerValue.Length > 0 && story.triggerValue[0] == chapterSn)
                    {
                        onStoryTrigger(story);
                        isTrigger = true;
                        break;
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }
        }
        
        private void onTriggerStartChapter(int chapterSn)
        {
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeStartChapter, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    if (story.triggerValue.Length > 0 && story.triggerValue[0] == chapterSn)
                    {
                        onStoryTrigger(story);
                        isTrigger = true;
                        break;
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }
        }
        
        /// <summary>
        /// Clearing isPlaying first makes onStoryTrigger take its rebuild path, so the chosen story
        /// replaces the sequence now playing instead of being dropped. No StopStory runs for the
        /// old sequence.
        /// </summary>
        private void onStoryOption(int storySn)
        {
            ConfStory story = ConfStory.Get(storySn);
            if (story == null)
                return;
            isPlaying = false;
            onStoryTrigger(story);
        }

        /// <summary>
        /// Unlike the other handlers, this one also controls the rep name panel. When a story
        /// matches, the panel is deferred through m_ShowRepName until the story stops. When none
        /// matches, the panel is shown right away, before TriggerFinish.
        /// </summary>
        private void onTriggerEnterRep(int repSn)
        {
            m_repSn = repSn;
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeEnterRep, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    if (story.triggerValue.Length > 0 && story.triggerValue[0] == repSn)
                    {
                        onStoryTrigger(story);
                        isTrigger = true;
                        m_ShowRepName = true;
                        break;
                    }
                }
            }

            if (!isTrigger)
            {
                ShowRepName();
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }
        }

        private void onTriggerEndRep(int repSn)
        {
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeEndRep, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    if (story.triggerValue.Length > 0 && story.triggerValue[0] == repSn)
                    {
                        onStoryTrigger(story);
                        isTrigger = true;
                        break;
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }
        }

        private void onTriggerStartZone(int zoneSn, int waveIndex)
        {
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeStartZone, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    // Zone stories need at least three values, {rep sn, zone sn, wave index}. For
                    // example, {5, 2, 1} fires only when the current rep is 5, the zone is 2 and
                    // the wave index is 1. Shorter arrays are skipped.
                    if (story.triggerValue.Length > 2)
                    {
                        // Without a current rep config, no zone story can match, and the handler
                        // falls through to TriggerFinish.
                        if (SceneModule.Instance.CfgRep != null)
                        {
                            if (story.triggerValue[0] == SceneModule.Instance.CfgRep.sn 
                                && story.triggerValue[1] == zoneSn 
                                && story.triggerValue[2] == waveIndex)
                            {
                                onStoryTrigger(story);
                                isTrigger = true;
                                break;
                            }
                        }
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }
        }

        /// <summary>
        /// Matches on the same three values as onTriggerStartZone, but starts the story through a
        /// scheduled callback.
        /// </summary>
        private void onTriggerStopZone(int zoneSn, int waveIndex)
        {
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeEndZone, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var conf = list[i];
                    if (conf.triggerValue.Length > 2)
                    {
                        if (SceneModule.Instance.CfgRep != null)
                        {
                            if (conf.triggerValue[0] == SceneModule.Instance.CfgRep.sn 
                                && conf.triggerValue[1] == zoneSn 
                                && conf.triggerValue[2] == waveIndex)
                            {
                                //播放剧情前进行延迟0.6s处理
                                ApplicationMgr.Get().ScheduleCallback(0.6f, false, (a) =>
                                {
                                    onStoryTrigger(conf);
                                });
                                // Set before the callback fires, so TriggerFinish is not broadcast
                                // even though the story only begins after the delay.
                                isTrigger = true;
                                break;
                            }
                        }
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }
        }

        /// <summary>
        /// The first start-quest story whose triggerValue[0] equals the quest sn wins; the rest are
        /// not checked.
        /// </summary>
        private void onTriggerStartQuest(int questSn)
        {
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeStartQuest, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    if (story.triggerValue.Length > 0 
                        && story.triggerValue[0] == questSn)
                    {
                        onStoryTrigger(story);
                        isTrigger = true;
                        break;
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }

        }

        private void onTriggerEndQuest(int questSn)
        {
            bool isTrigger = false;
            List<ConfStory> list;
            m_dictStoryConf.TryGetValue(StoryConst.StoryTriggerTypeEndQuest, out list);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var story = list[i];
                    if (story.triggerValue.Length > 0 
                        && story.triggerValue[0] == questSn)
                    {
                        onStoryTrigger(story);
                        isTrigger = true;
                        break;
                    }
                }
            }

            if (!isTrigger)
            {
                Messenger.Broadcast(MessengerEvent.TriggerFinish);
            }

        }

        /// <summary>
        /// Shared entry point for every trigger. A null story is ignored, and so is the story
        /// already current. While a sequence plays, the new story is dropped: the list is untouched
        /// and nothing starts. Otherwise the list is rebuilt from this story.
        /// </summary>
        private void onStoryTrigger(ConfStory confStory)
        {
            if (confStory == null)
            {
                return;
            }

            if (confStory == m_curConfStory)
            {
                return;
            }

            if (m_lstCurStorys == null)
            {
                m_lstCurStorys = new List<ConfStory>();
            }
            
            if (isPlaying)
            {
                var sn = 0;
                if (m_curConfStory != null)
                {
                    sn = m_curConfStory.sn;
                }   
            }
            else
            {
                m_lstCurStorys.Clear();
                m_lstCurStorys.Add(confStory);

                PreLoadRes(confStory);

                // Walks the chain until nextSn is 0. For example, 101 (nextSn 102) then 102
                // (nextSn 0) gives the list [101, 102], and both get their images preloaded before
                // anything is shown.
                while (confStory.nextSn != 0)
                {
                    confStory = ConfStory.Get(confStory.nextSn);
                    PreLoadRes(confStory);
                    m_lstCurStorys.Add(confStory);
                }

                playStory();
            }
        }

        /// <summary>
        /// Starts loading the item's sprite ahead of display, but only when the item names a
        /// resource.
        /// </summary>
        void PreLoadRes(ConfStory conf)
        {
            if (conf.resource != string.Empty)
            {
                ImageLoader.LoadSprite(conf.resource);
            }
        }

        /// <summary>
        /// Public entry for playing a story by sn. An unknown sn is logged as an error and nothing
        /// plays. A known sn goes through the same checks as event triggers, so it is ignored while
        /// another story plays.
        /// </summary>
        public void PlayStory(int storySn)
        {
            ConfStory storyConf = ConfStory.Get(storySn);
            if (storyConf == null)
            {
                GameLog.ElviVo.Error("剧情ID不存在:{0}", storySn);
                return;
            }

            GameLog.ElviVo.Debug("播放剧情ID:{0}", storySn);
            onStoryTrigger(storyConf);
        }

        /// <summary>
        /// Requires m_lstCurStorys to be filled. The pause check comes after the first item is
        /// shown, so it reflects that item. If the first item has showType 9, or a run of failed
        /// NPC bubbles reaches StopStory and clears isPlaying, no canvases are hidden and the stage
        /// keeps running.
        /// </summary>
        void playStory()
        {
            m_CurIdx = 0;
            isPlaying = true;
            Messenger.Broadcast(MessengerEvent.StoryStart);
            PlayNextStoryItem();

            if (isPause)
            {
                Singleton<PanelManager>.Instance.HideAllCanvas(PanelLayer.Plot);
                if (StageObject.Instance != null)
                {
                    StageObject.Instance.PauseAll();
                }
            }
        }

        /// <summary>
        /// Shows the item at m_CurIdx and advances the index. Once the list is used up, it stops
        /// the story instead. It is public so that the code showing an item can ask for the next
        /// one.
        /// </summary>
        public void PlayNextStoryItem()
        {
            if (m_CurIdx < m_lstCurStorys.Count)
            {
                m_curConfStory = m_lstCurStorys[m_CurIdx++];

                // These showType values are shown in StoryPanel, with the item passed to the
                // panel.
                if (m_curConfStory.showType == 1 || m_curConfStory.showType == 4 
                    || m_curConfStory.showType == 5 || m_curConfStory.showType == 6
                    || m_curConfStory.showType == 7 || m_curConfStory.showType == 10
                    || m_curConfStory.showType == 11
                    )
                {
                    Singleton<PanelManager>.Instance.Open<StoryPanel>(m_curConfStory);
                }
                else if (m_curConfStory.showType == 3 || m_curConfStory.showType == 9)
                {
                    Messenger.AddListener(MessengerEvent.StoryBubbleShowOver, OnMonsterShowOver);
                }
                else if (m_curConfStory.showType == 8)
                {
                    if (!CanvasStageHelper.Instance.AddNPCStoryBubble(m_curConfStory))
                    {
                        GameLog.ElviVo.Debug("找不到对应的NPC id{0}", m_curConfStory.showValue);
                        PlayNextStoryItem();
                    }
                }
                else
                {
                    Singleton<PanelManager>.Instance.Close<StoryPanel>();
                }
                
                // While TimeDragonPanel is open, each item shown sends it false on the swipe
                // event.
                if (Singleton<PanelManager>.Instance.IsPanelOpen<TimeDragonPanel>())
                {
                    Messenger<bool>.Broadcast(MessengerEvent.TimeDragonOnSwipe,false);
                }
            }
            else
            {
                StopStory();
            }
        }

        /// <summary>
        /// Removes itself first, so each monster-bubble item reacts to a single
        /// StoryBubbleShowOver. If no matching monster bubble can be added, it moves on to the next
        /// item so the sequence does not stall.
        /// </summary>
        void OnMonsterShowOver()
        {
            Messenger.RemoveListener(MessengerEvent.StoryBubbleShowOver, OnMonsterShowOver);
            if (!CanvasStageHelper.Instance.AddStoryBubble(m_curConfStory))
            {
                GameLog.ElviVo.Debug("找不到对应的怪物id{0}", m_curConfStory.showValue);
                PlayNextStoryItem();
            }
        }

        /// <summary>
        /// The isPlaying guard makes a repeated stop harmless. The stage is resumed only inside a
        /// rep map, even though playStory may pause it elsewhere.
        /// </summary>
        void StopStory()
        {
            if (!isPlaying)
            {
                return;
            }
            isPlaying = false;

            if (SceneModule.Instance.IsInRepMap)
            {
                if(StageObject.Instance != null)
                StageObject.Instance.ContinueAll();
            }
            
            if(m_ShowRepName)
            {
                ShowRepName();
            }
            
            Singleton<PanelManager>.Instance.ShowAllCanvas();

            Messenger.Broadcast(MessengerEvent.StoryStop);
            // Cleared last, so the same first story can be triggered again; onStoryTrigger rejects
            // only a story equal to this field.
            m_curConfStory = null;
            GameLog.ElviVo.Debug("剧情播放完毕:");
        }
        
        /// <summary>
        /// Clears the deferred flag first, whether or not a panel opens. A rep sn of 0 or less, or
        /// an unknown rep, shows nothing. Reps with needFight use RepNamePanel and the others use
        /// RepName2Panel, each given the rep name.
        /// </summary>
        void ShowRepName()
        {
            m_ShowRepName = false;
            if (m_repSn > 0)
            {
                var repConf = ConfRep.Get(m_repSn);
                if (repConf != null)
                {
                    if (repConf.needFight)
                    {
                        var conf = ConfRep.Get(m_repSn);
                        Singleton<PanelManager>.Instance.Open<RepNamePanel>(conf.name);
                    }
                    else
                    {
                        var conf = ConfRep.Get(m_repSn);
                        Singleton<PanelManager>.Instance.Open<RepName2Panel>(conf.name);
                    }
                }
            }
        }
        
        public override void DeInit()
        {
            base.DeInit();
            Messenger<int>.RemoveListener(MessengerEvent.TriggerEnterRep, onTriggerEnterRep);
            Messenger<int>.RemoveListener(MessengerEvent.TriggerEndRep, onTriggerEndRep);
            Messenger<int, int>.RemoveListener(MessengerEvent.TriggerStartZone, onTriggerStartZone);
            Messenger<int, int>.RemoveListener(MessengerEvent.TriggerStopZone, onTriggerStopZone);
            Messenger<int>.RemoveListener(MessengerEvent.TriggerStartQuest, onTriggerStartQuest);
            Messenger<int>.RemoveListener(MessengerEvent.TriggerEndQuest, onTriggerEndQuest);
            Messenger<int>.RemoveListener(MessengerEvent.StoryOption, onStoryOption);
            Messenger<int>.RemoveListener(MessengerEvent.TriggerStartChapter, onTriggerStartChapter);
            Messenger<int>.RemoveListener(MessengerEvent.TriggerEndChapter, onTriggerEndChapter);
            Messenger<int>.RemoveListener(MessengerEvent.TriggerBeforeEnterRep, onTriggerBeforeEnterRep);
        }
    }
}
