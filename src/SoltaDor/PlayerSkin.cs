/*
 * Rebuilds one body-part skin on a character's existing skeleton. Init picks or creates a parent
 * transform for the part and stores the load and unload callbacks. LoadAsset then loads the model
 * asynchronously, copies each of its SkinnedMeshRenderers onto new objects bound by name to the
 * character's own bones, and destroys the loaded source. The created objects are kept so that
 * UnLoadAsset and DeInit can destroy them, and names passed to HidePart stay hidden across later
 * loads. Init must run before LoadAsset, because a load that completes while m_init is false is
 * thrown away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 玩家部位皮肤
namespace SoltaDor
{
  public class PlayerSkin
  {
    private Transform m_parentTrans;
    private Action<GameObject> m_onLoaded;
    private Action<GameObject> m_onUnloaded;
    /// <summary>
    /// Holds only the objects built by CreateSkin; UnLoadAsset destroys these, so the parent
    /// transform itself survives reloads.
    /// </summary>
    private List<GameObject> m_gameObjectList = new List<GameObject>();
    /// <summary>
    /// Set by Init and cleared by DeInit; a load that arrives while this is false destroys its
    /// result instead of building a skin.
    /// </summary>
    private bool m_init;
    public void Init(PlayerSkinType t, Transform root, Dictionary<string, Transform> bones, Action<GameObject> onLoaded, Action<GameObject> onUnloaded)
    {
        m_parentTrans = GetParentTrans(t, root, bones);
        m_onLoaded = onLoaded;
        m_onUnloaded = onUnloaded;

        // Activates the part's parent object, so a freshly initialised part starts shown.
        Visible = true;
        
        m_init = true;
    }
    
    public void DeInit()
    {
        UnLoadAsset();
        m_init = false;
    }
    
    /// <summary>
    /// Reuses a bone whose name equals the enum name, e.g. a transform named "Cloak" for
    /// PlayerSkinType.Cloak; otherwise it creates an empty object with that name on the Player
    /// layer under root. The new object is not added to bones.
    /// </summary>
    private Transform GetParentTrans(PlayerSkinType t, Transform root, Dictionary<string, Transform> bones)
    {
        Transform trans;
        var str = t.ToString();
        if (!bones.TryGetValue(str, out trans))
        {
            var go = new GameObject(str);
            go.layer = LayerMask.NameToLayer("Player");
            trans = go.transform;
            trans.SetParent(root, false);
        }

        return trans;
    }

    /// <summary>
    /// Names given to HidePart; the list is never cleared, so it applies to every later load of
    /// this part.
    /// </summary>
    private List<string> m_hideGameObjectList = new List<string>();
    public void LoadAsset(int modelSn, Dictionary<string, Transform> bones)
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
        GameObjectLoader.LoadAsync(assetBundle, assetName, (go) =>
        {
            if (!m_init)
            {
                GameObjectLoader.Destroy(go);
                return;
            }
            
            // The old renderers are removed only when the new asset arrives, so the previous skin
            // stays visible while loading; if two loads overlap, whichever completes last wins.
            UnLoadAsset();

            CreateSkin(go, bones);
            
            // The loaded object serves only as a template whose meshes and materials were copied,
            // so it is destroyed straight away.
            GameObjectLoader.Destroy(go);
            if (m_onLoaded != null)
            {
                // The callback receives the part's parent object, not the loaded asset.
                m_onLoaded(m_parentTrans.gameObject);
            }
        }, GameObjectLoader.ObjectCategory.Skin);
    }
        
    public void UnLoadAsset()
    {
        // The early return on an empty list also skips m_onUnloaded, so the unload callback fires
        // only when renderers actually existed.
        if (m_gameObjectList.Count == 0)
        {
            return;
        }
        
        if (m_onUnloaded != null && m_parentTrans != null)
        {
            m_onUnloaded(m_parentTrans.gameObject);
        }
        foreach (var it in m_gameObjectList)
        {
            if (it != null)
            {
                GameObject.Destroy(it);
            }
        }
        m_gameObjectList.Clear();
    }
    
    private void CreateSkin(GameObject go, Dictionary<string, Transform> bones)
    {
        var list = go.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (var it in list)
        {
            var newGo = ProcessBonedObject(it, m_parentTrans, bones);
            m_gameObjectList.Add(newGo);
        }
        
        HideGameObjects();
    }
    
    /// <summary>
    /// Creates an empty object with the source renderer's name, adds a new SkinnedMeshRenderer, and
    /// maps each source bone to the character bone of the same name. An unmatched bone leaves null
    /// at its index, so the indices in the mesh's bone weights still line up with the array.
    /// </summary>
    private GameObject ProcessBonedObject(SkinnedMeshRenderer renderer, Transform parentTrans, Dictionary<string, Transform> bones)
        {
            var go = new GameObject(renderer.gameObject.name);
            go.layer = LayerMask.NameToLayer("Player");
            go.transform.parent = parentTrans;
            var smr = go.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
            var transforms = new Transform[renderer.bones.Length];
            for (var i = 0; i < renderer.bones.Length; i++)
            {
                Transform trans;
                if (bones.TryGetValue(renderer.bones[i].name, out trans))
                {
                    transforms[i] = trans;
                }
            }

            smr.bones = transforms;
            
            Transform rootTrans;
            // If the root bone name is not found, rootTrans stays null and the renderer gets no
            // root bone.
            bones.TryGetValue(renderer.rootBone.name, out rootTrans);
            smr.rootBone = rootTrans;
            
            smr.sharedMesh = renderer.sharedMesh;
            smr.localBounds = renderer.localBounds;
            // Reading materials rather than sharedMaterials gives the new renderer material
            // instances instead of the asset's shared materials.
            smr.materials = renderer.materials;
            
            return go;
        }

    // 显示和隐藏部位皮肤
    public bool Visible
    {
        // Does nothing before Init, because m_parentTrans is still null.
        set
        {
            if (m_parentTrans != null)
            {
                m_parentTrans.gameObject.SetActive(value);
            }
        }
    }
    
    /// <summary>
    /// Duplicate names are ignored. Names are matched against the created objects, which carry the
    /// source renderers' object names.
    /// </summary>
    public void HidePart(string name)
    {
        if (m_hideGameObjectList.Contains(name))
        {
            return;
        }
        
        m_hideGameObjectList.Add(name);
        
        HideGameObjects();
    }
    
    /// <summary>
    /// Only deactivates; nothing in this class reactivates an object once it is hidden.
    /// </summary>
    private void HideGameObjects()
    {
        foreach (var go in m_gameObjectList)
        {
            if (go != null && m_hideGameObjectList.Contains(go.name))
            {
                go.SetActive(false);
            }
        }
    }
  }
}
