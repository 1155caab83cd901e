/*
 * Uses the outline shader, looked up by name at resource load, for the shader swap the base class
 * performs, then sets outline color and width on each changed material. Two paths are covered:
 * EntityMaterial properties keyed by the id the base returns, and plain Material properties.
 */
using System.Collections.Generic;
using UnityEngine;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("描边", false)]
    public class OutlineEvent : ShaderEvent
    {
        [Show("颜色")]
        public Color m_color = Color.red;

        [Show("宽度")]
        public float m_width = 0.05f;

        protected override void OnLoadRes()
        {
            base.OnLoadRes();
            m_shader = Shader.Find("MoreNew/Role/Outline");
            // A missing shader is only logged and m_shader stays null.
            if (m_shader == null)
            {
                GameLog.Sytabex.Error("MoreNew/RoleOutline not found.");
            }
        }

        protected override int OnChangeShader(EntityMaterial mtrl, HashSet<Renderer> rendererSet)
        {
            var id = base.OnChangeShader(mtrl, rendererSet);
            mtrl.SetColor(id, "_ASEOutlineColor", m_color);
            mtrl.SetFloat(id, "_ASEOutlineWidth", m_width);
            return id;
        }

        protected override void OnChangeShader(Material mtrl)
        {
            base.OnChangeShader(mtrl);
            mtrl.SetColor("_ASEOutlineColor", m_color);
            mtrl.SetFloat("_ASEOutlineWidth", m_width);
        }
    }
}
