/*
 * Keeps a pool of ActObject instances keyed by act name, loading each act's text from "act.bundle"
 * only when no pooled instance is available. PlayAct hands an act to the caller's callback before
 * Play, so setup runs before playback starts. DestroyAct stops an act and queues it for reuse. The
 * position overload also creates a host GameObject under one shared parent and records the act in
 * m_actList. Update then steps those recorded acts and recycles each one, destroying its host,
 * once it reports Enable as false.
 */
using System;
using System.Collections.Generic;
using UniCore;
using UniCore.Act;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 动作管理器
    /// </summary>
    public class ActMgr : Singleton<ActMgr>
    {
        /// <summary>
        /// Invoked with the act after Init and before Play, so the receiver can adjust it before
        /// playback begins.
        /// </summary>
        public delegate void OnGetAct(ActObject obj);

        //动作容器
        private Dictionary<string, Queue<ActObject>> m_actPool = new Dictionary<string, Queue<ActObject>>();

        /// <summary>
        /// Holds only the acts started by the position overload of PlayAct; only Update and StopAct
        /// read or remove entries here.
        /// </summary>
        private List<ActObject> m_actList = new List<ActObject>();

        /// <summary>
        /// Created on first use as the common parent of every host object made by the position
        /// overload.
        /// </summary>
        private GameObject m_actParent;

        /// <summary>
        /// 预加载动作
        /// </summary>
        /// <param name="name">动作名称</param>
        public void PreloadAct(string name)
        {
            // Having the key counts as preloaded, even when its queue is empty, so a name is
            // loaded here at most once.
            if (m_actPool.ContainsKey(name))
            {
                return;
            }
            // The empty queue exists before loading, so the DestroyAct below puts the instance,
            // which has no owner, into it; the next PlayAct for this name dequeues it instead of
            // loading again.
            m_actPool[name] = new Queue<ActObject>();
            var obj = LoadAct(name, null);
            if (obj != null)
            {
                DestroyAct(obj);
            }
        }

        /// <summary>
        /// Returns null and logs an error when the asset is missing or is not a TextAsset;
        /// otherwise it builds a fresh ActObject from the asset's text.
        /// </summary>
        ActObject LoadAct(string name, GameObject owner, HashSet<Type> ignoreFilter = null)
        {
            const string fileName = "act.bundle";
            var res = AssetLoader.LoadAsset(fileName, name, false);
            if (res == null)
            {
                GameLog.Caizhuen.Error("Load Act Error![{0}]", name);
                return null;
            }
            var ta = res as TextAsset;
            if (ta == null)
            {
                GameLog.Caizhuen.Error($"Act TextAsset is null.[{name}]");
                return null;
            }
            var obj = new ActObject();
            obj.Init(name, owner, ta.text, ignoreFilter);
            return obj;
        }

        public void PlayAct(string name, GameObject owner, OnGetAct callback, float simulationSpeed = 1.0f,
            HashSet<Type> ignoreFilter = null)
        {
            // On reuse, Init gets null instead of text, along with the new owner and filter.
            if (m_actPool.TryGetValue(name, out var queue))
            {
                if (queue.Count > 0)
                {
                    var obj = queue.Dequeue();
                    if (obj != null)
                    {
                        obj.Init(name, owner, null, ignoreFilter);
                        callback?.Invoke(obj);
                        obj.Play(simulationSpeed);
                        return;
                    }
                }
            }

            // Reached when there is no queue for the name, the queue is empty, or it held null; a
            // load failure means the callback never runs.
            var newObj = LoadAct(name, owner, ignoreFilter);
            if (newObj != null)
            {
                callback?.Invoke(newObj);
                newObj.Play(simulationSpeed);
            }
        }

        public void DestroyAct(ActObject act)
        {
            // Adds a queue when none exists, so acts whose names were never preloaded are still
            // pooled.
            if (!m_actPool.TryGetValue(act.Name, out var queue))
            {
                queue = new Queue<ActObject>();
                m_actPool[act.Name] = queue;
            }
            //中断播放
            act.Stop(false);
            queue.Enqueue(act);
        }

        public void ClearAllAct()
        {
            // Destroys only the pooled acts; acts still in m_actList are not in the pool. After
            // the Clear, PreloadAct loads names again.
            foreach (var kvp in m_actPool)
            {
                foreach (var act in kvp.Value)
                {
                    act.Destroy();
                }
            }
            m_actPool.Clear();
        }

        /// <summary>
        /// 在指定位置播放动作
        /// </summary>
        /// <param name="name"></param>
        /// <param name="position"></param>
        /// <param name="forward"></param>
        /// <param name="callback"></param>
        public void PlayAct(string name, Vector3 position, Vector3 forward, OnGetAct callback = null)
        {
            if (m_actParent == null)
            {
                m_actParent = new GameObject("ActMgr");
            }
            GameObject go = new GameObject(name);
            // The parent is attached before the world position and forward are set, so those
            // values are world-space.
            go.transform.SetParent(m_actParent.transform, false);
            go.transform.position = position;
            go.transform.forward = forward;
            PlayAct(name, go, act =>
            {
                // The act is recorded before the caller's callback runs, which lets Update and
                // StopAct manage it.
                m_actList.Add(act);
                callback?.Invoke(act);
            });
        }

        /// <summary>
        /// 停止播放动作
        /// </summary>
        public void StopAct(ActObject actObj)
        {
            // Matches by reference and handles only the first match; an act not found in m_actList
            // is ignored.
            for (int i = 0; i < m_actList.Count; ++i)
            {
                var act = m_actList[i];
                if (act == actObj)
                {
                    UnityEngine.Object.Destroy(act.Owner);
                    DestroyAct(act);
                    m_actList.RemoveAt(i);
                    break;
                }
            }
        }

        public void Update(float deltaTime)
        {
            if (m_actList.Count > 0)
            {
                // Iterates backwards so RemoveAt does not shift entries that have not been visited
                // yet.
                for (int i = m_actList.Count - 1; i >= 0; --i)
                {
                    var act = m_actList[i];
                    act.Update(deltaTime);
                    if (!act.Enable)
                    {
                        UnityEngine.Object.Destroy(act.Owner);
                        DestroyAct(act);
                        m_actList.RemoveAt(i);
                    }
                }
            }
        }
    }
}
