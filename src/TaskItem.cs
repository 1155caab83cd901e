/*
 * List row for one quest chapter. UpdateData shows the chapter's name and description and stores
 * its sn. Clicking broadcasts M_OpenTaskInfoPanel with the chapter, marks the row selected and
 * clears its red point. The click listener is added in OnEnable and removed in OnDisable.
 */
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

public class TaskItem : UIListItem
{
    [HideInInspector]
    private Button m_button;

    [HideInInspector]
    public GameObject m_isSelect;

    public GameObject m_redpoint;

    public GameObject m_line;

    public Text m_text;

    public Text m_lasttext;  //任务描述文本

    private ConfQuestChapter m_confChap;

    [HideInInspector]
    private int m_id;

    public int ID
    {
        get { return m_id; }
    }


    /// <summary>
    /// Needs a child named "Select" and an assigned m_redpoint, since both are used without checks.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        m_button = GetComponent<Button>();
        m_isSelect = transform.Find("Select").gameObject;

        m_redpoint.SetActive(false);
        m_isSelect.SetActive(false);
    }

    void OnEnable()
    {
        if (m_button)
        {
            m_button.onClick.AddListener(RefreshTaskInfo);
        }
    }

    void OnDisable()
    {
        if (m_button)
        {
            m_button.onClick.RemoveListener(RefreshTaskInfo);
        }
    }

    public void RefreshTaskInfo()
    {
        Messenger<bool, int, ConfQuestChapter>.Broadcast(
                MessageType.M_OpenTaskInfoPanel, true, 0, m_confChap);
        m_isSelect.SetActive(true);
        m_redpoint.SetActive(false);
    }

    public override void UpdateData(object data)
    {
        // Null data blanks the row, then falls through to the cast, which yields null and returns.
        if (data == null)
        {
            m_text.text = string.Empty;
            m_lasttext.text = string.Empty;
            m_button.enabled = false;
            m_line.SetActive(false);
            GetComponent<Image>().enabled = false;
        }

        // This local shadows the field and is copied into it below.
        ConfQuestChapter m_confChap = data as ConfQuestChapter;
        if (m_confChap == null)
        {
            return;
        }

        this.m_confChap = m_confChap;
        m_text.text = m_confChap.name;
        m_lasttext.text = m_confChap.desc;
        m_id = m_confChap.sn;
        m_line.SetActive(true);
        m_button.enabled = true;
        GetComponent<Image>().enabled = true;

        // For the current chapter past 3, the parent is shifted so the row comes into view. For
        // example, sn 5 moves it to y = (5 - 3) * 145 = 290 and selects the row.
        if (m_confChap.sn == PlayerTaskModel.Instance.TaskID && m_confChap.sn > 3)
        {
            RectTransform rect = this.transform.parent.GetComponent<RectTransform>();
            rect.localPosition = new Vector3(0, (m_confChap.sn - 3) * 145);
            m_isSelect.SetActive(true);
        }
    }

    /// <summary>
    /// Zero or negative values hide the red point. A positive value shows it only if it is
    /// assigned.
    /// </summary>
    public void ShowRedPoint(int value)
    {
        if (value <= 0)
        {
            m_redpoint.SetActive(false);
            return;
        }

        if (m_redpoint)
        {
            m_redpoint.SetActive(true);
        }
    }
}
