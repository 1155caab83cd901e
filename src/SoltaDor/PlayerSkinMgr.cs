/*
 * Owns all body-part skins and attached ornaments for one character. Init indexes every transform
 * under the root by name. Each PlayerSkin shares that map so it can rebuild renderers onto these
 * bones, and ornaments use it to find their bind point. ChangeSkin lazily creates one PlayerSkin
 * per part type and starts its load, while OnAddSkin and OnRemoveSkin relay added and removed
 * objects to the EntityMaterial. DeInit tears down every skin and ornament.
 */
using System.Collections.Generic;
using UnityEngine;

// 玩家部位皮肤管理器
namespace SoltaDor
{
  public class PlayerSkinMgr
  {
    private Transform m_rootTrans;
    private EntityMaterial m_entityMtrl;
    /// <summary>
    /// Keyed by transform name; when two transforms share a name, the one visited last wins.
    /// </summary>
    private Dictionary<string, Transform> m_bones = new Dictionary<string, Transform>();
    public void Init(Transform rootTrans, EntityMaterial entityMtrl)
    {
        m_rootTrans = rootTrans;
        m_entityMtrl = entityMtrl;
        InitBones();
    }
    
    public void DeInit()
    {
        foreach (var kv in m_skins)
        {
            kv.Value.DeInit();
        }
        m_skins.Clear();
        
        ClearAdorning();
    }
    
    private void InitBones()
    {
        m_bones.Clear();
        
        // Passing true includes inactive children, so bones under disabled objects are indexed
        // too.
        var bones = m_rootTrans.GetComponentsInChildren<Transform>(true);
        foreach (var tran in bones)
        {
            m_bones[tran.name] = tran;
        }
    }
    
    private Dictionary<PlayerSkinType, PlayerSkin> m_skins = new Dictionary<PlayerSkinType, PlayerSkin>();
    /// <summary>
    /// The first call for a part type creates and initialises its PlayerSkin, and later calls reuse
    /// it. A new model therefore replaces the old one once it finishes loading.
    /// </summary>
    public void ChangeSkin(PlayerSkinType t, int modelSn)
    {
        PlayerSkin skin;
        if (!m_skins.TryGetValue(t, out skin))
        {
            skin = new PlayerSkin();
            skin.Init(t, m_rootTrans, m_bones, OnAddSkin, OnRemoveSkin);
            m_skins[t] = skin;
        }
        skin.LoadAsset(modelSn, m_bones);
    }
    
    // 变更披风
    public void ChangeCloak(int cloakSn)
    {
        // An unknown cloak Sn is ignored without logging.
        var cloakCfg = ConfCloakTransform.Get(cloakSn);
        if (cloakCfg != null)
        {
            ChangeSkin(PlayerSkinType.Cloak, cloakCfg.modelSn);
        }
    }

    // 显示和隐藏某一个部位
    public void ShowSkin(PlayerSkinType t, bool visible)
    {
        PlayerSkin skin;
        if (m_skins.TryGetValue(t, out skin))
        {
            skin.Visible = visible;
        }
    }
    
    public void HideSkinPart(PlayerSkinType t, string partName)
    {
        PlayerSkin skin;
        if (m_skins.TryGetValue(t, out skin))
        {
            // The hidden name persists in that skin and is applied again after every later load of
            // the part.
            skin.HidePart(partName);
        }
    }
    
    // 装饰物
    private List<GameObject> m_adorningList = new List<GameObject>();
    /// <summary>
    /// Only ClearAdorning changes this; AddAdorning captures a copy per request.
    /// </summary>
    private int m_adorningVersion;
    public void AddAdorning(int modelSn, string bindPoint)
    {
        var cfgModel = ConfModel.Get(modelSn);
        if (cfgModel == null)
        {
            GameLog.Caizhuen.Error("Model表格找不到Sn:{0}", modelSn);
            return;
        }
        
        var assetName = cfgModel.assetName;
        if (string.IsNullOrEmpty(assetName))
        {
            GameLog.Caizhuen.Error("Model表格Sn:{0}没有配置资源", modelSn);
            return;
        }

        var assetBundle = AssetLoaderEx.GetBundleName(assetName, BundleType.Character);
        
        // An ornament that finishes loading after ClearAdorning is destroyed instead of being
        // added to the list.
        var version = m_adorningVersion;
        GameObjectLoader.LoadAsync(assetBundle, assetName, (go) =>
        {
            if (version != m_adorningVersion)
            {
                GameObjectLoader.Destroy(go, GameObjectLoader.ObjectCategory.Skin);
                return;
            }
            var trans = go.transform;
            Transform parentTrans;
            // Falls back to the root when the bind point is not a known transform name, so a
            // misspelled bind point attaches the ornament at the character's origin.
            if (!m_bones.TryGetValue(bindPoint, out parentTrans))
            {
                parentTrans = this.m_rootTrans;
            }
            trans.SetParent(parentTrans, false);
            trans.localPosition = Vector3.zero; 
            trans.localRotation = Quaternion.identity;
            // The local pose is reset so the ornament sits exactly on its bind point, scaled
            // uniformly; e.g. modelScale 1.5 gives a scale of (1.5, 1.5, 1.5).
            trans.localScale = Vector3.one * cfgModel.modelScale;
            
            m_adorningList.Add(go);
            // Unlike skins, which report their parent object, ornaments pass the ornament object
            // itself to OnAddSkin.
            OnAddSkin(go);
        }, GameObjectLoader.ObjectCategory.Skin);
    }
    
    // 清理装饰物
    public void ClearAdorning()
    {
        foreach (var go in m_adorningList)
        {
            // The renderers are detached from the EntityMaterial before the object is destroyed.
            OnRemoveSkin(go);
            GameObjectLoader.Destroy(go, GameObjectLoader.ObjectCategory.Skin);
        }
        
        m_adorningList.Clear();
        m_adorningVersion++;
    }
    
    private void OnAddSkin(GameObject skinGo)
    {
        if (m_entityMtrl != null)
        {
            m_entityMtrl.AddRenderers(skinGo);
        }
    }
    
    private void OnRemoveSkin(GameObject skinGo)
    {
        // The null check covers entries whose object has already been destroyed elsewhere.
        if (m_entityMtrl != null && skinGo != null)
        {
            m_entityMtrl.RemoveRenderers(skinGo);
        }
    }
  }
}
