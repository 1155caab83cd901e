/*
 * Shows one challenge map tile. Init compares the map's index with ChallengeModel's unlock index,
 * then sets the icon tint, name, lock overlay, stars and click handling; clicking an unlocked tile
 * opens ChallStartPanel with the map data.
 */
using msg;
using UnityEngine;
using UnityEngine.UI;

public class ChallBattleItem : MonoBehaviour
{
    public Image m_iconImg;//地图图标
    public GameObject m_lock;//加锁
    public Text m_name;    //地图名称
    public Transform m_starTran;//星星图标
    public Button m_button;//点击按钮

    SoltaDor.ChallMapData data;
    bool Unlock = false;
    
    /// <summary>
    /// 初始化，加载名字图片等
    /// </summary>
    /// <param name="info">从ChallengeModel获取数据</param>
    public void Init(SoltaDor.ChallMapData info) {
        if (info == null) { return; }
        data = info;
        int unlockIndex = SoltaDor.ChallengeModel.Instance.UnlockSn();
        // Maps at or below the unlock index are playable; a locked tile is tinted blue, shows the
        // lock, hides its name and gets no click listener.
        Unlock = data.index <= unlockIndex;
        SoltaDor.ImageLoader.LoadSprite(data.icon, m_iconImg);
        m_iconImg.color = Unlock ? Color.white : Color.blue;
        m_name.gameObject.SetActive(Unlock);
        m_lock.SetActive(!Unlock);
        m_name.text = data.name;
        SetStar();
        m_button.enabled = Unlock;
        if (m_button && Unlock)
        {
            // Clearing first keeps repeated Init calls from stacking OnClick listeners.
            m_button.onClick.RemoveAllListeners();
            m_button.onClick.AddListener(OnClick);
        }
    }

     void SetStar() {
        if (!Unlock)
        {
            for (int i = 0; i < m_starTran.childCount; i++)
            {
                m_starTran.GetChild(i).gameObject.SetActive(false);
            }
            return;
        }
        for (int i = 0; i < m_starTran.childCount; i++)
        {
            var starIt = m_starTran.GetChild(i);
            // Children before starcount are white and the rest blue; with three stars and
            // starcount 2, the third is blue.
            starIt.GetComponent<Image>().color = i >= data.starcount ? Color.blue : Color.white;
        }
    }

     void OnClick()
    {
        SoltaDor.Singleton<SoltaDor.PanelManager>.Instance.Open<SoltaDor.ChallStartPanel>(data);
    }
}
