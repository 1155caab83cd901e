/*
 * Renders two kinds of entries for the weapon sagecraft screen. A hole slot shows one property's
 * current value against the maximum from its table row. A level entry shows its lock state and
 * experience progress as a percentage. Both react to toggle changes by broadcasting a Messenger
 * event: the hole sends no payload, and the level entry sends its msg.DWeaponSagecraft, so
 * listeners elsewhere decide what to show. Hole slots are filled through Init with hole, weapon
 * and sagecraft messages, and level entries through UpdateData with a WeaponSagecraftItemData.
 * Config tables (ConfProp, ConfWeaponHole, ConfWeaponSagecraft, ConfWeaponBasic) supply icons,
 * maximum values and experience weights.
 */
using DG.Tweening;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// One property hole of a sagecraft level. Init must run before the visuals mean anything, and
    /// Init reads all three stored messages, so none of them may be null at that point.
    /// </summary>
    public class WeaponSagecraftHoleItem : MonoBehaviour
    {
        #region ExtraUIBind
        public Text txtVal  = null;
        public Image imgIcon  = null;
        public Image imgAdd  = null;
        public Image imgQuality  = null;
        public Toggle btnItem  = null;
        public GameObject goMax  = null;
        public Image imgPro  = null;

        #endregion

        /// <summary>
        /// 圣饰孔数据
        /// </summary>
        private msg.DWeaponHole m_holeData;
        /// <summary>
        /// 后台龙牌数据
        /// </summary>
        private msg.DWeapon m_dWeapon;
        /// <summary>
        /// 圣饰数据
        /// </summary>
        private msg.DWeaponSagecraft m_Sagecraft;
        /// <summary>
        /// 动画控制
        /// </summary>
        private Tweener m_tweener;
        /// <summary>
        /// 播放间隔
        /// </summary>
        private float m_AniDist = 0.3f;
        /// <summary>
        /// 播放延迟
        /// </summary>
        private float m_AniDelay = 2.0f;
        /// <summary>
        /// 动效控制
        /// </summary>
        private bool m_CanPlayAni;

        /// <summary>
        /// 初始化
        /// </summary>
        void Awake()
        {
            // The toggle listener is added in Awake and removed in OnDestroy, so it exists for
            // exactly the component's lifetime.
            btnItem.onValueChanged.AddListener(OnItemClick);
        }
        /// <summary>
        /// 反初始化
        /// </summary>
        void OnDestroy()
        {
            btnItem.onValueChanged.RemoveListener(OnItemClick);
        }

        /// <summary>
        /// 圣饰孔点击事件
        /// </summary>
        /// <param name="val"></param>
        private void OnItemClick(bool val)
        {

            // The guide step advances on every toggle change, whether turning on or off, but the
            // hole event below is only broadcast when the toggle turns on.
            if (GuideManager.Instance.isInGuide)
                GuideManager.Instance.PlayNext((int)(GuideEvent.ClickWeaponSagecraftHole), 3);

            if (val)
            {//发送圣饰孔点击事件
                Messenger.Broadcast(MessengerEvent.WEAPON_SAGECRAFT_HOLE);
            }
        }

        /// <summary>
        /// 设置内容
        /// </summary>
        /// <param name="data"></param>
        public void Init(msg.DWeaponHole data, msg.DWeapon weapon, msg.DWeaponSagecraft sagecraft)
        {
            m_holeData = data;
            m_dWeapon = weapon;
            m_Sagecraft = sagecraft;
            // The value label is the raw property value with a leading plus, so an inactive hole
            // reads "+0".
            txtVal.text = "+" + m_holeData.prop.value;

            msg.EProp eProp = m_holeData.prop.type;
            ConfProp confProp = ConfProp.Get(eProp.ToString());
            //加载属性类型图标
            ImageLoader.LoadSprite(confProp.icon, imgIcon, false);
            // A value of zero marks a hole that is not yet active. Both branches set the colour,
            // so a reused item never keeps the previous tint.
            if (m_holeData.prop.value == 0)
            {//还没激活的变蓝色
                imgIcon.color = Color.blue;
            }
            else
            {
                imgIcon.color = Color.white;
            }
            //获取服务器表格数据
            ConfWeaponHole confith = ConfWeaponHole.Get(m_dWeapon.type, m_Sagecraft.level, m_holeData.holeType);
            //转换为品质数字
            int itemQuality = 1;
            // Quality is the 1-based index of the first threshold that the fill percent does not
            // exceed. For example, with thresholds 30, 60, 100 and a value of 45 out of a maximum
            // of 100, the percent is 45, which passes 30 and stops at 60, giving quality 2. If no
            // threshold matches, quality stays 1.
            for (int i = 0; i < GlobalParamConfig.SagecraftQuality.Length; i++)
            {
                // Integer maths truncates the percent, so 199 out of 200 gives 99, not 99.5.
                int percent = m_holeData.prop.value * 100 / confith.propValue;
                if (percent <= GlobalParamConfig.SagecraftQuality[i])
                {
                    itemQuality = i + 1;
                    break;
                }
            }
            // The quality number is appended to the prefix, so quality 2 loads
            // "btn_weapon_Att002".
            string imgName = "btn_weapon_Att00" + itemQuality;
            //品质框
            ImageLoader.LoadSprite(imgName, imgQuality, false);
            //进度条
            imgPro.fillAmount = m_holeData.prop.value * 1.0f / confith.propValue;
            //Max边框
            goMax.SetActive(m_holeData.prop.value >= confith.propValue);

            // The cost row is looked up by weapon type and the weapon's advance level. If no row
            // exists, the method returns and imgAdd keeps whatever state it had before.
            ConfWeaponSagecraft nextLevelConfWeaponSagecraft = ConfWeaponSagecraft.Get(m_dWeapon.type, m_dWeapon.advanceLv);
            if (nextLevelConfWeaponSagecraft == null)
            {
                return;
            }
            long money = CommonUtils.GetMoney(nextLevelConfWeaponSagecraft.costItemSn);
            // The plus marker only shows on an inactive hole when the owned amount of the cost
            // item covers the required number.
            bool b = m_holeData.prop.value == 0 && money >= nextLevelConfWeaponSagecraft.costItemNum;
            imgAdd.gameObject.SetActive(b);
        }

        /// <summary>
        /// 播放动画
        /// </summary>
        private void PlayAnimation(object userData)
        {
            if (!m_CanPlayAni) { return; }
            Color temp = Color.white;
            temp.a = 0.0f;//默认属性图标隐藏
            imgAdd.color = temp;
            m_tweener = imgIcon.DOFade(0, m_AniDist).SetEase(Ease.OutQuad).OnComplete(OnIconHide);
        }

        /// <summary>
        /// 属性图标隐藏
        /// </summary>
        private void OnIconHide()
        {
            if (!m_CanPlayAni) { return; }
            m_tweener = imgAdd.DOFade(1, m_AniDist).SetEase(Ease.OutQuad);
            ApplicationMgr.Get().ScheduleCallback(m_AniDelay, false, OnAddShow, null);
        }

        /// <summary>
        /// 加号出现
        /// </summary>
        private void OnAddShow(object userData)
        {
            if (!m_CanPlayAni) { return; }
            m_tweener = imgAdd.DOFade(0, m_AniDist).SetEase(Ease.OutQuad).OnComplete(OnAddHide);
        }

        /// <summary>
        /// 加号隐藏
        /// </summary>
        private void OnAddHide()
        {
            if (!m_CanPlayAni) { return; }
            m_tweener = imgIcon.DOFade(1, m_AniDist).SetEase(Ease.OutQuad);
            ApplicationMgr.Get().ScheduleCallback(m_AniDelay, false, PlayAnimation, null);
        }

        /// <summary>
        /// 停止动画
        /// </summary>
        private void StopAnimation()
        {
            m_CanPlayAni = false;
            Color temp = Color.white;
            temp.a = 0.0f;//默认属性图标隐藏
            imgAdd.color = temp;
            temp.a = 1.0f;//默认属性图标显示
            imgIcon.color = temp;
            if (m_tweener != null)
            {
                m_tweener.Kill(false);
            }
            ApplicationMgr.Get().CancelScheduledCallback(PlayAnimation, null);
            ApplicationMgr.Get().CancelScheduledCallback(OnAddShow, null);
            m_tweener = null;
        }
    }

    /// <summary>
    /// Payload handed to WeaponSagecraftItem.UpdateData. weaponSn selects the ConfWeaponBasic row,
    /// and msgData holds the level and experience, where -1 experience means locked.
    /// </summary>
    public class WeaponSagecraftItemData
    {
        //龙牌sn
        public int weaponSn;
        //龙牌圣饰数据
        public msg.DWeaponSagecraft msgData;


    }
    /// <summary>
    /// One sagecraft level in a list. It shows the level, a lock icon, and either an unlock hint or
    /// a progress percentage, and it broadcasts its data when selected.
    /// </summary>
    public class WeaponSagecraftItem : UIListItem
    {
        #region ExtraUIBind
        public Text txtLv = null;
        public Text txtPro = null;
        public Image imgLock = null;
        public Toggle tglSelect = null;
        public Text txtLockInfo = null;
        #endregion

        /// <summary>
        /// 龙牌圣饰数据
        /// </summary>
        WeaponSagecraftItemData m_Sagecraftdata;

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            // The select listener is added after the base registration, and OnSelect only acts
            // when the toggle turns on.
            tglSelect.onValueChanged.AddListener(OnSelect);
        }
        /// <summary>
        /// 龙牌圣饰选中事件
        /// </summary>
        /// <param name="val"></param>
        private void OnSelect(bool val)
        {
            if (val)
            {//发送圣饰的数据
                Messenger<msg.DWeaponSagecraft>.Broadcast(MessengerEvent.WEAPON_SAGECRAFT_ITEM, m_Sagecraftdata.msgData);
            }
        }

        /// <summary>
        /// 设置内容
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateData(object data)
        {
            // A null or wrong-typed payload returns before any widget is touched, so the item
            // keeps its previous display.
            m_Sagecraftdata = data as WeaponSagecraftItemData;
            if (m_Sagecraftdata == null)
            {
                return;
            }

            txtLv.text = "Lv." + m_Sagecraftdata.msgData.level;
            // Only an experience of exactly -1 shows the lock icon, while the branch below treats
            // any negative value as not opened.
            imgLock.gameObject.SetActive(m_Sagecraftdata.msgData.sagecraftExp == -1);
            // The toggle is enabled and reset to off so a reused item starts unselected. Turning
            // it off raises onValueChanged(false), which OnSelect ignores.
            tglSelect.enabled = true;
            tglSelect.isOn = false;


            ConfWeaponBasic confWeapon = ConfWeaponBasic.Get(m_Sagecraftdata.weaponSn);

            // A locked level sums the hole experience of the previous level (level - 1) and
            // compares it with that level's sagecraft requirement. An open level sums its own
            // holes instead.
            if (m_Sagecraftdata.msgData.sagecraftExp < 0)
            {//圣饰没开启
                /******圣饰孔升级所需Exp*******/
                int needSagecraftExp = 0;
                // Holes are numbered 1 to 4 in the table. A missing row adds nothing, so fewer
                // than four holes simply give a smaller total.
                for (int index = 0; index < 4; index++)
                {
                    ConfWeaponHole confWeaponHole = ConfWeaponHole.Get(confWeapon.attributeType
                        , m_Sagecraftdata.msgData.level - 1
                        , index + 1);

                    if (confWeaponHole == null)
                    {
                        continue;
                    }
                    int temp = 0;
                    // Each property type has its own weight: HpMax uses weaponExpParam[0], Atk
                    // uses [1] and Def uses [2]. Any other type keeps a weight of 0 and
                    // contributes nothing.
                    if (confWeaponHole.propType == msg.EProp.HpMax.ToString())
                    {
                        temp = GlobalParamConfig.weaponExpParam[0];
                    }
                    else if (confWeaponHole.propType == msg.EProp.Atk.ToString())
                    {
                        temp = GlobalParamConfig.weaponExpParam[1];
                    }
                    else if (confWeaponHole.propType == msg.EProp.Def.ToString())
                    {
                        temp = GlobalParamConfig.weaponExpParam[2];
                    }

                    // Each hole contributes propValue × weight / 10000 with integer truncation.
                    // For example, propValue 500 with weight 3000 adds 150.
                    needSagecraftExp += confWeaponHole.propValue * temp / 10000;
                }

                //圣饰经验显示
                txtPro.text = string.Empty;

                /******圣饰升级所需Exp*******/
                ConfWeaponSagecraft confWarponSagecraft = ConfWeaponSagecraft.Get(confWeapon.attributeType, m_Sagecraftdata.msgData.level - 1);
                // The hint is "Lv", then the previous level number, message 192, and the
                // requirement exp as a percentage of the summed hole exp. With exp 300 and a sum
                // of 600, that is 50 formatted by ToCeilString to 1 place.
                if (confWarponSagecraft != null)
                {
                    //锁状态信息
                    txtLockInfo.text = "Lv" + confWarponSagecraft.level + SysMsgManager.GetMsg(192) + StringUtils.ToCeilString(confWarponSagecraft.exp * 1.0f / needSagecraftExp * 100.0f, 1) + "%";
                }
            }
            else
            {
                // The total here is the experience of all holes at the current level. It is
                // computed the same way as in the locked branch, but uses level rather than level
                // - 1.
                int needSagecraftExp = 0;//满孔经验
                for (int index = 0; index < 4; index++)
                {
                    ConfWeaponHole confWeaponHole = ConfWeaponHole.Get(confWeapon.attributeType
                        , m_Sagecraftdata.msgData.level
                        , index + 1);

                    if (confWeaponHole == null)
                    {
                        continue;
                    }
                    int temp = 0;
                    if (confWeaponHole.propType == msg.EProp.HpMax.ToString())
                    {
                        temp = GlobalParamConfig.weaponExpParam[0];
                    }
                    else if (confWeaponHole.propType == msg.EProp.Atk.ToString())
                    {
                        temp = GlobalParamConfig.weaponExpParam[1];
                    }
                    else if (confWeaponHole.propType == msg.EProp.Def.ToString())
                    {
                        temp = GlobalParamConfig.weaponExpParam[2];
                    }

                    needSagecraftExp += confWeaponHole.propValue * temp / 10000;
                }


                //圣饰经验显示
                txtLockInfo.text = string.Empty;

                // Progress is stored experience over the total. For example, 150 out of 600 gives
                // 0.25, shown as "25%" after ToCeilString.
                float v = m_Sagecraftdata.msgData.sagecraftExp * 1.0f / needSagecraftExp;
                txtPro.text = StringUtils.ToCeilString(v * 100.0f, 1) + "%";
            }

            //延时开启选中 防止与圣饰面板的UpdatePanel有冲突   
            ApplicationMgr.Get().ScheduleCallback(0.1f, false, (a) =>
            {
                // The callback reads m_Sagecraftdata when it fires, not when it is scheduled. If
                // the item is updated again within 0.1 s, the newer data decides. Until the
                // callback fires, the toggle stays enabled from the earlier line, and locked
                // entries are disabled only after the delay.
                tglSelect.enabled = m_Sagecraftdata.msgData.sagecraftExp >= 0;
            }, null);
        }
    }
}
