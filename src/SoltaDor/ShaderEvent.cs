/*
 * Swaps the shader on an owner's materials when the event triggers and puts the originals back
 * when it stops. If the owner has EntityProxy children, each proxy's EntityMaterial takes the
 * shader through ChangeShader, and the returned id is kept for RemoveShader. Otherwise the
 * renderers' materials are edited directly, and each material's first-seen shader is saved in a
 * dictionary for restoring. OnStop restores through the id list when it has entries, else through
 * the dictionary. Subclasses can override either OnChangeShader overload to apply the shader
 * differently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("Shader", true)]
    public class ShaderEvent : ActEvent
    {
        [Show("绑点")]
        public string               m_mount         = null;
        [Show("排除绑点")]
        public string               m_excludeMount  = null;

        /// <summary>
        /// Holds the state needed to undo one entity's shader change: the material wrapper, the
        /// renderer subset it was limited to, and the id returned by ChangeShader.
        /// </summary>
        public class ShaderInfo
        {
            public EntityMaterial           m_mtrl;
            public HashSet<Renderer>        m_rendererSet;
            public int                      m_shaderId = 0;
        }

        protected Shader                    m_shader;
        protected List<ShaderInfo>          m_entityMtrlList = new List<ShaderInfo>();
        protected Dictionary<Material, Shader> m_originShaders = new Dictionary<Material, Shader>();

        protected override void OnTrigger()
        {
            // With no shader set, nothing is changed, so OnStop makes the same check and skips
            // restoring.
            if (m_shader == null)
            {
                return;
            }

            var entityProxyComArr = m_actObj.Owner.GetComponentsInChildren<EntityProxy>();
            if (entityProxyComArr.Length > 0)
            {
                HashSet<Renderer> reenderSet = null;
                // The renderer set is built only when a mount or exclusion is given; otherwise
                // null is passed to ChangeShader, and the same null set is stored for every proxy.
                if (!string.IsNullOrEmpty(m_mount) || !string.IsNullOrEmpty(m_excludeMount))
                {
                    reenderSet = GetRendererSet();
                }

                foreach (var entityCom in entityProxyComArr)
                {
                    if (entityCom.Owner != null)
                    {
                        var mtrl = entityCom.Owner.GetEntityMaterial();
                        var shaderId = OnChangeShader(mtrl, reenderSet);
                        m_entityMtrlList.Add(new ShaderInfo() { m_mtrl = mtrl, m_rendererSet = reenderSet, m_shaderId = shaderId });
                    }
                }
            }
            else
            {
                var renderSet = GetRendererSet();
                foreach (var renderer in renderSet)
                {
                    // Renderer.materials returns this renderer's own material instances, so the
                    // edits below apply to this renderer and not to the shared assets.
                    var materialArr = renderer.materials;
                    if (materialArr.Length == 0)
                    {
                        continue;
                    }

                    foreach (var mtrl in materialArr)
                    {
                        // A material reached through more than one renderer is handled once, so
                        // its saved shader stays the original and not m_shader.
                        if (m_originShaders.ContainsKey(mtrl))
                        {
                            continue;
                        }

                        m_originShaders[mtrl] = mtrl.shader;
                        OnChangeShader(mtrl);
                    }
                }
            }
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);

            if (m_shader == null)
            {
                return;
            }

            // The id list has entries only when proxies were found at trigger time, so this
            // chooses the same path OnTrigger took.
            if (m_entityMtrlList.Count > 0)
            {
                foreach (var entityMtrl in m_entityMtrlList)
                {
                    entityMtrl.m_mtrl.RemoveShader(entityMtrl.m_shaderId);
                }

                m_entityMtrlList.Clear();
            }
            else
            {
                foreach (var kv in m_originShaders)
                {
                    kv.Key.shader = kv.Value;
                }

                m_originShaders.Clear();
            }
        }

        /// <summary>
        /// Builds the target renderer set from the owner, counting inactive children too. m_mount
        /// and m_excludeMount are comma-separated child names: "Head,Body" takes the renderers
        /// under both children, and a name that FindChild cannot resolve is skipped. With no mount,
        /// every renderer under the owner is taken, and renderers under excluded children are then
        /// removed.
        /// </summary>
        protected HashSet<Renderer> GetRendererSet()
        {
            var renderSet   = new HashSet<Renderer>();
            var obj         = m_actObj.Owner;

            if (!string.IsNullOrEmpty(m_mount))
            {
                var mountNameArr = m_mount.Split(',');
                foreach (var mountName in mountNameArr)
                {
                    var mountObj = SceneUtils.FindChild(obj, mountName);
                    if (mountObj != null)
                    {
                        var mountRendererArr = mountObj.GetComponentsInChildren<Renderer>(true);
                        foreach (var renderer in mountRendererArr)
                        {
                            renderSet.Add(renderer);
                        }
                    }
                }
            }
            else
            {
                var rendererArr = obj.GetComponentsInChildren<Renderer>(true);
                foreach (var renderer in rendererArr)
                {
                    renderSet.Add(renderer);
                }
            }

            if (!string.IsNullOrEmpty(m_excludeMount))
            {
                var excludeNameArr = m_excludeMount.Split(',');
                foreach (var excludeName in excludeNameArr)
                {
                    var excludeObj = SceneUtils.FindChild(obj, excludeName);
                    if (excludeObj != null)
                    {
                        var excludeRendererArr = excludeObj.GetComponentsInChildren<Renderer>(true);
                        foreach (var renderer in excludeRendererArr)
                        {
                            renderSet.Remove(renderer);
                        }
                    }
                }
            }

            return renderSet;
        }

        protected virtual int OnChangeShader(EntityMaterial mtrl, HashSet<Renderer> rendererSet)
        {
            return mtrl.ChangeShader(m_shader, rendererSet);
        }

        protected virtual void OnChangeShader(Material mtrl)
        {
            mtrl.shader = m_shader;
        }
    }
}
