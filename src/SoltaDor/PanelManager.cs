/*
 * Tracks UI panels through loading, opening, showing, hiding and destruction, and maps each panel
 * layer to a scene canvas. An open request for a panel that is not loaded yet stores its data,
 * starts at most one load per type at a time, and shows a shared wait popup. OnUILoaded then
 * finishes the open. Panels report back through OnPanelShow and OnPanelHide, which keep a history
 * of Window, SubWindow and SecWindow panels, move along a queue of panels that must show one after
 * another, and apply a mode that hides every layer but one. Init fills the exempt and persistent
 * type sets, preloads persistent panels and finds the layer canvases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.EventSystems;
using UniCore;
using Object = UnityEngine.Object;

namespace SoltaDor
{
    public class PanelManager : Singleton<PanelManager>
    {
        /// <summary>
        /// Layer to canvas, filled by InitLayerCanvas from canvases named "Canvas" plus the layer
        /// name.
        /// </summary>
        Dictionary<PanelLayer, Canvas> m_layerCanvasDict;
        /// <summary>
        /// Panels registered by OpenPanel, keyed by their concrete runtime type, until OnPanelHide,
        /// Clear or ReturnToLobby removes them.
        /// </summary>
        Dictionary<Type, BasePanel> m_openedPanelDict = new Dictionary<Type, BasePanel>();
        /// <summary>
        /// Every instantiated panel keyed by concrete type, whether opened or only preloaded;
        /// FindPanel reads this map to decide whether a load is needed.
        /// </summary>
        Dictionary<Type, BasePanel> m_loadedPanelDict = new Dictionary<Type, BasePanel>();
        /// <summary>
        /// Layer kept visible by HideAllCanvas, stored as its int value; -1 means no layer is being
        /// kept and nothing is hidden on show.
        /// </summary>
        int m_leftOff = -1;
        /// <summary>
        /// Panels hidden by the left-off mode, so that ShowAllCanvas can show them again.
        /// </summary>
        Dictionary<Type, BasePanel> m_hidedPanelDict = new Dictionary<Type, BasePanel>();

        /// <summary>
        /// Types whose load is in flight; LoadUI skips a type already in this set, so repeated
        /// opens cause one load.
        /// </summary>
        HashSet<Type> m_loadingPanels = new HashSet<Type>();
        /// <summary>
        /// Data for opens requested before the panel finished loading. A null value still counts,
        /// because only the presence of the key is tested.
        /// </summary>
        Dictionary<Type, object> m_waitingOpenPanels = new Dictionary<Type, object>();
        /// <summary>
        /// Queue for OpenInOrder; only the head is opened, and the next entry opens when the head
        /// shows or is closed.
        /// </summary>
        List<KeyValuePair<Type, object>> m_openInOrderPanels = new List<KeyValuePair<Type, object>>();

        /// <summary>
        /// Types whose open caused the wait popup; the popup is hidden when this set becomes empty.
        /// </summary>
        HashSet<Type> m_waitingShowPanels = new HashSet<Type>();
        /// <summary>
        /// Types that never cause the wait popup (the wait and dialog panels).
        /// </summary>
        HashSet<Type> m_dontShowWaitingPanels = new HashSet<Type>();
        /// <summary>
        /// Whether the wait popup is up, so ShowWait is called once per transition and not once per
        /// type.
        /// </summary>
        bool m_showWaiting = false;

        /// <summary>
        /// Navigation stack, oldest first. Each entry maps a layer to a panel and always has a
        /// Window key, which may be null when sub windows opened with no window under them; only
        /// the SubWindow and SecWindow keys are ever removed.
        /// </summary>
        List<Dictionary<PanelLayer, BasePanel>> m_historyPanels = new List<Dictionary<PanelLayer, BasePanel>>();
        /// <summary>
        /// Types kept through Clear unless clearPersistent is set; they are preloaded by Init.
        /// </summary>
        HashSet<Type> m_persistentPanels = new HashSet<Type>();

        public PanelManager()
        { 
        }

        /// <summary>
        /// Order matters: the exempt set must exist before any preload can reach
        /// AddWaitingShowPanel, and the canvas map is built only when nothing has assigned one.
        /// </summary>
        public void Init()
        {
            InitDontShowWaitingPanels();
            InitPersistentPanels();

            if (LayerCanvasDict == null)
            {
                InitLayerCanvas();
            }
        }
        /// <summary>
        /// Empties the layer map but keeps the dictionary instance, so LayerCanvasDict is not null
        /// afterwards.
        /// </summary>
        public void DeInit()
        {
            if (LayerCanvasDict != null)
            {
                LayerCanvasDict.Clear();
            }
        }

        public Dictionary<PanelLayer, Canvas> LayerCanvasDict
        {
            get
            {
                return m_layerCanvasDict;
            }
            set
            {
                m_layerCanvasDict = value;
            }
        }

        /// <summary>
        /// Checks the PanelLayer values cast from 0 to 9, and for each takes the first canvas whose
        /// GameObject name matches exactly. A layer with no matching canvas gets no entry.
        /// </summary>
        private void InitLayerCanvas()
        {
            m_layerCanvasDict = new Dictionary<PanelLayer, Canvas>();

            Canvas[] canvasArray = Object.FindObjectsOfType<Canvas>();
            int n = 10;
            for (int i = 0; i < n; i++)
            {
                PanelLayer layer = (PanelLayer)i;
                string name = "Canvas" + layer.ToString();
                for (int j = 0; j < canvasArray.Length; j++)
                {
                    Canvas can = canvasArray[j];
                    if (can.gameObject.name.Equals(name))
                    {
                        m_layerCanvasDict[layer] = can;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts left-off mode: every opened panel is hidden unless it is on the Top layer, on the
        /// kept layer, a WaitPanel, or has a non-empty SceneName. Hidden panels are recorded so
        /// that ShowAllCanvas can restore them. OnPanelShow keeps hiding panels that show later,
        /// while m_leftOff stays set.
        /// </summary>
        public void HideAllCanvas(PanelLayer leftOff)
        {
            m_leftOff = (int)leftOff;

            foreach (KeyValuePair<Type, BasePanel> pair in m_openedPanelDict)
            {
                if (pair.Value.Layer == PanelLayer.Top || pair.Value.Layer == leftOff || pair.Value is WaitPanel || !string.IsNullOrEmpty(pair.Value.SceneName))
                {
                    continue;
                }

                pair.Value.ShowImp(false);
                m_hidedPanelDict[pair.Value.GetType()] = pair.Value;
            }
        }

        /// <summary>
        /// Ends left-off mode by showing again every recorded panel, then clearing the record and
        /// the kept layer.
        /// </summary>
        public void ShowAllCanvas()
        {
            if (m_hidedPanelDict.Count > 0)
            {
                foreach (KeyValuePair<Type, BasePanel> pair in m_hidedPanelDict)
                {
                    pair.Value.ShowImp(true);
                }
                m_hidedPanelDict.Clear();
            }
            m_leftOff = -1;
        }

        public void Show<T>(object data = null) where T : BasePanel
        {
            Show(typeof(T));
        }
        /// <summary>
        /// Shows the opened panel of this type again, if there is one, and turns off left-off mode
        /// so later shows are not hidden. Panels in m_hidedPanelDict stay hidden until
        /// ShowAllCanvas runs.
        /// </summary>
        public void Show(Type type)
        {
            foreach (KeyValuePair<Type, BasePanel> pair in m_openedPanelDict)
            {
                if (pair.Key == type)
                {
                    pair.Value.ShowImp(true);
                }
            }
            m_leftOff = -1;
        }

        public void Preload<T>() where T : BasePanel
        {
            Preload(typeof(T));
        }

        /// <summary>
        /// Loads the panel only when no instance exists; the persistent flag is passed to the
        /// loader. Unlike Open, it stores no open request, so OnUILoaded leaves the panel hidden.
        /// </summary>
        public void Preload(Type type, bool persistent = false)
        {
            BasePanel panel = FindPanel(type);
            if (panel == null)
            {
                LoadUI(type, persistent);
            }
        }

        public void Open<T>(object data = null) where T : BasePanel
        {
            Open(typeof(T), data);
        }

        /// <summary>
        /// A loaded panel opens at once. Otherwise the data is stored and a load starts. If a load
        /// for this type is already running, LoadUI returns early but the stored data is replaced,
        /// so the last caller's data is used when the load finishes.
        /// </summary>
        public void Open(Type type, object data = null)
        {
            BasePanel panel = FindPanel(type);
            if (panel == null)
            {
                AddWaitingShowPanel(type);
                m_waitingOpenPanels[type] = data;
                LoadUI(type);
            }
            else
            {
                OpenPanel(panel, data);
            }
        }

        public void OpenInOrder<T>(object data = null)
        {
            OpenInOrder(typeof(T), data);
        }

        /// <summary>
        /// Starts loading every queued type at once, so later entries are ready when their turn
        /// comes. A type already in the queue is ignored, along with its new data. Only an empty
        /// queue opens the panel now; for example, queuing A then B opens A, and B opens when A
        /// shows.
        /// </summary>
        public void OpenInOrder(Type type, object data = null)
        {
            Preload(type);

            int n = m_openInOrderPanels.FindIndex(x => x.Key == type);
            if (n >= 0)
            {
                return;
            }

            m_openInOrderPanels.Add(new KeyValuePair<Type, object>(type, data));
            if (m_openInOrderPanels.Count == 1)
            {
                Open(type, data);
            }
        }


        public void Close<T>() where T : BasePanel
        {
            Close(typeof(T));
        }
        /// <summary>
        /// Cancels any pending open and any queue entry. If the type was the queue head, the next
        /// entry opens even when this panel never showed. The panel itself is closed only if it is
        /// registered as opened.
        /// </summary>
        public void Close(Type type)
        {
            RemoveWaitingShowPanel(type);
            m_waitingOpenPanels.Remove(type);
            bool wasOrderHead = m_openInOrderPanels.Count > 0 && m_openInOrderPanels[0].Key == type;
            m_openInOrderPanels.RemoveAll(x => x.Key == type);
            if (wasOrderHead && m_openInOrderPanels.Count > 0)
            {
                Open(m_openInOrderPanels[0].Key, m_openInOrderPanels[0].Value);
            }
            BasePanel panel = FindOpenedPanel(type);
            if (panel == null)
            {
                return;
            }

            panel.Close();
        }
        public void Destory<T>() where T : BasePanel
        {
            Destory(typeof(T));
        }

        /// <summary>
        /// Only cancels this type's part in the wait popup; the panel and any pending open are left
        /// alone.
        /// </summary>
        public void Remove<T>() where T : BasePanel
        {
            RemoveWaitingShowPanel(typeof(T));
        }

        /// <summary>
        /// Does nothing unless the panel is opened. Otherwise it cancels pending work, closes the
        /// panel and destroys its GameObject, and removes it from the loaded map so the next Open
        /// loads a new instance.
        /// </summary>
        public void Destory(Type type)
        {
            BasePanel panel = FindOpenedPanel(type);
            if (panel == null)
            {
                return;
            }
            RemoveWaitingShowPanel(type);
            m_waitingOpenPanels.Remove(type);
            m_openInOrderPanels.RemoveAll(x => x.Key == type);
            panel.Close();

            var keys = m_loadedPanelDict.ToList();
            foreach (KeyValuePair<Type, BasePanel> pair in keys)
            {
                if (pair.Key == type)
                {
                    GameObject.Destroy(m_loadedPanelDict[type].gameObject);
                    m_loadedPanelDict.Remove(pair.Key);
                }
            }
        }

        /// <summary>
        /// Order: the wait popup is released first, then history, then the open queue, which may
        /// open the next queued panel. Top layer panels are never hidden by left-off mode. For
        /// example, after HideAllCanvas(Window), a Desktop panel showing here is hidden at once and
        /// recorded for ShowAllCanvas.
        /// </summary>
        public void OnPanelShow(BasePanel panel)
        {
            RemoveWaitingShowPanel(panel.GetType());
            AddHistoryPanel(panel);
            ReviewOpenInOrder(panel);

            if (panel.Layer == PanelLayer.Top)
            {
                return;
            }

            if (m_leftOff >= 0 && m_leftOff != (int)panel.Layer)
            {
                panel.ShowImp(false);
                m_hidedPanelDict[panel.GetType()] = panel;
            }
        }

        /// <summary>
        /// Drops the panel from the opened and hidden maps and from its history entry. Removing a
        /// Window entry can close that entry's sub windows and show the previous entry again.
        /// </summary>
        public void OnPanelHide(BasePanel panel)
        {
            m_openedPanelDict.Remove(panel.GetType());
            m_hidedPanelDict.Remove(panel.GetType());
            RemoveHistoryPanel(panel);
        }

        /// <summary>
        /// Resets history, pending opens and the queue, and closes every opened panel that is not
        /// persistent. The opened map is copied first because entries are removed inside the loop.
        /// With destroy set, loaded non-persistent panels are destroyed and the loading set is
        /// cleared. With clearPersistent, persistent panels are treated like the rest and also lose
        /// their persistent status when destroyed.
        /// </summary>
        public void Clear(bool destroy = false, bool clearPersistent = false)
        {
            m_historyPanels.Clear();
            foreach (Type waitingType in m_waitingOpenPanels.Keys)
            {
                RemoveWaitingShowPanel(waitingType);
            }
            m_waitingOpenPanels.Clear();
            m_openInOrderPanels.Clear();

            var openedKeys = m_openedPanelDict.ToList();
            foreach (KeyValuePair<Type, BasePanel> pair in openedKeys)
            {
                if (clearPersistent || !m_persistentPanels.Contains(pair.Key))
                {
                    pair.Value.Close();
                    m_openedPanelDict.Remove(pair.Key);
                }
            }

            if (destroy)
            {
                m_loadingPanels.Clear();
                var loadedKeys = m_loadedPanelDict.ToList();
                foreach (KeyValuePair<Type, BasePanel> pair in loadedKeys)
                {
                    BasePanel panel = pair.Value;
                    if (clearPersistent || !m_persistentPanels.Contains(pair.Key))
                    {
                        GameObject.Destroy(panel.gameObject);
                        m_loadedPanelDict.Remove(pair.Key);
                        m_hidedPanelDict.Remove(pair.Key);
                        m_persistentPanels.Remove(pair.Key);
                    }
                }
            }
        }

        public bool IsPanelWillOpen<T>() where T : BasePanel
        {
            return m_waitingOpenPanels.ContainsKey(typeof(T));
        }

        /// <summary>
        /// True only when the panel is registered as opened and also reports itself visible; an
        /// opened panel hidden by left-off mode gives false.
        /// </summary>
        public bool IsPanelOpen<T>() where T : BasePanel
        {
            BasePanel panel = this.FindOpenedPanel<T>();
            return panel != null && panel.Visible;
        }
      
        /// <summary>
        /// Type.GetType returns null for a name it cannot resolve, and the Type overload then
        /// returns null.
        /// </summary>
        public BasePanel FindOpenedPanel(string name)
        {
            return FindOpenedPanel(Type.GetType(name));
        }

        public BasePanel FindOpenedPanel<T>()
        {
            return FindOpenedPanel(typeof(T));
        }

        public BasePanel FindOpenedPanel(Type panelType)
        {
            if (panelType == null)
            {
                return null;
            }
            BasePanel ret = null;
            m_openedPanelDict.TryGetValue(panelType, out ret);

            return ret;
        }

        /// <summary>
        /// Looks in the loaded map, so it also finds preloaded panels that were never opened.
        /// </summary>
        public BasePanel FindPanel(Type panelType)
        {
            if (panelType == null)
            {
                return null;
            }
            BasePanel ret = null;
            m_loadedPanelDict.TryGetValue(panelType, out ret);

            return ret;
        }

        void LoadUI(Type type, bool persistent = false)
        {
            if (m_loadingPanels.Contains(type))
            {
                return;
            }
            m_loadingPanels.Add(type);
            AssetLoaderEx.LoadUI(type, OnUILoaded, persistent);
        }

        /// <summary>
        /// Every loaded panel is hidden first, so a preload stays invisible. It opens only if an
        /// Open request was stored while it loaded. The request is removed after OpenPanel, so it
        /// is still present while the panel opens.
        /// </summary>
        void OnUILoaded(GameObject go)
        {
            BasePanel panel = go.GetComponent<BasePanel>();
            if (panel != null)
            {
                AddPanel(panel);
                System.Type type = panel.GetType();
                m_loadingPanels.Remove(type);

                panel.ShowImp(false);

                object ld = null;
                if (m_waitingOpenPanels.TryGetValue(type, out ld))
                {
                    OpenPanel(panel, ld);
                    m_waitingOpenPanels.Remove(type);
                }
            }
        }

        /// <summary>
        /// Registers the panel as opened only once but calls Open every time, so opening an open
        /// panel again passes it the new data.
        /// </summary>
        void OpenPanel(BasePanel panel, object data)
        {
            System.Type type = panel.GetType();
            if (!m_openedPanelDict.ContainsKey(type))
            {
                m_openedPanelDict[type] = panel;
            }
            panel.Open(data);
        }

        void AddPanel(BasePanel panel)
        {
            m_loadedPanelDict[panel.GetType()] = panel;
        }

        /// <summary>
        /// Adds the type unless it is already waiting or is exempt, and raises the popup only for
        /// the first waiting type; for example, opening A and B raises it once.
        /// </summary>
        public void AddWaitingShowPanel(Type type)
        {
            if (m_waitingShowPanels.Contains(type))
            {
                return;
            }
            if (m_dontShowWaitingPanels.Contains(type))
            {
                return;
            }
            m_waitingShowPanels.Add(type);

            if (!m_showWaiting)
            {
                m_showWaiting = true;
                PopupManager.ShowWait(true, string.Empty);
            }
        }

        /// <summary>
        /// The popup stays up until the last waiting type is removed; for example, removing A while
        /// B still waits keeps it shown.
        /// </summary>
        public void RemoveWaitingShowPanel(Type type)
        {
            if (!m_waitingShowPanels.Contains(type))
            {
                return;
            }
            m_waitingShowPanels.Remove(type);

            if (m_showWaiting && m_waitingShowPanels.Count == 0)
            {
                m_showWaiting = false;
                PopupManager.ShowWait(false, string.Empty);
            }
        }


        /// <summary>
        /// A Window moves to the top of the stack. If it is already in an entry, that entry's other
        /// panels are closed and the entry is removed. Then the panels of the current top entry are
        /// hidden, and a new entry holding only this Window is pushed. For example, [{W:A, Sub:S},
        /// {W:B}] with A shown again closes S, hides B, and becomes [{W:B}, {W:A}].
        /// </summary>
        private void AddHistoryPanel(BasePanel panel)
        {
            if (panel.Layer == PanelLayer.Window)
            {
                List<BasePanel> panels = new List<BasePanel>();
                foreach (Dictionary<PanelLayer, BasePanel> item in m_historyPanels)
                {
                    if (item[PanelLayer.Window] == panel)
                    {
                        foreach (BasePanel v in item.Values)
                        {
                            if (v != panel)
                            {
                                panels.Add(v);
                            }
                        }
                        panel.ShowImp(true);
                        // The entry is removed before its companions are closed, so
                        // RemoveHistoryPanel can no longer find them in it.
                        m_historyPanels.Remove(item);
                        break;
                    }
                }

                foreach (BasePanel p in panels)
                {
                    this.Close(p.GetType());
                }

                if (m_historyPanels.Count > 0)
                {
                    foreach (BasePanel p in m_historyPanels[m_historyPanels.Count - 1].Values)
                    {
                        if (p != null)
                        {
                            p.ShowImp(false);
                        }
                    }
                }

                Dictionary<PanelLayer, BasePanel> dict = new Dictionary<PanelLayer, BasePanel>();
                dict[PanelLayer.Window] = panel;
                m_historyPanels.Add(dict);
            }
            else if (panel.Layer == PanelLayer.SubWindow || panel.Layer == PanelLayer.SecWindow)
            {
                if (m_historyPanels.Count == 0)
                {
                    Dictionary<PanelLayer, BasePanel> empty = new Dictionary<PanelLayer, BasePanel>();
                    empty[PanelLayer.Window] = null;
                    m_historyPanels.Add(empty);
                }

                int n = m_historyPanels.Count;
                for (int i = 0; i < n - 1; ++i)
                {
                    Dictionary<PanelLayer, BasePanel> dict = m_historyPanels[i];
                    BasePanel p = null;
                    if (dict.TryGetValue(panel.Layer, out p) && p == panel)
                    {
                        panel.ShowImp(true);
                        dict.Remove(panel.Layer);
                        break;
                    }
                }

                {
                    Dictionary<PanelLayer, BasePanel> dict = m_historyPanels[n - 1];
                    BasePanel p = null;
                    if (dict.TryGetValue(panel.Layer, out p) && p != panel)
                    {
                        this.Close(p.GetType());
                    }
                    dict[panel.Layer] = panel;
                }
            }
        }

        /// <summary>
        /// Only the three window layers take part in history. A removed Window closes the other
        /// panels of its entry; if that entry was the top one, the entry below is shown again
        /// before this one is removed. For example, [{W:B}, {W:A, Sub:S}] with A hidden closes S,
        /// shows B, and leaves [{W:B}]. A removed sub window only leaves its entry.
        /// </summary>
        private void RemoveHistoryPanel(BasePanel panel)
        {
            if (panel.Layer != PanelLayer.Window && panel.Layer != PanelLayer.SubWindow && panel.Layer != PanelLayer.SecWindow)
            {
                return;
            }

            for (int i = 0; i < m_historyPanels.Count; ++i)
            {
                Dictionary<PanelLayer, BasePanel> dict = m_historyPanels[i];
                BasePanel v = null;
                if (dict.TryGetValue(panel.Layer, out v) && v == panel)
                {
                    if (v.Layer == PanelLayer.Window)
                    {
                        List<BasePanel> panels = new List<BasePanel>();
                        foreach (BasePanel p in dict.Values)
                        {
                            if (p != v)
                            {
                                panels.Add(p);
                            }
                        }

                        foreach (BasePanel p in panels)
                        {
                            this.Close(p.GetType());
                        }
                        if (i == m_historyPanels.Count - 1 && i > 0)
                        {
                            Dictionary<PanelLayer, BasePanel> lastDict = m_historyPanels[i - 1];
                            foreach (BasePanel p in lastDict.Values)
                            {
                                if (p != null)
                                {
                                    p.ShowImp(true);
                                }
                            }
                        }
                        m_historyPanels.RemoveAt(i);
                    }
                    else
                    {
                        dict.Remove(panel.Layer);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Gathers every history panel, including null placeholders, and empties the stack before
        /// closing them, so the close calls find no history left to change.
        /// </summary>
        private void ClearHistoryPanels()
        {
            List<BasePanel> panels = new List<BasePanel>();
            foreach (Dictionary<PanelLayer, BasePanel> item in m_historyPanels)
            {
                foreach (BasePanel v in item.Values)
                {
                    panels.Add(v);
                }
            }
            m_historyPanels.Clear();

            foreach (BasePanel v in panels)
            {
                if (v != null)
                {
                    this.Close(v.GetType());
                }
            }
        }

        /// <summary>
        /// Besides clearing history and pending opens, closes every opened panel outside the
        /// Desktop, Fixed and Top layers. They are collected into a list first so that closing
        /// cannot change the map during the loop.
        /// </summary>
        public void ReturnToLobby()
        {
            ClearHistoryPanels();
            foreach (Type waitingType in m_waitingOpenPanels.Keys)
            {
                RemoveWaitingShowPanel(waitingType);
            }
            m_waitingOpenPanels.Clear();
            m_openInOrderPanels.Clear();
            List<BasePanel> panels = new List<BasePanel>();
            foreach (KeyValuePair<Type, BasePanel> pair in m_openedPanelDict)
            {
                if (pair.Value.Layer != PanelLayer.Desktop && pair.Value.Layer != PanelLayer.Fixed && pair.Value.Layer != PanelLayer.Top)
                {
                    panels.Add(pair.Value);
                }
            }
            foreach (BasePanel p in panels)
            {
                this.Close(p.GetType());
            }
        }

        private void InitDontShowWaitingPanels()
        {
            m_dontShowWaitingPanels.Add(typeof(WaitPanel));
            m_dontShowWaitingPanels.Add(typeof(DialogPanel));
        }

        private void InitPersistentPanels()
        {
            m_persistentPanels.Add(typeof(WaitPanel));
            m_persistentPanels.Add(typeof(TeamLoadingPanel));
            m_persistentPanels.Add(typeof(DialogPanel));
            m_persistentPanels.Add(typeof(ChatSystemPanel));
            m_persistentPanels.Add(typeof(ScrollBarPanel));
            m_persistentPanels.Add(typeof(ScrollBarPanel1));
            // Each persistent type is preloaded with the persistent flag, so it exists before
            // anything opens it.
            foreach (Type type in m_persistentPanels)
            {
                Preload(type, true);
            }
        }

        /// <summary>
        /// When the queue head shows, it is removed and the next entry is opened. A queued panel
        /// that shows out of turn is removed from the queue and an error is logged, but the head
        /// keeps its place.
        /// </summary>
        private void ReviewOpenInOrder(BasePanel panel)
        {
            if (m_openInOrderPanels.Count > 0)
            {
                KeyValuePair<Type, object> pair = m_openInOrderPanels[0];
                if (pair.Key == panel.GetType())
                {
                    m_openInOrderPanels.RemoveAt(0);
                    if (m_openInOrderPanels.Count > 0)
                    {
                        KeyValuePair<Type, object> pair2 = m_openInOrderPanels[0];
                        Open(pair2.Key, pair2.Value);
                    }
                }
                else
                {
                    int n = m_openInOrderPanels.FindIndex(x => x.Key == panel.GetType());
                    if (n >= 0)
                    {
                        m_openInOrderPanels.RemoveAt(n);
                        GameLog.Caizhuen.Error("Panel:{0} is not in order.", panel.GetType());
                    }
                }
            }
        }

        /// <summary>
        /// Stores the code under "lan" and parses it as a Locale name; Enum.Parse throws
        /// ArgumentException for a name it does not know. Opened panels are opened again with null
        /// data at once, while the text reload runs as a coroutine and finishes later.
        /// </summary>
        public void Setlanguage(string value)
        {
            PlayerPrefs.SetString("lan", value);
            Localization.SetLocale((UniCore.Locale)Enum.Parse(typeof(UniCore.Locale), value));
            ApplicationMgr.Get().StartCoroutine(ReloadText());
            foreach (KeyValuePair<Type, BasePanel> item in m_openedPanelDict)
            {
                item.Value.Open(null);
            }
        }

        /// <summary>
        /// Waits until the asset loader reports full progress, then reloads the configs, refreshes
        /// the text of every opened panel and broadcasts the language-change events.
        /// </summary>
        IEnumerator ReloadText()
        {
            ConfigFactory.LoadAsync();
            AssetLoader.BeginProgress();
            yield return new UnityEngine.WaitWhile(() => { return AssetLoader.CurrentProgress() < 1f; });
            StoryModule.Instance.ReloadConf();
            Singleton<GuideManager>.Instance.LoadConf();
            foreach (KeyValuePair<Type, BasePanel> item in m_openedPanelDict)
            {
                item.Value.OnSetText();
            }
            Messenger.Broadcast(MessengerEvents.AfterLanguageChanged);
            Messenger.Broadcast(MessengerEvents.AfterShowMessageCode);
            GlobalParamConfig.FreshHorseEquip();
            yield break;
        }

        /// <summary>
        /// Needs LayerCanvasDict to be set, as Init does; a missing or destroyed Desktop canvas is
        /// ignored.
        /// </summary>
        public void ShowDesktop(bool show)
        {
            Canvas can;
            if (LayerCanvasDict.TryGetValue(PanelLayer.Desktop, out can) && can != null)
            {
                can.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Maps a UiPanel value to its panel type and passes the data on; None and values not
        /// listed open nothing.
        /// </summary>
        public void OpenPanel(UiPanel panel, object data = null)
        {
            switch (panel)
            {
                case UiPanel.None:
                    break;
                case UiPanel.Medal:
                    this.Open<MedalMainPanel>(data);
                    break;
                case UiPanel.Equip:
                    this.Open<EquipMainPanel>(data);
                    break;
                case UiPanel.Weapon:
                    this.Open<WeaponPanel>(data);
                    break;
                case UiPanel.Horse:
                    this.Open<HorsePanel>(data);
                    break;
                case UiPanel.StrongBuy:
                    this.Open<DialogBuyPanel>(data);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Closes every opened panel except chat, main town and gameplay panels. It works on a copy
        /// of the opened map so that closing cannot change the collection during the loop.
        /// </summary>
        public void CloseMorePanel()
        {
            Dictionary<Type, BasePanel> otherHistory = new Dictionary<Type, BasePanel>();
            foreach (KeyValuePair<Type, BasePanel> pair in m_openedPanelDict)
            {
                otherHistory[pair.Key] = pair.Value;
            }

            foreach (KeyValuePair<Type, BasePanel> pair in otherHistory)
            {
                if (pair.Value is ChatSystemPanel || pair.Value is MainTownPanel || pair.Value is GameplayPanel)
                    continue;
                Close(pair.Key);
            }
        }
    }
}
