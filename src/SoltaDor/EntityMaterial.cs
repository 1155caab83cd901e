/*
 * Swaps the shaders on the materials of an entity's renderers and later restores them.
 * AddRenderers records each material with its original shader. ChangeShader adds an override (a
 * shader, an optional renderer subset and property values) to a list, applies it, and returns an
 * id that is later passed to SetColor, SetFloat, SetInt or RemoveShader. Only the most recently
 * applied override is visible at a time; removing the current one falls back to the last remaining
 * override, or to the original shaders when none remain. Each material remembers the pre-override
 * value of every property an override touches, so reverting writes those values back.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Object = UnityEngine.Object;

namespace SoltaDor
{
    public partial class EntityMaterial
    {
        private BaseEntity m_entity;
        /// <summary>
        /// Id of the override whose shader is currently on the materials. The property setters push
        /// values to materials only when their id matches this one.
        /// </summary>
        private int m_curShaderId;
        /// <summary>
        /// Counter for override ids. It is incremented before use, so the first id is 1 and ids are
        /// not reused within one instance.
        /// </summary>
        private int m_nextShaderId;
        /// <summary>
        /// Maps each tracked renderer to one entry per material slot. A renderer appears here at
        /// most once.
        /// </summary>
        private Dictionary<Renderer, List<MaterialInfo>> m_rendererMtrls = new Dictionary<Renderer, List<MaterialInfo>>();
        /// <summary>
        /// Overrides in the order they were added. While the list is non-empty, its last entry is
        /// the one currently applied.
        /// </summary>
        private List<ShaderInfo> m_applyShaders = new List<ShaderInfo>();

        public EntityMaterial(BaseEntity entity)
        {
            m_entity = entity;
        }

        public void AddRenderers(GameObject go)
        {
            // The true argument includes inactive children, so renderers under disabled objects
            // are tracked as well.
            Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
            if (renderers.Length == 0)
                return;

            ShaderInfo applyShaderInfo = null;
            if (m_applyShaders.Count > 0)
            {
                applyShaderInfo = m_applyShaders[m_applyShaders.Count - 1];
            }

            for (int i = 0; i < renderers.Length; i++)
            {
                Renderer renderer = renderers[i];
                // An already tracked renderer is skipped so that its recorded original shader is
                // not replaced by an override shader.
                if (m_rendererMtrls.ContainsKey(renderer))
                    continue;

                // Unity's Renderer.materials gives this renderer its own material instances, so
                // later shader changes affect only this renderer.
                Material[] mats = renderer.materials;
                if (mats.Length == 0)
                    continue;

                List<MaterialInfo> mtrlInfos = new List<MaterialInfo>();
                m_rendererMtrls[renderer] = mtrlInfos;
                for (int j = 0; j < mats.Length; j++)
                {
                    Material mtrl = mats[j];

                    MaterialInfo mtrlInfo = new MaterialInfo()
                    {
                        m_material = mtrl,
                        m_shader = mtrl.shader,
                    };
                    mtrlInfos.Add(mtrlInfo);

                    // Only the latest override is replayed onto newly added renderers, and only
                    // when it targets every renderer (a null target set). An override limited to a
                    // renderer set never reaches renderers added after it.
                    if (applyShaderInfo != null && applyShaderInfo.m_targetRenderers == null)
                    {
                        ApplyShader(mtrlInfo, applyShaderInfo);
                    }
                }
            }
        }

        public void RemoveRenderers(GameObject go)
        {
            Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);

            if (renderers.Length == 0)
                return;

            for (int i = 0; i < renderers.Length; i++)
            {
                Renderer renderer = renderers[i];

                // Renderers that were never added are ignored. Tracked renderers get back their
                // original shader and property values and are then forgotten.
                if (m_rendererMtrls.TryGetValue(renderer, out List<MaterialInfo> mtrlInfos))
                {
                    foreach (MaterialInfo mtrlInfo in mtrlInfos)
                    {
                        RevertOriginShader(mtrlInfo);
                    }

                    m_rendererMtrls.Remove(renderer);
                }
            }
        }

        /// <summary>
        /// Restores every tracked material and drops all overrides. m_curShaderId keeps its last
        /// value.
        /// </summary>
        public void RevertOriginShader()
        {
            foreach (var item in m_rendererMtrls.Values)
            {
                foreach (MaterialInfo mtrlInfo in item)
                {
                    RevertOriginShader(mtrlInfo);
                }
            }            
            
            m_applyShaders.Clear();
        }

        private void RevertOriginShader(MaterialInfo mtrlInfo)
        {
            mtrlInfo.m_material.shader = mtrlInfo.m_shader;
            RevertOriginProps(mtrlInfo);
        }

        /// <summary>
        /// Writes back the value each property had before an override first touched it. The
        /// recorded dictionaries are never cleared, so the first original value is kept for the
        /// material's lifetime.
        /// </summary>
        private void RevertOriginProps(MaterialInfo mtrlInfo)
        {
            var mtrl = mtrlInfo.m_material;

            foreach (var item in mtrlInfo.m_colorProps)
            {
                mtrl.SetColor(item.Key, item.Value);
            }

            foreach (var item in mtrlInfo.m_floatProps)
            {
                mtrl.SetFloat(item.Key, item.Value);
            }

            foreach (var item in mtrlInfo.m_intProps)
            {
                mtrl.SetInt(item.Key, item.Value);
            }
        }

        /// <summary>
        /// 切换shader
        /// </summary>
        /// <param name="shader"></param>
        /// <param name="targetRenderers">指定需要替换的对象</param>
        /// <returns></returns>
        public int ChangeShader(Shader shader, HashSet<Renderer> targetRenderers)
        {
            // The method returns the new override's id, because ApplyShader sets m_curShaderId to
            // it. Example: on a fresh instance, the first call raises m_nextShaderId from 0 to 1
            // and returns 1. A null targetRenderers applies the shader to every tracked renderer.
            m_nextShaderId++;
            var shaderInfo = new ShaderInfo()
            {
                m_shaderId = m_nextShaderId,
                m_shader = shader,
                m_targetRenderers = targetRenderers,
            };
            m_applyShaders.Add(shaderInfo);
            ApplyShader(shaderInfo);
            
            return m_curShaderId;
        }

        public void RemoveShader(int shaderId)
        {
            // An unknown id removes nothing. Removing an override that is not current only drops
            // it from the list, and the visible shader stays as it is.
            m_applyShaders.RemoveAll(item => item.m_shaderId == shaderId);
            if (m_curShaderId != shaderId)
                return;

            // Example: with overrides 1, 2 and 3 and override 3 current, RemoveShader(3) reapplies
            // override 2 together with its stored property values. A following RemoveShader(1)
            // leaves override 2 showing.
            if (m_applyShaders.Count > 0)
            {
                ApplyShader(m_applyShaders[m_applyShaders.Count - 1]);
            }
            else
            {
                RevertOriginShader();
            }
        }

        private void ApplyShader(ShaderInfo shaderInfo)
        {
            // Renderers outside the target set are reset to their original shader, so a targeted
            // override also clears any earlier override from the other renderers.
            m_curShaderId = shaderInfo.m_shaderId;

            foreach (var item in m_rendererMtrls)
            {
                if (shaderInfo.m_targetRenderers == null ||
                    shaderInfo.m_targetRenderers.Contains(item.Key))
                {
                    foreach (MaterialInfo mtrlInfo in item.Value)
                    {
                        ApplyShader(mtrlInfo, shaderInfo);
                    }
                }
                else
                {
                    foreach (MaterialInfo mtrlInfo in item.Value)
                    {
                        RevertOriginShader(mtrlInfo);
                    }
                }
            }
        }

        private void ApplyShader(MaterialInfo mtrlInfo, ShaderInfo shaderInfo)
        {
            mtrlInfo.m_material.shader = shaderInfo.m_shader;
            // Original values are restored after the shader swap and before this override's values
            // are replayed, so properties set by a previously applied override do not carry over.
            RevertOriginProps(mtrlInfo);

            foreach (var item in shaderInfo.m_colorProps)
            {
                mtrlInfo.SetColor(item.Key, item.Value);
            }
            foreach (var item in shaderInfo.m_floatProps)
            {
                mtrlInfo.SetFloat(item.Key, item.Value);
            }
            foreach (var item in shaderInfo.m_intProps)
            {
                mtrlInfo.SetInt(item.Key, item.Value);
            }
        }

        public void SetColor(int shaderId, string name, Color value)
        {
            // The value is stored on the override even when that override is not current, so
            // ApplyShader replays it if the override becomes current again. An unknown id is
            // ignored.
            ShaderInfo shaderInfo = m_applyShaders.Find(item => item.m_shaderId == shaderId);
            if (shaderInfo == null)
                return;
            shaderInfo.m_colorProps[name] = value;

            // Only the current override writes to the materials immediately.
            if (m_curShaderId != shaderId)
                return;
            foreach (var item in m_rendererMtrls)
            {
                if (shaderInfo.m_targetRenderers == null ||
                    shaderInfo.m_targetRenderers.Contains(item.Key))
                {
                    foreach (MaterialInfo mtrlInfo in item.Value)
                    {
                        mtrlInfo.SetColor(name, value);
                    }
                }
            }
        }

        public void SetFloat(int shaderId, string name, float value)
        {
            // Works like SetColor, but for float properties.
            ShaderInfo shaderInfo = m_applyShaders.Find(item => item.m_shaderId == shaderId);
            if (shaderInfo == null)
                return;
            shaderInfo.m_floatProps[name] = value;

            if (m_curShaderId != shaderId)
                return;
            foreach (var item in m_rendererMtrls)
            {
                if (shaderInfo.m_targetRenderers == null ||
                    shaderInfo.m_targetRenderers.Contains(item.Key))
                {
                    foreach (MaterialInfo mtrlInfo in item.Value)
                    {
                        mtrlInfo.SetFloat(name, value);
                    }
                }
            }
        }

        public void SetInt(int shaderId, string name, int value)
        {
            // Works like SetColor, but for int properties.
            ShaderInfo shaderInfo = m_applyShaders.Find(item => item.m_shaderId == shaderId);
            if (shaderInfo == null)
                return;
            shaderInfo.m_intProps[name] = value;

            if (m_curShaderId != shaderId)
                return;
            foreach (var item in m_rendererMtrls)
            {
                if (shaderInfo.m_targetRenderers == null ||
                    shaderInfo.m_targetRenderers.Contains(item.Key))
                {
                    foreach (MaterialInfo mtrlInfo in item.Value)
                    {
                        mtrlInfo.SetInt(name, value);
                    }
                }
            }
        }

        private partial class MaterialInfo
        {
            /// <summary>
            /// The shader the material had when its renderer was added; it is restored on revert.
            /// </summary>
            public Shader m_shader;
            /// <summary>
            /// Original values by property name, filled the first time any override sets that
            /// property on this material.
            /// </summary>
            public Dictionary<string, Color> m_colorProps = new Dictionary<string, Color>();
            public Dictionary<string, float> m_floatProps = new Dictionary<string, float>();
            public Dictionary<string, int> m_intProps = new Dictionary<string, int>();

            public void SetColor(string name, Color value)
            {
                // Only the first write records the old value, so repeated or successive overrides
                // keep the true original. If the material lacks the property, the recorded
                // original is a Color with all four components zero.
                if (!m_colorProps.ContainsKey(name))
                {
                    Color oldValue = new Color();
                    if (m_material.HasProperty(name))
                        oldValue = m_material.GetColor(name);

                    m_colorProps[name] = oldValue;
                }

                m_material.SetColor(name, value);
            }

            public void SetFloat(string name, float value)
            {
                if (!m_floatProps.ContainsKey(name))
                {
                    // If the material lacks this float property, 0 is recorded as its original
                    // value.
                    float oldValue = 0;
                    if (m_material.HasProperty(name))
                        oldValue = m_material.GetFloat(name);

                    m_floatProps[name] = oldValue;
                }

                m_material.SetFloat(name, value);
            }

            public void SetInt(string name, int value)
            {
                if (!m_intProps.ContainsKey(name))
                {
                    // If the material lacks this int property, 0 is recorded as its original
                    // value.
                    int oldValue = 0;
                    if (m_material.HasProperty(name))
                        oldValue = m_material.GetInt(name);

                    m_intProps[name] = oldValue;
                }

                m_material.SetInt(name, value);
            }
        }

        private class ShaderInfo
        {
            public int m_shaderId;
            public Shader m_shader;
            /// <summary>
            /// A null set means every tracked renderer, including renderers added later through
            /// AddRenderers.
            /// </summary>
            public HashSet<Renderer> m_targetRenderers;
            /// <summary>
            /// Property values set through SetColor, SetFloat and SetInt for this override,
            /// replayed whenever it is applied.
            /// </summary>
            public Dictionary<string, Color> m_colorProps = new Dictionary<string, Color>();
            public Dictionary<string, float> m_floatProps = new Dictionary<string, float>();
            public Dictionary<string, int> m_intProps = new Dictionary<string, int>();
        }
    }
}
