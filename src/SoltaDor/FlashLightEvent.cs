/*
 * Swaps the target materials to the "DormeLix/FlashLight" shader through the ShaderEvent base and
 * sets the flash colour and blend mode when the shader is applied. On each update it drives
 * "_FlashOpaque" from the curve sampled at the elapsed fraction of m_duration. Entity materials
 * are written through their shader ids when any were changed; otherwise each material in
 * m_originShaders is written directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("闪光", false)]
    public class FlashLightEvent : ShaderEvent
    {
        /// <summary>
        /// The integer values 0 and 1 are passed to "_FlashBlendMode".
        /// </summary>
        public enum BlendMode
        {
            线性减淡 = 0,
            叠加 = 1
        }

        [Show("闪光颜色")]
        public Color m_color = Color.white;

        [Show("混合模式")]
        public BlendMode m_blendMode = BlendMode.线性减淡;

        [Show("不透明度")]
        public float m_opaque = 1f;

        /// <summary>
        /// The default curve is a constant 1, so the flash stays at m_opaque for the whole
        /// duration.
        /// </summary>
        [Show("变化曲线")]
        public AnimationCurve m_curve = AnimationCurve.Linear(0, 1f, 1, 1f);

        private float m_curTime;

        protected override void OnLoadRes()
        {
            base.OnLoadRes();
            // A missing shader is only logged.
            m_shader = Shader.Find("DormeLix/FlashLight");
            if (m_shader == null)
            {
                GameLog.Caizhuen.Error($"DormeLix/FlashLight not found.");
            }
        }

        protected override void OnTrigger()
        {
            base.OnTrigger();
            m_curTime = 0;
            SetProgress(0);
        }

        protected override int OnChangeShader(EntityMaterial mtrl, HashSet<Renderer> rendererSet)
        {
            // The id returned by the base call addresses this material's shader entry, and the
            // same id is used later in SetProgress.
            var id = base.OnChangeShader(mtrl, rendererSet);
            mtrl.SetColor(id, "_FlashColor", m_color);
            mtrl.SetInt(id, "_FlashBlendMode", (int) m_blendMode);
            return id;
        }

        protected override void OnChangeShader(Material mtrl)
        {
            base.OnChangeShader(mtrl);
            mtrl.SetColor("_FlashColor", m_color);
            mtrl.SetInt("_FlashBlendMode", (int) m_blendMode);
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            m_curTime += deltaTime;
            float v = Mathf.Clamp01(m_curTime / m_duration);
            SetProgress(v);
        }

        private void SetProgress(float value)
        {
            // Opacity is m_opaque times the curve value; for example, m_opaque 0.8 and a curve
            // value of 0.5 give 0.4.
            float target = Mathf.LerpUnclamped(0, m_opaque, m_curve.Evaluate(value));
            if (m_entityMtrlList.Count > 0)
            {
                foreach (var info in m_entityMtrlList)
                {
                    info.m_mtrl.SetFloat(info.m_shaderId,"_FlashOpaque", target);
                }
            }
            else
            {
                foreach (var kvp in m_originShaders)
                {
                    kvp.Key.SetFloat("_FlashOpaque", target);
                }
            }
        }
    }
}
