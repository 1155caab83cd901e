/*
 * List row for one cloak transform config: UpdateData fills the name, art, state markers and
 * optional skill icon, and caches the config and skill that the two click handlers then pass to
 * the shared description panel.
 */
using UnityEngine;
using UnityEngine.UI;
using SoltaDor;


public class CloakItem :UIListItem
{
    public Image m_titleImg;//皮肤title
    public Text m_titleTxt;//皮肤title
    public UIModel m_model;//模型
    public GameObject m_Select;
    public GameObject m_neverOpen;
    /// <summary>
    /// 皮肤
    /// </summary>
    public Image m_cloak; 
    /// <summary>
    /// 技能
    /// </summary>
    public Image m_skill;

    public GameObject m_skillObj;//技能节点

    ConfSkill CfgSkill;

    ConfCloakTransform conf;
    public override void UpdateData(object data)
    {
        // Null data returns at once and leaves the row showing what it showed before.
        if (data == null)
        {
            return;
        }

        conf = data as ConfCloakTransform;


        m_titleTxt.text = conf.name;
        ImageLoader.LoadSprite(conf.cloak, m_cloak);
        // State comes from comparing this row's sn with the player's current cloak sn. With a
        // current sn of 3, row 3 is selected and white, row 5 is marked unopened and tinted blue,
        // and row 2 is white and not selected.
        m_Select.SetActive(MedalModel.Instance.CloakInfo.sn == conf.sn);
        m_neverOpen.gameObject.SetActive(conf.sn > MedalModel.Instance.CloakInfo.sn);
        m_cloak.color = conf.sn <= MedalModel.Instance.CloakInfo.sn ? Color.white : Color.blue;


        m_skillObj.SetActive(conf.skillSn > 0);
        if (conf.skillSn <= 0)
        {
            return;
        }
        CfgSkill = ConfSkill.Get(conf.skillSn);
        ImageLoader.LoadSprite(CfgSkill.icon, m_skill);
    }


    public void OnButtonClick()
    {
        var data = new CommonDescData();
        data.maxWidth = 500;
        data.title = conf.name;
        data.desc = conf.desc;

        Singleton<PanelManager>.Instance.Open<CommonDescPanel>(data);
    }


    public void OnSkillClick()
    {

        var data = new CommonDescData();
        data.maxWidth = 500;
        data.title = CfgSkill.name;
        data.desc = CfgSkill.desc;

        Singleton<PanelManager>.Instance.Open<CommonDescPanel>(data);
    }
}
