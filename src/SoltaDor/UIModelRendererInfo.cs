/*
 * Applies a clip rectangle to one renderer's materials just before rendering. It toggles the
 * _CLIPRECT_ON keyword and, when the material has it, sets _ClipRect. UIModel supplies the values
 * each frame through SetClipRect.
 */
using UnityEngine;

namespace SoltaDor
{
    public partial class UIModelRendererInfo : MonoBehaviour
    {
        // 目标UI对象的剪裁范围
        private Vector4 m_clipRect;
        // 是否需要启用剪裁
        private bool m_enableClipRect = true;
        // 模型的材质实例
        private Material[] m_mtrls;

        void Awake()
        {
            var rdr = GetComponent<Renderer>();
            // Renderer.materials returns instanced materials for this renderer, so changing
            // keywords here does not affect shared assets.
            m_mtrls = rdr.materials;
        }

        /// <summary>
        /// Unity calls this for each camera about to render the object, so the latest values from
        /// SetClipRect are applied per draw.
        /// </summary>
        void OnWillRenderObject()
        {
            //设置模型材料的剪裁参数
            foreach (var m in m_mtrls)
            {
                if (m_enableClipRect)
                {
                    m.EnableKeyword("_CLIPRECT_ON");
                    if (m.HasProperty("_ClipRect"))
                        m.SetVector("_ClipRect", m_clipRect);
                }
                else
                {
                    m.DisableKeyword("_CLIPRECT_ON");
                }
            }
        }

        public void SetClipRect(bool enableClipRect, Vector4 clipRect)
        {
            m_enableClipRect = enableClipRect;
            m_clipRect = clipRect;
        }
    }
}
