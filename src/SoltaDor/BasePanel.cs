/*
 * Base MonoBehaviour for UI panels. Awake reparents the panel under its layer's canvas, creates a
 * controller named by the PanelCtrlType attribute, runs OnInit and broadcasts PanelStart. Open
 * starts a coroutine that may preload the UI scene and wait for the controller's data before
 * calling Show(true); Close cancels any pending open and hides. Show notifies PanelManager, the
 * controller and Messenger listeners on every call, but toggles children and the UI scene only
 * when visibility changes. OnDestroy hides a visible panel before tearing down the controller.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// UI窗口基类</summary>
    public class BasePanel : MonoBehaviour
    {
        /// <summary>
        /// 窗口显隐</summary>
        protected bool m_visible = false;

        /// <summary>
        /// 窗口的操作器</summary>
        protected BaseCtrl m_ctrl = null;

        /// <summary>
        /// 该窗口关联的UI场景，如title_ui.unity3d</summary>
        protected string m_sceneName = null;

        protected PanelLayer m_layer = PanelLayer.Window;

        /// <summary>
        /// 打开窗口的协程，在Open和Close里面停止</summary>
        protected Coroutine m_waitForOpen = null;

        /// <summary>
        /// 窗口是否显示</summary>
        public bool Visible
        {
            get { return m_visible; }
        }

        public PanelLayer Layer
        {
            set
            {
                // Only a real change reparents, so assigning the current layer does nothing.
                if (m_layer != value)
                {
                    m_layer = value;
                    MoveToCanvas();
                }
            }
            get { return m_layer; }
        }

        public string SceneName
        {
            get { return m_sceneName; }
        }

        /// <summary>
        ///  动态挂载脚本时调用</summary>
        protected virtual void Awake()
        {
            // Outside gameplay nothing is set up, so m_ctrl stays null and no PanelStart is
            // broadcast.
            if (!Main.IsGaming)
            {
                return;
            }
            // 把窗口挂载到层级结点下
            MoveToCanvas();
            // 为窗口添加操作器
            object[] objs = GetType().GetCustomAttributes(typeof(PanelCtrlType), false);
            if (objs != null && objs.Length > 0)
            {
                // Only the first attribute is used; Activator.CreateInstance needs CtrlType to
                // have a public parameterless constructor.
                PanelCtrlType panelCtrltAttr = objs[0] as PanelCtrlType;
                m_ctrl = Activator.CreateInstance(panelCtrltAttr.CtrlType) as BaseCtrl;
                // Panel is assigned before Init so the controller can reach the panel during
                // initialisation.
                m_ctrl.Panel = this;
                m_ctrl.Init();
            }
            // 窗口的关联的显示初始化
            OnInit();
            // 广播窗口控制器启动
            Messenger<BasePanel>.Broadcast(PBEvent.PanelStart, this);
        }

        protected virtual void OnDestroy()
        {
            if (!Main.IsGaming)
            {
                return;
            }
            // Hiding first means PanelManager, the controller and listeners get the hide
            // notifications before DeInit and PanelDestroy.
            if (Visible)
            {
                Show(false);
            }

            if (m_ctrl != null)
            {
                m_ctrl.DeInit();
            }
            // 窗口的关联的显示逆初始化
            OnDeInit();
            // 广播窗口控制器销毁
            Messenger<BasePanel>.Broadcast(PBEvent.PanelDestroy, this);
        }

        protected virtual void Update()
        {
            if (m_ctrl != null)
            {
                m_ctrl.Update();
            }
        }

         public void Open(object data = null)
        {
            // A new Open cancels an earlier pending one, so only the latest data is shown.
            if (m_waitForOpen != null)
            {
                StopCoroutine(m_waitForOpen);
            }
            // Coroutines cannot start on an inactive object, so Open on an inactive panel does
            // nothing.
            if (gameObject.activeInHierarchy)
            {
                m_waitForOpen = StartCoroutine(WaitForOpen(data));
            }
        }


        public void Close()
        {
            if (m_waitForOpen != null)
            {
                StopCoroutine(m_waitForOpen);
                m_waitForOpen = null;
            }
            Show(false);
        }

        private IEnumerator WaitForOpen(object data)
        {
            if (NeedPreloadResource)
            {
                // 异步加载场景
                yield return WaitForPreloadResourse(data);
            }
            // A true result means the data is still coming; the panel waits until
            // IsPanelDataReady. A false result shows the panel at once.
            if (m_ctrl != null && m_ctrl.RequestPanelData(data))
            {
                yield return new WaitUntil(() => { return m_ctrl.IsPanelDataReady();});
            }
            // 显示窗口，广播窗口显示信息
            Show(true, data);
            // Cleared so a later Open or Close does not try to stop a finished coroutine.
            m_waitForOpen = null;
            yield return null;
        }

        /// <summary>
        ///  显示或隐藏窗口</summary>
        private void Show(bool visible, object data = null)
        {
            // A repeated Show(true) skips re-toggling children but still repeats the notifications
            // and passes the new data to the controller.
            if (visible != m_visible)
            {
                m_visible = visible;
                // 显隐子节点
                ShowImp(visible);
            }

            // 广播窗口显隐状态
            if(visible)
            {
                // 打开当前窗口，如果有互斥的，关闭其它窗口
                Singleton<PanelManager>.Instance.OnPanelShow(this);
                // 广播窗口显示
                if (m_ctrl != null)
                {
                    m_ctrl.OnPanelShow(data);
                }
                Messenger<BasePanel>.Broadcast(PBEvent.PanelShow, this);
            }
            else
            {
                Singleton<PanelManager>.Instance.OnPanelHide(this);
                // 广播窗口隐藏
                if (m_ctrl != null)
                {
                    m_ctrl.OnPanelHide();
                }
                Messenger<BasePanel>.Broadcast(PBEvent.PanelHide, this);
            }
        }

        public void ShowImp(bool visible)
        {
            // Only children are toggled; the panel's own GameObject stays active, so Update and
            // coroutines keep running while hidden.
            for (int ci = 0;ci < transform.childCount;ci++)
            {
                transform.GetChild(ci).gameObject.SetActive(visible);
            }
            // 显隐UI场景
            if (!string.IsNullOrEmpty(m_sceneName))
            {
                SceneModule.Instance.ShowUIScene(m_sceneName, visible);
                if (m_ctrl != null)
                {
                    m_ctrl.OnUISceneShow(visible);
                }
            }
            // 显示UI文字
            if (visible)
            {
                // Texts are refreshed each time the panel turns visible here.
                OnSetText();
            }

        }

        /// <summary>
        ///  同步图层到画布中</summary>
        private void MoveToCanvas()
        {
            Canvas targetL = null;
            // Without the layer dictionary the panel keeps its current parent.
            if (Singleton<PanelManager>.Instance.LayerCanvasDict == null)
            {
                return; // 编辑器模式两个对象完成不加载导致出错
            }
            if (Singleton<PanelManager>.Instance.LayerCanvasDict.TryGetValue(Layer, out targetL))
            {
                transform.SetParent(targetL.transform, false);
            }
        }

        /// <summary>
        ///  动态处理面板中带PanelTextAttr标签的文字</summary>
        public virtual void OnSetText()
        {
            // GetFields() returns only public fields, and the check below needs the exact type
            // Text, so private fields and Text subclasses are skipped.
            FieldInfo[] fieldInfos = GetType().GetFields();
            foreach (FieldInfo info in fieldInfos)
            {
                if (info.FieldType == typeof(Text))
                {
                    object[] objs = info.GetCustomAttributes(typeof(PanelTextAttr), false);
                    if (objs != null && objs.Length > 0)
                    {
                        PanelTextAttr panelTextAttr = objs[0] as PanelTextAttr;
                        // MsgId from the field's attribute selects the message that SysMsgManager
                        // puts into that Text.
                        SysMsgManager.SetText(info.GetValue(this) as Text, panelTextAttr.MsgId);
                    }
                }
            }
        }

        /// <summary>
        ///  子类的初始化</summary>
        protected virtual void OnInit()
        {
            
        }

        protected virtual void OnDeInit()
        {

        }

        protected virtual bool NeedPreloadResource
        {
            get
            {
                // By default a panel waits for preloading only when it has a UI scene name.
                return !string.IsNullOrEmpty(m_sceneName);    
            }
        }

        protected virtual IEnumerator WaitForPreloadResourse(object data)
        {
            // Subclasses can override this to load further resources; Open shows the panel only
            // after it finishes.
            yield return SceneModule.Instance.LoadUIScene(m_sceneName);
        }
    }
}
