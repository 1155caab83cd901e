/*
 * Represents a town NPC driven by a ConfNpc config entry. Init either loads a character model by
 * its model serial number or adopts an existing scene object found by name. The scene-object path
 * calls OnModelReady directly, and OnLoadedAsset calls it after placing a loaded model.
 * OnModelReady adds the optional name label and an NpcInteraction component. Most members first
 * check a static XLua DelegateBridge and run it instead of their C# body when one is assigned.
 */
namespace SoltaDor
{
    using System;
    using System.Diagnostics;
    using UnityEngine;
    using XLua;

    public class NPCTownEntity : TownEntity
    {
        protected ConfNpc m_cfgNPC;
        /// <summary>
        /// Set only when the config asks for a visible name, so it stays null for unnamed NPCs.
        /// </summary>
        private NPCInfo m_npcInfo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Vector3 m_npcPosition;
        /// <summary>
        /// Each bridge is null unless a hotfix assigns it; while null, the C# body below runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Init;
        private static DelegateBridge __Hotfix0_DeInit;
        private static DelegateBridge __Hotfix0_OnLoadedAsset;
        private static DelegateBridge __Hotfix0_get_CfgNPC;
        private static DelegateBridge __Hotfix0_OnModelReady;
        private static DelegateBridge __Hotfix0_get_NpcPosition;
        private static DelegateBridge __Hotfix0_set_NpcPosition;

        public NPCTownEntity()
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp5(this);
            }
        }

        public override void DeInit()
        {
            DelegateBridge bridge = __Hotfix0_DeInit;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp5(this);
            }
            else
            {
                // The name label is released before base teardown; unnamed NPCs skip this.
                if (m_npcInfo != null)
                {
                    CanvasStageHelper.Instance.DestroyNPCInfo(m_npcInfo);
                }
                base.DeInit();
            }
        }

        public void Init(ConfNpc cfg)
        {
            DelegateBridge bridge = __Hotfix0_Init;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp89(this, cfg);
            }
            else
            {
                base.Init();
                this.m_cfgNPC = cfg;
                // A positive modelSn takes precedence over modelNameInScene; if neither is set,
                // nothing is loaded and OnModelReady never runs.
                if (this.m_cfgNPC.modelSn > 0)
                {
                    base.SetModelSn(this.m_cfgNPC.modelSn);
                    if (this.m_cfgModel != null)
                    {
                        base.LoadAsset(this.m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Npc);
                    }
                }
                else if (!string.IsNullOrEmpty(this.m_cfgNPC.modelNameInScene))
                {
                    GameObject obj2 = GameObject.Find(this.m_cfgNPC.modelNameInScene);
                    if (obj2 != null)
                    {
                        // A scene object supplies its own placement, so no asset is loaded and the
                        // configured position list is not consulted.
                        this.NpcPosition = obj2.transform.position;
                        Collider component = obj2.GetComponent<Collider>();
                        if (component != null)
                        {
                            Bounds bounds = component.bounds;
                            Vector3 size = bounds.size;
                            // Height comes from the collider's world-space bounds, e.g. a collider
                            // 2 units tall gives Height 2; without a collider Height is left
                            // unchanged.
                            base.Height = size.y;
                        }
                        this.OnModelReady(obj2);
                    }
                }
            }
        }

        private void OnModelReady(GameObject go)
        {
            DelegateBridge bridge = __Hotfix0_OnModelReady;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp89(this, go);
            }
            else
            {
                if (this.m_cfgNPC.showName)
                {
                    // The label is anchored to HeadTrans and tagged with this entity's ID.
                    this.m_npcInfo = CanvasStageHelper.Instance.AddNPCInfo(this.m_cfgNPC, this.HeadTrans, base.ID);
                }
                // The component goes on whichever object was passed in: the found scene object or
                // this entity's own loaded gameObject.
                NpcInteraction interaction = go.AddComponent<NpcInteraction>();
                interaction.Init(this);
            }
        }

        protected override void OnLoadedAsset()
        {
            DelegateBridge bridge = __Hotfix0_OnLoadedAsset;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp5(this);
            }
            else
            {
                base.OnLoadedAsset();
                // Reset first, so an empty position list leaves the NPC at the origin with
                // identity rotation.
                this.NpcPosition = Vector3.zero;
                Quaternion identity = Quaternion.identity;
                int length = this.m_cfgNPC.position.Length;
                for (int i = 0; i < length; i++)
                {
                    string[] pos = this.m_cfgNPC.position[i].Split(new char[] { ';' });
                    // Each entry holds semicolon-separated coordinates; after height correction
                    // the result is scaled down by 100, so an x of 1500 becomes 15.
                    Vector3 vector = (Vector3)(StageHelper.CorrectPositionHeight(pos) / (MnDouble)100);
                    // Candidates are tried in order and the last one is accepted without checking,
                    // e.g. with entries A and B where A fails validation, B is used.
                    if ((i == (length - 1)) || MainTownModule.Instance.CheckValidNpcPosition(vector))
                    {
                        this.NpcPosition = vector;
                        // The rotation list may be shorter than the position list; a missing entry
                        // keeps identity rotation.
                        if (i < this.m_cfgNPC.rotation.Length)
                        {
                            identity = Quaternion.Euler(0f, this.m_cfgNPC.rotation[i], 0f);
                        }
                        break;
                    }
                }
                base.transform.position = this.NpcPosition;
                base.transform.rotation = identity;
                this.OnModelReady(base.gameObject);
            }
        }

        /// <summary>
        /// These call the base-class versions directly, bypassing this class's overrides.
        /// </summary>
        private void BaseDeInitProxy()
        {
            base.DeInit();
        }

        private void BaseOnLoadedAssetProxy()
        {
            base.OnLoadedAsset();
        }

        public ConfNpc CfgNPC
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_CfgNPC;
                return ((bridge == null) ? this.m_cfgNPC : bridge.__Gen_Delegate_Imp397(this));
            }
        }

        public Vector3 NpcPosition
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_NpcPosition;
                return ((bridge == null) ? this.m_npcPosition : bridge.__Gen_Delegate_Imp111(this));
            }
            set
            {
                DelegateBridge bridge = __Hotfix0_set_NpcPosition;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp112(this, value);
                }
                else
                {
                    this.m_npcPosition = value;
                }
            }
        }
    }
}
