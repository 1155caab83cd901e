/*
 * Draws a circular area mark on this object's own mesh. InitMark picks a texture from sprites by
 * style, then CreateMesh rebuilds the circle with its radius taken from parameter 0.
 * SetCancelStyle switches the material tint between white and gray.
 */
using UnityEngine;

namespace SoltaDor
{
    public class SkillAreaMarkCircle : SkillAreaMarkBase
    {
        public Sprite[] sprites;

        int m_spriteIndex = -1;

        MeshFilter m_meshFilter;
        MeshRenderer m_meshRenderer;

        void Awake()
        {
            m_meshFilter = GetComponent<MeshFilter>();
            m_meshRenderer = GetComponent<MeshRenderer>();
        }

        public override void InitMark(SkillAreaMarkType markType, MarkStyleType styleType, int[] markParams)
        {
            base.InitMark(markType,  styleType, markParams);

            // Only DragCircle marks pick a texture. Other mark types keep whatever texture was set
            // before and only get a new mesh.
            if (markType == SkillAreaMarkType.DragCircle)
            {
                int markIndex = 0;

                // Styles not listed fall back to index 0.
                switch (styleType)
                {
                    case MarkStyleType.WeaponFire:
                        markIndex = 0;
                        break;
                    case MarkStyleType.WeaponWind:
                        markIndex = 1;
                        break;
                    case MarkStyleType.WeaponWater:
                        markIndex = 2;
                        break;
                    case MarkStyleType.Ancient:
                        markIndex = 3;
                        break;
                    case MarkStyleType.Enemy:
                        markIndex = 4;
                        break;
                    case MarkStyleType.Enemy_skill_small:
                        markIndex = 5;
                        break;
                    case MarkStyleType.Enemy_skill_middle:
                        markIndex = 6;
                        break;
                    case MarkStyleType.Enemy_skill_big:
                        markIndex = 7;
                        break;
                    case MarkStyleType.GodSkill:
                        markIndex = 8;
                        break;
                }

                // m_spriteIndex starts at -1, so the first valid pick always applies and a
                // repeated style skips the reassignment. For example, Enemy_skill_big gives 7,
                // which leaves the texture unchanged when there are only six sprites.
                if (markIndex < sprites.Length && markIndex != m_spriteIndex)
                {
                    m_spriteIndex = markIndex;
                    m_meshRenderer.material.mainTexture = sprites[m_spriteIndex].texture;
                }
            }
            
            CreateMesh();
        }

        public override void SetCancelStyle(bool cancel)
        {
            base.SetCancelStyle(cancel);

            if (!gameObject.activeSelf || m_meshRenderer == null)
                return;

            // Reading Renderer.material gives this renderer its own material instance, so the tint
            // does not spread to other marks that share the asset.
            m_meshRenderer.material.SetColor("_Color", cancel ? m_colorCancel : m_colorNormal);
        }

        protected void CreateMesh()
        {
            m_meshFilter.mesh = MeshHelper.Instance.CreateCircleMesh(GetMarkParams(0), 0, 50);
        }
    }
}
