/*
 * Unity component that draws a unit's health bar and moves it to a followed transform every frame.
 * Init binds the bar to a world object's ID and sets it up either as a player bar (name, team
 * colours, opponent icon) or as a monster bar (armor icon, colour by monster type); on the
 * battlefield it also shows stars. While the component is enabled, Messenger events 1116 and 2302
 * update the HP and star count, but only when their ID matches the bound object. Awake takes a
 * snapshot of the original image colours, and SetLuminance and RestoreLuminance work from that
 * snapshot.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class UnitHpBar : MonoBehaviour
    {
        public Image proHp1;
        public Image proHp2;
        public Image proHp3; //用于玩家
        public Image armorImg;
        public GameObject[] selectArmorTypeGo;
        public GameObject[] selectArmorBgGo;
        public Image imgOpponents; //对手图标
        public Text  txtName;
        
        /// <summary>
        /// Compared with the IDs in incoming events; it stays 0 until Init runs.
        /// </summary>
        private long m_hostId;
        public GameObject goBattleInfo;
        public UIList lstAllStars;
        
        private int m_hpCur;
        private int m_hpMax;
        private MonsterObject m_monster;
        private UnitObject m_Unit;
        private PlayerObject m_Player;
        private int m_armorType;
        private Transform m_followTrans;

        public void Init(WorldObject worldObj, Transform followTrans)
        {
            // The ID and follow target are set before the unit check, so a non-unit object still
            // has its bar moved by Update but gets no HP setup.
            m_hostId = worldObj.ID;
            m_followTrans = followTrans;
            m_Unit = worldObj as UnitObject;
            if (m_Unit == null)
            {
                return;
            }
            
            // Reactivates every child, undoing a Show(false) left by an earlier zero-HP SetHp.
            Show(true);

            // 血量信息
            m_hpMax = m_Unit.Prop.GetProp("HpMax");
            SetHp(m_Unit.Prop.m_hpCur);
            
            m_Player = worldObj as PlayerObject;
            if (m_Player != null)
            {
                txtName.gameObject.SetActive(true);
                if(txtName != null)
                    txtName.text = m_Player.humanInfo.name;
                // Team 1 gets a green name and any other team a red one. Only team 2 shows the
                // opponent icon and proHp1, and only team 1 shows proHp3, so a team 3 player shows
                // neither bar.
                if (m_Player.TeamBundleId != 1)
                {
                    txtName.color = ColorConst.error;
                }
                else
                {
                    txtName.color = QualityConst.green;
                }
                
                imgOpponents.gameObject.SetActive(m_Player.TeamBundleId == 2);
                proHp1.gameObject.SetActive(m_Player.TeamBundleId == 2);
                if (proHp3 != null)
                {
                    proHp3.gameObject.SetActive(m_Player.TeamBundleId == 1);
                }

                if (armorImg != null)
                {
                    armorImg.gameObject.SetActive(false);
                }
            }
            else if (m_Unit.ObjectType == BattleObjectType.Monster)
            {
                m_monster = m_Unit as MonsterObject;
                SetArmorType(((MonsterObject)m_Unit).ArmorType);
                PlayerEntity mainPlayerEntity = BattlePresentModule.Instance.GetMainPlayer();
                // Monsters whose config type is 10 get a green bar; all others get a red one.
                proHp1.color = m_monster.CfgMonster.type == 10 ? QualityConst.green : ColorConst.red;
                if (mainPlayerEntity != null)
                {
                    UpdateSelectArmor(mainPlayerEntity.GetCurWeaponAttribute());
                }
                
                txtName.gameObject.SetActive(false);
                imgOpponents.gameObject.SetActive(false);
                proHp1.gameObject.SetActive(true);
                if (proHp3 != null)
                {
                    proHp3.gameObject.SetActive(false);
                }
            }
            if (goBattleInfo != null)
            {
                // Starts at two stars on the battlefield until a 2302 event brings the real count.
                if (BattleLogicModule.Instance.FightType == msg.EFight.FightBattlefield)
                {
                    goBattleInfo.SetActive(true);
                    SetStar(2); //防止刷新无数据直接设置为两星
                }
                else
                {
                    goBattleInfo.SetActive(false);
                }
                
            }

            // Places the bar straight away instead of waiting for the next Update.
            UpdatePosition();
        }

        /// <summary>
        /// 玩家星数据更新
        /// </summary>
        /// <param name="data"></param>
        private void OnPlayerDataUpdate(PVPPlayerData data)
        {
            if (data.battleId == m_hostId)
            {
                SetStar(data.data);
            }
        }

        private void SetStar(int num)
        {
            // Builds a list of num zeros, so only its count carries information. A num of 0 or
            // less gives an empty list.
            var lstdata = new List<int>();
            for (int i = 0; i < num; i++)
            {
                lstdata.Add(0);
            }
            
            lstAllStars.UpdateData(lstdata);
        }
        
        void OnEnable()
        {
            // Listeners exist only while the bar is enabled, so a disabled bar misses HP changes
            // and keeps its last value.
            Messenger<long, long, int, int>.AddListener(1116, OnUnitHpChange);
            Messenger<PVPPlayerData>.AddListener(2302, OnPlayerDataUpdate);
        }

        void OnDisable()
        {
            Messenger<long, long, int, int>.RemoveListener(1116, OnUnitHpChange);
            Messenger<PVPPlayerData>.RemoveListener(2302, OnPlayerDataUpdate);
        }

        private void OnUnitHpChange(long id, long casterId, int hpCur, int hpOld)
        {
            if (id != m_hostId)
            {
                return;
            }
            
            SetHp(hpCur);
        }

        private void Awake()
        {
            // Includes inactive children. Images added after Awake are never part of the snapshot.
            Image[] images = gameObject.GetComponentsInChildren<Image>(true);
            foreach (var item in images)
            {
                m_storeColors[item] = item.color;
            }
        }

        void Update()
        {
            UpdatePosition();
        }

        /// <summary>
        /// 更新位置
        /// </summary>
        private void UpdatePosition()
        {
            if (m_followTrans != null)
            {
                transform.position = m_followTrans.transform.position;
            }
        }

        private void SetVisible(Vector3 unitPos)
        {
        }

        /// <summary>
        /// 设置护甲类型
        /// </summary>
        private void SetArmorType(int armorType)
        {
            m_armorType = armorType;
            if (armorImg != null)
            {
                if (armorType != 0)
                {
                    armorImg.gameObject.SetActive(true);
                    // For example, armor type 3 loads the sprite "weapondef_3"; armor type 0 hides
                    // the icon instead.
                    ImageLoader.LoadSprite("weapondef_" + armorType, armorImg);
                }
                else
                {
                    armorImg.gameObject.SetActive(false);
                }
            }
        }
        private Dictionary<Image, Color> m_storeColors = new Dictionary<Image, Color>();
        /// <summary>
        /// 设置亮度
        /// </summary>
        /// <param name="luminance"></param>
        public void SetLuminance(float luminance)
        {
            // Restoring first keeps repeated calls from compounding: calling with 0.5 twice leaves
            // colours at half, not a quarter. Alpha is left unchanged.
            RestoreLuminance();
            foreach (var item in m_storeColors)
            {
                item.Key.color *= new Color(luminance, luminance, luminance, 1);
            }
        }

        /// <summary>
        /// 恢复亮度
        /// </summary>
        public void RestoreLuminance()
        {
            foreach (var item in m_storeColors)
            {
                // Skips images that Unity has destroyed since the snapshot was taken.
                if (item.Key != null)
                {
                    item.Key.color = item.Value;
                }
            }
        }

        /// <summary>
        /// 设置血量
        /// </summary>
        private void SetHp(int hp)
        {
            // For example, with a max of 100, an hp of 150 gives a full bar and an hp of -5 gives
            // an empty bar that then hides itself.
            m_hpCur = Mathf.Clamp(hp, 0, m_hpMax);
            var amount = 1f * m_hpCur / m_hpMax;
            proHp1.fillAmount = amount;

            // proHp2 animates to the new amount over 0.5 s, while proHp1 and proHp3 jump to it at
            // once.
            proHp2.DOFillAmount(amount, 0.5f);

            if (proHp3 != null)
            {
                proHp3.fillAmount = amount;
            }
            //血条为零以后，不继续显示
            if (m_hpCur <= 0)
            {
                Show(false);
            }
        }

        public void Show(bool visible)
        {
            // Toggles only the children, so this component stays active and keeps following its
            // transform and receiving events.
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(visible);
            }
        }
        public void UpdateSelectArmor(int armorType)
        {
            
           
        }
    }
}
