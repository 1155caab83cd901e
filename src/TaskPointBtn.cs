using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SoltaDor;


/// <summary>
/// Shows one ConfQuestPoint in a list: hides itself without data, loads the icon, shows it only
/// once the player's Point reaches its sn, and sets a red dot from TaskData. Clicking broadcasts
/// message 1400 with its sn and clears the dot.
/// </summary>
public class TaskPointBtn : SoltaDor.UIListItem {

    Button m_btn;
    Image m_img;
    ConfQuestPoint m_confRep;
    public GameObject m_select;
    public GameObject m_redpoint;

    int m_id;
    public int ID { get { return m_id; } }
    /// <summary>
    /// An assigned m_btn is reused; otherwise the Button is taken from this GameObject, and the
    /// Image is always taken from it.
    /// </summary>
    public override void RegisterEvent()
    {
        if (m_btn)
        {
            m_img = GetComponent<Image>();
            m_btn.onClick.AddListener(OnButtonClick);
        }
        else
        {
            m_btn = GetComponent<Button>();
            m_img = GetComponent<Image>();
            m_btn.onClick.AddListener(OnButtonClick);
        }

    }
    public override void UpdateData(object data)
    {
        // Both markers are reset first so a reused item shows no earlier state.
        m_select.SetActive(false);
        m_redpoint.SetActive(false);
        var confData = data as ConfQuestPoint;
        // A null or non-ConfQuestPoint value hides the item.
        gameObject.SetActive(confData != null);
        if (confData == null)
        {
            return;
        }
        m_confRep = confData;
        m_id = confData.sn;
        OnFire();
        SoltaDor.ImageLoader.LoadSprite(confData.icon, m_img, false);

        // For example, with Point 3, sn 1 to 3 stay visible and sn 4 is hidden.
        gameObject.SetActive(SoltaDor.PlayerTaskModel.Instance.Point >= m_confRep.sn);
        SetRedPoint();
    }

    public void OnButtonClick()
    {
        Messenger<bool, int, ConfQuestChapter>.Broadcast(1400,false,m_confRep.sn,null);
        m_redpoint.SetActive(false);
    }

    void OnFire()
    {
        int pointsn = SoltaDor.TaskModule.Instance.FigureOutPointSn(SoltaDor.PlayerModel.Instance.TaskiD);
        if(m_confRep.sn == pointsn&& pointsn > SoltaDor.PlayerTaskModel.Instance.firepoint)
        {
             
        }
    }

    public void SetRedPoint()
    {
        bool isShow = false;

        m_redpoint.SetActive(isShow);
        // The dot shows if any task's canpoint list contains this sn; break leaves only the inner
        // loop, and isShow stays true.
        if (SoltaDor.PlayerTaskModel.Instance.TaskData.Count > 0)
        {
            for (int i = 0; i < SoltaDor.PlayerTaskModel.Instance.TaskData.Count; i++)
            {
                for (int j = 0; j < SoltaDor.PlayerTaskModel.Instance.TaskData[i].canpoint.Count; j++)
                {
                    if (SoltaDor.PlayerTaskModel.Instance.TaskData[i].canpoint[j] == m_confRep.sn)
                    {
                        isShow = true;
                        break;
                    }
                }
            }
        }
        m_redpoint.SetActive(isShow);
        // The point matching m_pointid never shows a dot, whatever the loop found.
        if(SoltaDor.PlayerTaskModel.Instance.m_pointid == m_id)
        {
            m_redpoint.SetActive(false);
           
        }
    }
}
