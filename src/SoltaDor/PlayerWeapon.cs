/*
 * Loads one weapon's models and its player animation clips, and moves the models between "show"
 * and "hide" bind points. Init reads the weapon config, resolves the bind points and starts
 * asynchronous loads. m_loadingCount tracks the outstanding loads plus one guard, and
 * DecreaseLoadingCount invokes the loaded callback once it reaches zero. Two clip sets are loaded,
 * a normal one and a godhood one, each with a map from generic action keys to configured clip
 * names that GetAnimName consults. ShowWeapon and HideWeapon reparent model i to the i-th show or
 * hide bind point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 玩家武器
namespace SoltaDor
{
  public class PlayerWeapon
  {
    private int m_weaponSn;
    private ConfWeaponBasic m_cfg;
    public ConfWeaponBasic Cfg { get { return m_cfg; } }
    /// <summary>
    /// One slot per show bind point. It starts empty so that loops, Models and IsSelected work
    /// before LoadModels runs.
    /// </summary>
    private Transform[] m_models = new Transform[0];
    private AnimationClip[] m_anims;
    private AnimationClip[] m_godhoodAnims;
    // 武器显示和隐藏需要的动画
    private Dictionary<string, string> m_animNames = new Dictionary<string, string>();
    private Dictionary<string, string> m_godhoodAnimNames = new Dictionary<string, string>();
    // 挂载点
    private Transform[] m_showBindPoint;
    private Transform[] m_hideBindPoint;
    
    /// <summary>
    /// Outstanding asynchronous loads; IsLoaded and the m_onLoaded callback both depend on it
    /// reaching zero.
    /// </summary>
    private int m_loadingCount;
    // 资源加载完成回调
    private Action<PlayerWeapon> m_onLoaded;
    
    public void Init(int weaponSn, Dictionary<string, Transform> bindPoints, Action<PlayerWeapon> onLoaded)
    {
        m_weaponSn = weaponSn;
        m_cfg = ConfWeaponBasic.Get(weaponSn);
        m_onLoaded = onLoaded;

        // Starts at 1 as a guard, released by the final DecreaseLoadingCount in Init, so the
        // callback cannot fire before every load has been started. For example, 2 show bind points
        // plus 5 normal and 4 godhood clips give 1+2+5+4 = 12, which reaches zero only after all
        // 11 loads and the guard have been released.
        m_loadingCount = 1;
        if (m_cfg != null)
        {
            // One model load per show bind point. Without a config, no models load and the count
            // covers only animations.
            m_loadingCount += m_cfg.showBindPoint.Length;
            InitBinds(bindPoints);
            LoadModels();
        }
        LoadAnims();
        DecreaseLoadingCount();
    }
    
    public void DeInit()
    {
        foreach (var model in m_models)
        {
            if (model != null)
            {
                GameObjectLoader.Destroy(model.gameObject, GameObjectLoader.ObjectCategory.Weapon);
            }
        }
        foreach (var anim in m_anims)
        {
            AnimationLoader.Destroy(anim);
        }
        foreach (var anim in m_godhoodAnims)
        {
            AnimationLoader.Destroy(anim);
        }
    }
    
    /// <summary>
    /// The arrays are allocated only on the first call, so OnPlayerModelChange refills them in
    /// place. A name missing from bindPoints leaves null, and ShowWeapon and HideWeapon then skip
    /// that model.
    /// </summary>
    private void InitBinds(Dictionary<string, Transform> bindPoints)
    {
        var count = m_cfg.showBindPoint.Length;
        if (m_showBindPoint == null)
        {
            m_showBindPoint = new Transform[count];
        }
        for (var i = 0; i < count; ++i)
        {
            Transform trans;
            bindPoints.TryGetValue(m_cfg.showBindPoint[i], out trans);
            m_showBindPoint[i] = trans;
        }

        count = m_cfg.hideBindPoint.Length;
        if (m_hideBindPoint == null)
        {
            m_hideBindPoint = new Transform[count];
        }
        for (var i = 0; i < count; ++i)
        {
            Transform trans;
            bindPoints.TryGetValue(m_cfg.hideBindPoint[i], out trans);
            m_hideBindPoint[i] = trans;
        }
    }
    
    private void LoadModels()
    {
        var count = m_cfg.showBindPoint.Length;
        // The same asset is instantiated once per show bind point.
        m_models = new Transform[count];
        
        var cfgModel = ConfModel.Get(m_cfg.assetBattleSn);
        if (cfgModel == null)
        {
            return;
        }
        var assetBundle = AssetLoaderEx.GetBundleName(cfgModel.assetName, BundleType.Character);
        for (var i = 0; i < count; ++i)
        {
            // A per-iteration copy of i, so each callback writes its own slot.
            var index = i;
            GameObjectLoader.LoadAsync(assetBundle, cfgModel.assetName, go =>
            {
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                GameTool.SetLayerInChildrens(go, LayerMask.NameToLayer("Player"));
                m_models[index] = go.transform;
                // Each new model starts on its hide bind point and is inactive until IsSelected is
                // set to true.
                HideWeapon();
                IsSelected = false;
                DecreaseLoadingCount();
            }, GameObjectLoader.ObjectCategory.Weapon);
        }
    }
    
    private void LoadAnims()
    {
        var bundleName = AssetLoaderEx.GetBundleName("playeranimation", BundleType.PlayerAnimation);
        LoadAnims(0, bundleName);
        LoadAnims(1, bundleName);
    }
    
    private void LoadAnims(int godhoodSn, string bundleName)
    {
        // godhoodSn 0 fills the normal name map and any other value fills the godhood map; both
        // sets come from the same bundle.
        var names = GetPlayerAnim(m_weaponSn, godhoodSn, godhoodSn != 0 ? m_godhoodAnimNames : m_animNames);
        var count = names.Count;
        // Added before any load starts, so a callback cannot drive the count to zero early.
        m_loadingCount += count;
        var clips = new AnimationClip[count];
        for (var i = 0; i < count; ++i)
        {
            var index = i;
            AnimationLoader.LoadAnimationAsync(bundleName, names[i], ac =>
            {
                clips[index] = ac;
                DecreaseLoadingCount();
            });
        }
        // The array is published at once and filled as clips arrive; each slot stays null until
        // its clip loads.
        if (godhoodSn == 0)
        {
            m_anims = clips;
        }
        else
        {
            m_godhoodAnims = clips;
        }
    }

    /// <summary>
    /// Collects the configured clip names that are not empty, in a fixed order, then appends every
    /// skill name. When a map is given, its entries are written even for empty or null names.
    /// </summary>
    public static List<string> GetPlayerAnim(int weaponSn, int godhoodSn, Dictionary<string, string> animNames = null)
    {
        var list = new List<string>();
        var confAnim = ConfPlayerAnimation.Get(GetPlayerAnimSn(weaponSn, godhoodSn));
        if (confAnim != null)
        {
            if (!string.IsNullOrEmpty(confAnim.stand))
            {
                list.Add(confAnim.stand);
            }
            if (!string.IsNullOrEmpty(confAnim.attackStand))
            {
                list.Add(confAnim.attackStand);
            }
            if (!string.IsNullOrEmpty(confAnim.attackRun))
            {
                list.Add(confAnim.attackRun);
            }
            if (!string.IsNullOrEmpty(confAnim.attackIdle))
            {
                list.Add(confAnim.attackIdle);
            }
            if (!string.IsNullOrEmpty(confAnim.finishAttack))
            {
                list.Add(confAnim.finishAttack);
            }
            
            if (!string.IsNullOrEmpty(confAnim.runForward))
            {
                list.Add(confAnim.runForward);
            }
            if (!string.IsNullOrEmpty(confAnim.runBack))
            {
                list.Add(confAnim.runBack);
            }
            if (!string.IsNullOrEmpty(confAnim.runLeft))
            {
                list.Add(confAnim.runLeft);
            }
            if (!string.IsNullOrEmpty(confAnim.runRight))
            {
                list.Add(confAnim.runRight);
            }
            
            if (!string.IsNullOrEmpty(confAnim.die))
            {
                list.Add(confAnim.die);
            }
            if (!string.IsNullOrEmpty(confAnim.revive))
            {
                list.Add(confAnim.revive);
            }
            if (!string.IsNullOrEmpty(confAnim.hit))
            {
                list.Add(confAnim.hit);
            }
            
            if (!string.IsNullOrEmpty(confAnim.showWeapon))
            {
                list.Add(confAnim.showWeapon);
            }
            if (!string.IsNullOrEmpty(confAnim.hideWeapon))
            {
                list.Add(confAnim.hideWeapon);
            }

            if (!string.IsNullOrEmpty(confAnim.victory))
            {
                list.Add(confAnim.victory);
            }

            if (confAnim.skills.Length > 0)
            {
                list.AddRange(confAnim.skills);
            }

            if (animNames != null)
            {
                // 武器操作相关动作
                animNames["stand"] = confAnim.stand;
                animNames["attackStand"] = confAnim.attackStand;
                animNames["attackRun"] = confAnim.attackRun;
                animNames["attackIdle"] = confAnim.attackIdle;
                animNames["finishAttack"] = confAnim.finishAttack;
                
                animNames["run"] = confAnim.runForward;
                animNames["runBack"] = confAnim.runBack;
                animNames["runLeft"] = confAnim.runLeft;
                animNames["runRight"] = confAnim.runRight;
                
                animNames["die"] = confAnim.die;
                animNames["revive"] = confAnim.revive;
                animNames["hit"] = confAnim.hit;
                
                animNames["showWeapon"] = confAnim.showWeapon;
                animNames["hideWeapon"] = confAnim.hideWeapon;
                
                animNames["victory"] = confAnim.victory;
            }
        }
        
        return list;
    }
    
    private static int GetPlayerAnimSn(int weaponSn, int godhoodSn)
    {
        // e.g. weaponSn 12 with godhoodSn 1 looks up animation Sn 1201, and godhoodSn 0 gives
        // 1200.
        return weaponSn * 100 + godhoodSn;
    }

    private void DecreaseLoadingCount()
    {
        m_loadingCount--;
        // Fires on each decrement while the count is at or below zero, not just on the first one.
        if (m_loadingCount <= 0 && m_onLoaded != null)
        {
            m_onLoaded(this);
        }
    }
    
    public void ShowWeapon()
    {
        // Bounded by both arrays, so a shorter bind-point array leaves the extra models where they
        // are.
        for (var i = 0; i < m_models.Length && i < m_showBindPoint.Length; ++i)
        {
            var model = m_models[i];
            var bindPoint = m_showBindPoint[i];
            if (model != null && bindPoint != null)
            {
                model.SetParent(bindPoint, false);
            }
        }
    }
    
    public void HideWeapon()
    {
        for (var i = 0; i < m_models.Length && i < m_hideBindPoint.Length; ++i)
        {
            var model = m_models[i];
            var bindPoint = m_hideBindPoint[i];
            if (model != null && bindPoint != null)
            {
                model.SetParent(bindPoint, false);
            }
        }
    }
    
    public void SwitchAttackState(bool attackState)
    {
        if (attackState)
        {
            ShowWeapon();
        }
        else
        {
            HideWeapon();
        }
    }
    
    public bool IsLoaded
    {
        get { return m_loadingCount <= 0; }
    }
    
    public AnimationClip[] GetAnims(bool isGodhoodState)
    {
        return isGodhoodState ? m_godhoodAnims : m_anims;
    }
    
    public Transform[] Models
    {
        get { return m_models; }
    }
    
    /// <summary>
    /// Looks the key up in the chosen set's map and falls back to the key itself. For example,
    /// "run" returns the configured runForward clip name, and an unmapped key such as "jump" comes
    /// back as "jump".
    /// </summary>
    public string GetAnimName(string name, bool isGodhoodState)
    {
        string animName = null;
        if (isGodhoodState)
        {
            m_godhoodAnimNames.TryGetValue(name, out animName);
        }
        else
        {
            m_animNames.TryGetValue(name, out animName);
        }
        return animName == null ? name : animName;
    }

    /// <summary>
    /// Re-resolves the bind points against the new skeleton and parks every model on its hide
    /// point; the models' active state is left unchanged.
    /// </summary>
    public void OnPlayerModelChange(Dictionary<string, Transform> bindPoints)
    {
        InitBinds(bindPoints);
        HideWeapon();
    }

    public bool IsSelected
    {
        // Write-only: toggles the active state of every loaded model at once.
        set
        {
            var count = m_models.Length;
            for (var i = 0; i < count; ++i)
            {
                var model = m_models[i];
                if (model != null)
                {
                    model.gameObject.SetActive(value);
                }
            }
        }
    }
  }
}
