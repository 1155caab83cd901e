/*
 * A list row for one section of the current cloak. UpdateData works out whether the row is the
 * section the player is on now. Only that row shows its selection marker, progress bar, percentage
 * and a red point driven by MedalModel. Sections ahead of the current one are tinted blue and
 * cannot be clicked. OnClick opens the point panel for the row's section.
 */
using msg;
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

public class MedalItem : UIListItem
{
    public Text m_text;
    public Text m_per;
    public Image m_BarBg;
    public Image m_count;
    public Image m_Bg;
    public GameObject m_select;
    public GameObject m_redpoint;
    private bool hasThis;
    private ConfCloakSection conf;
    public override void UpdateData(object data)
    {
        conf = data as ConfCloakSection;
        var cloak = MedalModel.Instance.CloakInfo;
        // This is true only when the row's sn and section both match the current cloak, the model
        // cannot upgrade, and the final stage has not been reached. Every per-row visibility below
        // depends on it.
        hasThis = conf.sn == cloak.sn && conf.section == cloak.section && !MedalModel.Instance.canUpgrand && !MedalModel.Instance.HasTheEnd();
        var btn = GetComponent<Button>();
        m_redpoint.SetActive(hasThis && MedalModel.Instance.HasPoint());
        m_select.SetActive(hasThis);
        m_BarBg.gameObject.SetActive(hasThis);
        m_text.text = (conf.name);
        ImageLoader.LoadSprite(conf.icon, m_Bg);
        m_per.gameObject.SetActive(hasThis);
        // A section above the current one is tinted blue and its button disabled, so the current
        // and earlier sections stay clickable.
        m_Bg.color = conf.section > cloak.section ? Color.blue : Color.white;
        btn.enabled = conf.section <= cloak.section;
        if (hasThis)
        {
            // An empty point list would make the ratio below a division by zero. The row shows 0%
            // and returns, leaving the bar's fill as it was.
            if (cloak.dCloakPoint.Count == 0)
            {
                m_per.text = "0%";
                GameLog.LinYe.Debug("服务端数据有错{0}阶{1}层的点数量为{2}", cloak.sn, cloak.section, cloak.dCloakPoint.Count);
                return;
            }
            // For example, 3 unlocked of 8 points gives 0.375. The bar fills to 0.375 and the text
            // reads 37%, because the int cast truncates.
            var temp = (float)MedalModel.Instance.GetUnLockPointCount() / cloak.dCloakPoint.Count;
            m_count.fillAmount = temp;
            m_per.text = ((int)(temp * 100) + "%");
        }
    }
    public void OnClick()
    {
        if (Singleton<GuideManager>.Instance.isInGuide)
        {
            Singleton<GuideManager>.Instance.PlayNext(4, (int)SoltaDor.GuideTrigger.SpecialButton);
        }
        Singleton<PanelManager>.Instance.Open<MedalPointPanel>(conf.section);
    }
}
