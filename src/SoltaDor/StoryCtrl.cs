/*
 * Shows one configured story entry at a time in a story panel and moves to the next entry on click
 * or at the end of the story. OnPanelShow takes a ConfStory and turns on the layout that matches
 * its showType. It starts typed-out text, fades, sprite loads and a voice clip, then after a delay
 * it enables the full-screen button and lists up to three options. A click with no options stops
 * the voice and asks StoryModule for the next item. The OnPlayStoryOver message plays a closing
 * tween for some showTypes, and the panel closes when that tween ends. Hiding the panel broadcasts
 * the finished entry's sn and clears both stored entries.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{

    public class StoryCtrl : BaseCtrl
    {
        private StoryPanel m_panel;
        private ConfStory m_confStory;
        /// <summary>
        /// Holds the entry shown before the current one, but only when that entry was a dialogue
        /// (showType 1); otherwise null. ShowDialogue uses it to animate between the player side
        /// and the NPC side.
        /// </summary>
        private ConfStory m_preConfStory;
        private AudioSource m_audio;
        /// <summary>
        /// Set by OnPlayStoryOver and reset by OnPanelShow. OnOver closes the panel only while this
        /// is true.
        /// </summary>
        private bool m_isOver;
        /// <summary>
        /// Text read by the delayed callback in StarTextAni, so it must still hold the current
        /// content when that callback fires.
        /// </summary>
        private string m_strContent;
        /// <summary>
        /// Duration in seconds of the typed text, and the default delay before clicks and options
        /// are enabled.
        /// </summary>
        private float m_maxTimes = 0.5f;

        public StoryCtrl()
        {

        }

        public override void Init()
        {
            base.Init();

            m_isOver = false;
            m_panel = Panel as StoryPanel;
            m_panel.Layer = PanelLayer.Plot;

            // Registered here and removed in DeInit, so story-over messages reach this controller
            // only between the two calls.
            Messenger.AddListener(EMessengerType.OnPlayStoryOver, OnPlayStoryOver);
        }

        public override void DeInit()
        {
            base.DeInit();

            Messenger.RemoveListener(EMessengerType.OnPlayStoryOver, OnPlayStoryOver);
        }

        public void OnPlayStoryOver()
        {
            m_isOver = true;

            m_panel.imgAnJiao.SetActive(false);

            // With no current entry, or a showType without a closing tween (for example 2, 5 or
            // 10), the panel closes at once through OnOver.
            if(m_confStory != null)
            {
                if (m_confStory.showType == 1)
                {
                    m_panel.layNpc.transform.DOScale(0f, 0.3f);
                    m_panel.layNpc.GetComponent<CanvasGroup>().DOFade(0.0f, 0.2f);
                    m_panel.imgPlayerBG.DOFade(0.0f, 0.2f);
                    var ani = m_panel.imgPlayerBG.transform.DOScale(0f, 0.3f);
                    m_panel.imgBlur.SetActive(false);
                    // OnOver is hooked to the 0.3s scale tween, which ends after the 0.2s fades,
                    // so the panel closes only once both animations are done.
                    ani.OnComplete(OnOver);
                    return;
                }
                else if(m_confStory.showType == 7)
                {
                    var ani = m_panel.layTips.transform.DOScale(0f, 0.3f);
                    ani.OnComplete(OnOver);
                    return;
                }
                else if (m_confStory.showType == 4)
                {
                    var ani = m_panel.layInbetweening.GetComponent<CanvasGroup>().DOFade(0f, 0.3f);
                    ani.OnComplete(OnOver);
                    return;
                }
                else if (m_confStory.showType == 6)
                {
                    var ani = m_panel.layDark.GetComponent<CanvasGroup>().DOFade(0f, 0.3f);
                    ani.OnComplete(OnOver);
                    return;
                }
                else if(m_confStory.showType == 11)
                {
                    var ani = m_panel.layChapter.GetComponent<CanvasGroup>().DOFade(0f, 0.3f);
                    ani.OnComplete(OnOver);
                    return;
                }
            }

            OnOver();
        }

        private void OnOver()
        {
            // If a new entry was shown before the closing tween finished, OnPanelShow has reset
            // the flag, and the panel stays open for that entry.
            if(m_isOver)
            {
                ClosePanel();
            }
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            if (m_confStory != null)
            {
                // Sent before the entry is cleared, so listeners get the sn of the story that just
                // finished.
                Messenger<int>.Broadcast(EMessengerType.OnStoryPlayOver, m_confStory.sn);
            }
            m_confStory = null;
            m_preConfStory = null;
            Messenger.Broadcast(EMessengerType.OnClosePlotPanel);
        }

        private string getContent()
        {
            if(m_confStory != null)
            {
                // Replaces the "#P#" marker in the configured text with the player's name, for
                // example "Hi #P#" becomes "Hi " followed by the name.
                return m_confStory.content.Replace("#P#", PlayerModel.Instance.humanInfo.name);
            }
            return string.Empty;
        }

        public override void OnPanelShow(object data)
        {
            m_isOver = false;

            base.OnPanelShow(data);

            m_panel.imgBlur.SetActive(true);

            // Saves the outgoing entry before data overwrites it. A non-dialogue entry breaks the
            // speaker chain, so it becomes null.
            if (m_confStory != null)
            {
                if (m_confStory.showType == 1)
                {
                    m_preConfStory = m_confStory;
                }
                else
                {
                    m_preConfStory = null;
                }
            }

            m_confStory = data as ConfStory;

            // Data that is not a ConfStory returns before the layouts, button, options or sound
            // are touched.
            if (m_confStory == null)
            {
                return;
            }

            // textTime is in milliseconds. For example, 1500 becomes a 1.5s typing time.
            m_maxTimes = 1f * m_confStory.textTime / 1000f;

            // These lines pick layouts by literal showType numbers, while the switch below uses
            // EStoryType values.
            m_panel.layDialogue.SetActive(m_confStory.showType == 1);
            m_panel.layVideo.SetActive(m_confStory.showType == 2);
            m_panel.layInbetweening.SetActive(m_confStory.showType == 4);
            m_panel.layAnimation.SetActive(m_confStory.showType == 5);
            m_panel.layDark.SetActive(m_confStory.showType == 6);
            m_panel.layTips.SetActive(m_confStory.showType == 7);
            m_panel.layItem.SetActive(m_confStory.showType == 10);
            m_panel.layChapter.SetActive(m_confStory.showType == 11);

            // The delay is how long the full-screen button stays disabled. Inbetweening uses a
            // fixed 1.5s, and Chapter adds 0.6s to cover its description, which starts 0.6s in.
            float delay = m_maxTimes;
            m_panel.lstOptions.gameObject.SetActive(false);
            switch (m_confStory.showType)
            {
                case (int)EStoryType.Dialogue:
                    {
                        ShowDialogue();

                        break;
                    }

                case (int)EStoryType.Video:
                    {
                        break;
                    }

                case (int)EStoryType.Inbetweening:
                    {
                        m_panel.layInbetweening.GetComponent<CanvasGroup>().alpha = 0f;
                        m_panel.layInbetweening.GetComponent<CanvasGroup>().DOFade(1f, 0.3f);
                        // The player pose sprite name is the entry name with the player's sn
                        // appended. Its native size is applied once the sprite has loaded.
                        ImageLoader.LoadSpriteAsync(m_confStory.name + PlayerModel.Instance.humanInfo.playerSn, m_panel.imgPlayerInbetweening, (spr) =>
                        {
                            m_panel.imgPlayerInbetweening.SetNativeSize();
                        }, false);
                        var trans = m_panel.imgPlayerInbetweening.rectTransform;
                        // arriveType and leaveType are used here as the x and y local position of
                        // the player image.
                        trans.localPosition = new Vector3(m_confStory.arriveType, m_confStory.leaveType, 0);
                        ImageLoader.LoadSprite(m_confStory.resource, m_panel.imgInbetweening, false);

                        StarTextAni(m_panel.labInbetContent);
                        delay = 1.5f;

                        break;
                    }

                case (int)EStoryType.Animation:
                    {
                        break;
                    }

                case (int)EStoryType.Dark:
                    {
                        m_panel.layDark.GetComponent<CanvasGroup>().alpha = 1f;
                        StarTextAni(m_panel.labDarkContent);
                        break;
                    }

                case (int)EStoryType.Tips:
                    {
                        m_panel.layTips.GetComponent<CanvasGroup>().alpha = 0f;
                        m_panel.layTips.GetComponent<CanvasGroup>().DOFade(1f, 0.3f);
                        m_panel.layTips.transform.localScale = Vector3.one;
                        StarTextAni(m_panel.labTipsContent);
                        break;
                    }

                case (int)EStoryType.GetItem:
                    {

                        ImageLoader.LoadSprite(m_confStory.resource, m_panel.imgItemIcon, false);
                        m_panel.txtItemName.text = m_confStory.content;

                        // Options appear at once for an item entry. The scheduled callback below
                        // updates the list again after the delay.
                        ShowOptions();

                        break;
                    }

                case (int)EStoryType.Chapter:
                    {
                        ShowChapter();

                        delay = m_maxTimes + 0.6f;

                        break;
                    }

            }

            m_panel.btnAll.enabled = false;
            // After the delay, clicks are enabled and the option list is filled. For entries with
            // no options, the list is shown empty.
            UniCore.ApplicationMgr.Get().ScheduleCallback(delay, false, (args)=> {
                m_panel.btnAll.enabled = true;
                ShowOptions();
            }, null);
            
            PlaySound(m_confStory.voice, m_confStory.Volume);
        }

        /// <summary>
        /// Staggers the chapter reveal: the title fades in over 0 to 0.3s, the name over 0.3 to
        /// 0.6s, and the description starts typing at 0.6s.
        /// </summary>
        private void ShowChapter()
        {
            m_panel.layChapter.GetComponent<CanvasGroup>().alpha = 1f;
            m_panel.txtChapterTitle.text = m_confStory.chapterPointName;
            m_panel.txtChapterName.text = m_confStory.name;
            // Cleared first so that StarTextAni fills in the text only when its 0.6s callback
            // runs.
            m_panel.txtChapterDesc.text = string.Empty;

            Color color = m_panel.txtChapterTitle.color;
            color.a = 0f;
            m_panel.txtChapterTitle.color = color;
            m_panel.txtChapterTitle.DOFade(1f, 0.3f);

            color = m_panel.txtChapterName.color;
            color.a = 0f;
            m_panel.txtChapterName.color = color;
            UniCore.ApplicationMgr.Get().ScheduleCallback(0.3f, false, (args) =>
            {
                m_panel.txtChapterName.DOFade(1f, 0.3f);
            }, null);

            UniCore.ApplicationMgr.Get().ScheduleCallback(0.6f, false, (args) =>
            {
                StarTextAni(m_panel.txtChapterDesc);
            }, null);

            ShowOptions();
        }

        /// <summary>
        /// Activates the list and refills it from GetOptions. It can be called more than once per
        /// entry.
        /// </summary>
        private void ShowOptions()
        {
            m_panel.lstOptions.gameObject.SetActive(true);
            m_panel.lstOptions.UpdateData(GetOptions(), null); 
        }

        /// <summary>
        /// With a ContentSizeFitter, the full text is first set transparent so the layout sizes
        /// itself to the final text. After 0.06s the fitter is turned off to freeze that size, and
        /// the text is cleared, made opaque and typed out over m_maxTimes. Without a fitter, typing
        /// starts at once.
        /// </summary>
        void StarTextAni(Text txtAni)
        {
            m_strContent = getContent();

            var contentSize = txtAni.GetComponent<ContentSizeFitter>();
            if(contentSize != null)
            {
                txtAni.text = m_strContent;
                contentSize.enabled = true;
                var color = txtAni.color;
                color.a = 0f;
                txtAni.color = color;

                UniCore.ApplicationMgr.Get().ScheduleCallback(0.06f, false, (args) =>
                {
                    contentSize.enabled = false;
                    txtAni.text = string.Empty;
                    color.a = 1f;
                    // The captured color is the local copy taken before the delay, with only its
                    // alpha restored to 1.
                    txtAni.color = color;
                    txtAni.DOText(m_strContent, m_maxTimes);

                }, null);
            }
            else
            {
                txtAni.text = string.Empty;
                txtAni.DOText(m_strContent, m_maxTimes);
            }
        }

        /// <summary>
        /// Handles player lines (name "#P#") and NPC lines. When there is no previous dialogue, the
        /// other side is hidden and this side grows from 0.8 to 1. When the previous line was the
        /// other speaker, that side stays visible but shrinks to 0.8, and this side grows in. When
        /// the same speaker continues, this side is set to scale 1 and the other side is left as it
        /// was.
        /// </summary>
        private void ShowDialogue()
        {
            m_panel.layNpc.GetComponent<CanvasGroup>().alpha = 1f;

            if (m_confStory.name.Equals("#P#"))
            {
                var color = m_panel.imgPlayerBG.color;
                color.a = 1f;
                m_panel.imgPlayerBG.color = color;
                m_panel.imgPlayerContent.gameObject.SetActive(false);
                m_panel.imgPlayerBG.gameObject.SetActive(true);
                m_panel.labPlayerName.text = PlayerModel.Instance.humanInfo.name;
                StarTextAni(m_panel.labPlayerContent);

                Vector2 size = Vector2.one;
                m_panel.imgPlayerBG.transform.localScale = size;
                if (m_preConfStory == null)
                {
                    m_panel.layNpc.gameObject.SetActive(false);
                    float scale;
                    size.x = scale = 0.8f;
                    size.y = 0.8f;
                    m_panel.imgPlayerBG.transform.localScale = size;

                    m_panel.imgPlayerBG.transform.DOScale(1f, 0.3f);
                }
                else if (m_preConfStory.showType == 1 && !m_preConfStory.name.Equals("#P#"))
                {
                    m_panel.layNpc.gameObject.SetActive(true);
                    m_panel.layNpc.transform.DOScale(0.8f, 0.3f);
                    m_panel.imgNpcContent.gameObject.SetActive(true);
                    // Tints all three NPC images gray while the player speaks over them. The NPC
                    // branch sets them back to white.
                    m_panel.imgLeftNpc.color = new Color(139f / 255f, 139f / 255f, 139f / 255f);
                    m_panel.imgRightNpc.color = new Color(139f / 255f, 139f / 255f, 139f / 255f);
                    m_panel.imgMidNpc.color = new Color(139f / 255f, 139f / 255f, 139f / 255f);
                    float scale;
                    size.x = scale = 0.8f;
                    size.y = 0.8f;
                    m_panel.imgPlayerBG.transform.localScale = size;
                    m_panel.imgPlayerBG.transform.DOScale(1f, 0.3f);
                }
            }
            else
            {
                // position 0, 1 and 2 pick the left, right and middle NPC image. Any other value
                // hides all three and loads no sprite.
                m_panel.imgLeftNpc.gameObject.SetActive(m_confStory.position == 0);
                m_panel.imgRightNpc.gameObject.SetActive(m_confStory.position == 1);
                m_panel.imgMidNpc.gameObject.SetActive(m_confStory.position == 2);
                if (m_confStory.position == 0)
                {
                    ImageLoader.LoadSpriteAsync(m_confStory.resource, m_panel.imgLeftNpc, (spr)=> {
                        m_panel.imgLeftNpc.SetNativeSize();
                    });
                }
                else if (m_confStory.position == 1)
                {
                    ImageLoader.LoadSpriteAsync(m_confStory.resource, m_panel.imgRightNpc, (spr) => {
                        m_panel.imgRightNpc.SetNativeSize();
                    });
                }
                else if (m_confStory.position == 2)
                {
                    ImageLoader.LoadSpriteAsync(m_confStory.resource, m_panel.imgMidNpc, (spr) => {
                        m_panel.imgMidNpc.SetNativeSize();
                    });
                }
                m_panel.imgNpcContent.gameObject.SetActive(false);
                m_panel.imgLeftNpc.color = Color.white;
                m_panel.imgRightNpc.color = Color.white;
                m_panel.imgMidNpc.color = Color.white;
                m_panel.layNpc.gameObject.SetActive(true);
                m_panel.labNpcName.text = m_confStory.name;
                StarTextAni(m_panel.labNpcContent); 

                Vector2 size = Vector2.one;
                m_panel.layNpc.transform.localScale = size;
                if (m_preConfStory == null)
                {
                    m_panel.imgPlayerBG.gameObject.SetActive(false);
                    float scale;
                    size.x = scale = 0.8f;
                    size.y = 0.8f;
                    m_panel.layNpc.transform.localScale = size;

                    m_panel.layNpc.transform.DOScale(1f, 0.3f);
                }
                else if (m_preConfStory.showType == 1 && m_preConfStory.name.Equals("#P#"))
                {
                    m_panel.imgPlayerBG.gameObject.SetActive(true);
                    m_panel.imgPlayerBG.transform.DOScale(0.8f, 0.3f);
                    m_panel.imgPlayerContent.gameObject.SetActive(true);
                    float scale;
                    size.x = scale = 0.8f;
                    size.y = 0.8f;
                    m_panel.layNpc.transform.localScale = size;
                    m_panel.layNpc.transform.DOScale(1f, 0.3f);
                }
            }

            PlaySound("show_dialog");
        }

        /// <summary>
        /// Adds options 1 to 3 in order, skipping any whose sn is zero or negative. For example,
        /// with sns (5, 0, 7) it returns two items, for options 1 and 3. With no current entry it
        /// returns an empty list.
        /// </summary>
        private List<StoryOptionData> GetOptions()
        {
            var items = new List<StoryOptionData>();

            if (m_confStory == null)
            {
                return items;
            }

            if (m_confStory.optionSn1 > 0)
            {
                items.Add(new StoryOptionData() { strOption = m_confStory.option1, storySn = m_confStory.optionSn1 });
            }

            if (m_confStory.optionSn2 > 0)
            {
                items.Add(new StoryOptionData() { strOption = m_confStory.option2, storySn = m_confStory.optionSn2 });
            }

            if (m_confStory.optionSn3 > 0)
            {
                items.Add(new StoryOptionData() { strOption = m_confStory.option3, storySn = m_confStory.optionSn3 });
            }

            return items;
        }

        /// <summary>
        /// An empty sound name plays nothing. A volume of -1 means the clip's volume is left
        /// unchanged.
        /// </summary>
        void PlaySound(string strSound, float volume = -1f)
        {
            if(string.IsNullOrEmpty(strSound))
            {
                return;
            }

            // The AudioBase component is added to the panel once and reused for every later sound.
            var audio = m_panel.gameObject.GetComponent<UniCore.AudioBase>();
            if(audio == null)
            {
                audio = m_panel.gameObject.AddComponent<UniCore.AudioBase>();
                audio.audioType = UniCore.AudioType.EFFECT;
            }
            SoundLoader.LoadPlotSound(strSound, (ac) => {
                audio.audioClip = ac;
                // Keeps the last played sound so that onCanvasClick can stop it when moving on.
                m_audio = UniCore.SoundManager.Get().PlaySound(audio);
                if (volume != -1)
                {
                    audio.volume = volume;
                }

            });
        }

        /// <summary>
        /// While the entry has options, canvas clicks are ignored and the story moves on only
        /// through an option.
        /// </summary>
        public void onCanvasClick()
        {
            if(GetOptions().Count > 0)
            {
                return;
            }

            if(m_audio != null)
            {
                m_audio.Stop();
            }

            StoryModule.Instance.PlayNextStoryItem();
        }
    }
}
