using UnityEngine;
using UnityEngine.UI;
using SoltaDor;
using System.Collections.Generic;

/// <summary>
/// Cycles once a second through the channel icons that have unread messages and shows the unread
/// count of the visible one.
/// </summary>
public class ShowTipRedPoint : MonoBehaviour
{
    public GameObject[] objs;
    private List<GameObject> lists;
    private List<int> ids;
    public Text m_text;
    private int idcount;
    private int objLenth;

    void Awake()
    {
        lists = new List<GameObject>();
        ids = new List<int>();
    }
    public void StartAni()
    {
        // lists is null until Awake has run.
        if (lists == null)
        {
            return;
        }
        lists.Clear();
        if (ChatModel.Instance.RedPointCount() == 0)
        {
            CancelInvoke("ShowPoint");
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].SetActive(false);
            }
            ids.Clear();
            m_text.gameObject.SetActive(false);
            return;
        }
        // If the channel count has not changed, the rows are rebuilt and the cycle restarts now.
        // Otherwise they are rebuilt and a running cycle is kept.
        if (ids.Count == ChatModel.Instance.RedPointCount())
        {
            for (int i = 0; i < objs.Length; i++)
            {
                SetObj(i);
            }
            CancelInvoke("ShowPoint");
            InvokeRepeating("ShowPoint", 0f, 1f);
        }
        else
        {
            ids.Clear();
            for (int i = 0; i < objs.Length; i++)
            {
                SetObj(i);
            }
            if (!IsInvoking("ShowPoint"))
            {
                InvokeRepeating("ShowPoint", 0f, 1f);
            }
        }
    }
    /// <summary>
    /// msg is both the index into objs and the type passed to GetTypeCount, so the order of objs
    /// has to follow the type numbering.
    /// </summary>
    void SetObj(int msg)
    {
        int count = ChatModel.Instance.GetTypeCount(msg);

        objs[msg].SetActive(count > 0);
        if (count > 0)
        {
            lists.Add(objs[msg]);
            ids.Add(msg);
        }
        idcount = ids.Count;
    }
    void ShowPoint()
    {
        if (lists.Count <= 0)
            return;
        // Wraps the index over lists. It starts from 1, so with 3 entries the order is 1, 2, 0, 1.
        // lists and ids are filled together, so the index fits both.
        objLenth = ++objLenth % lists.Count;
        if (ids.Count <= 0 ||((objLenth-1) > ids.Count))
            return;
        int count = ChatModel.Instance.GetTypeCount(ids[objLenth]);
        for (int i = 0; i < lists.Count; i++)
        {
            lists[i].SetActive(objLenth == i);
        }
        m_text.gameObject.SetActive(count > 0);
        if (count<=0)
        {
            return;
        }
        string str;
        // Counts of 100 or more are shown as "99+".
        if(count>=100)
        {
            str = "99+";
        }
        else
        {
            str = count.ToString();
        }
        m_text.text = str;
    }
}
