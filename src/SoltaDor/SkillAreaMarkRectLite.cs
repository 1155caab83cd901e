/*
 * Draws a simpler rectangular mark on one mesh. InitMark maps the enemy styles to sprite slots and
 * sets the texture, and CreateMesh builds a rectangle from parameter 0 as length and parameter 1
 * as width with a pivot of (0.5, 1). SetCancelStyle tints the renderer gray or white while the
 * object is active.
 */
using UnityEngine;

namespace SoltaDor
{
    //简化的矩形范围标记
    public class SkillAreaMarkRectLite : SkillAreaMarkBase
    {
        public Sprite[] sprites;

        int m_spriteIndex = -1;

        Sprite m_sprite;

        MeshFilter m_meshFilter;
        MeshRenderer m_meshRenderer;

        void Awake()
        {
            m_meshFilter = GetComponent<MeshFilter>();
            m_meshRenderer = GetComponent<MeshRenderer>();
        }

        public override void InitMark(SkillAreaMarkType markType, MarkStyleType styleType, int[] markParams)
        {
            base.InitMark(markType, styleType, markParams);

            int markIndex = 0;

            // Only the four enemy styles are mapped; every other style uses slot 0.
            switch (m_styleType)
            {
                case MarkStyleType.Enemy:
                    markIndex = 0;
                    break;
                case MarkStyleType.Enemy_skill_small:
                    markIndex = 1;
                    break;
                case MarkStyleType.Enemy_skill_middle:
                    markIndex = 2;
                    break;
                case MarkStyleType.Enemy_skill_big:
                    markIndex = 3;
                    break;
            }
            
            // The texture changes only when the slot is in range and differs from the last one
            // applied. m_spriteIndex starts at -1, so the first in-range pick always applies.
            if (markIndex < sprites.Length && markIndex != m_spriteIndex)
            {
                m_spriteIndex = markIndex;
                m_sprite = sprites[m_spriteIndex];
                m_meshRenderer.material.mainTexture = m_sprite.texture;
            }

            CreateMesh();
        }

        public override void SetCancelStyle(bool cancel)
        {
            base.SetCancelStyle(cancel);
            
            if (!gameObject.activeSelf)
                return;

            if (m_meshRenderer)
                m_meshRenderer.material.SetColor("_Color", cancel ? m_colorCancel : m_colorNormal);
        }

        protected void CreateMesh()
        {
            int length = GetMarkParams(0);
            int width = GetMarkParams(1);
            m_meshFilter.mesh = MeshHelper.Instance.CreateRectMesh(length, width, new Vector2(0.5f, 1));
        }
    }
}
