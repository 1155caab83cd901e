/*
 * Draws a sector area mark from five child objects: an outer ring, an inner fill or a foot piece,
 * and two side edges. InitMark maps the style to a sprite slot, decides whether the foot may show,
 * and assigns the textures of all five parts when the slot changes. CreateMesh then rebuilds the
 * meshes from parameter 0 as outer radius, parameter 1 as angle and an optional parameter 2 as
 * inner radius. SetCancelStyle applies one gray or white tint to every renderer it finds.
 */
using UnityEngine;

namespace SoltaDor
{
    public class SkillAreaMarkSector : SkillAreaMarkBase
    {
        public GameObject outter;
        public GameObject inner;
        public GameObject foot;
        public GameObject side1;
        public GameObject side2;

        public Sprite[] outterSprites;
        public Sprite[] innerSprites;
        public Sprite[] footSprites;
        public Sprite[] sideSprites;

        int m_spriteIndex = -1;
        /// <summary>
        /// m_showFoot is set back to true on each InitMark and cleared only for enemy styles,
        /// which hide the foot.
        /// </summary>
        bool m_showFoot = true;

        Sprite m_outterSprite;
        Sprite m_innerSprite;
        Sprite m_footSprite;
        Sprite m_sideSprite;

        MeshFilter m_outterMeshFilter;
        MeshRenderer m_outterMeshRenderer;
        MeshFilter m_innerMeshFilter;
        MeshRenderer m_innerMeshRenderer;
        MeshFilter m_footMeshFilter;
        MeshRenderer m_footMeshRenderer;
        MeshFilter m_side1MeshFilter;
        MeshRenderer m_side1MeshRenderer;
        MeshFilter m_side2MeshFilter;
        MeshRenderer m_side2MeshRenderer;

        void Awake()
        {
            // All five part objects must be assigned before Awake, since each one's filter and
            // renderer are fetched here.
            m_outterMeshFilter = outter.GetComponent<MeshFilter>();
            m_outterMeshRenderer = outter.GetComponent<MeshRenderer>();
            m_innerMeshFilter = inner.GetComponent<MeshFilter>();
            m_innerMeshRenderer = inner.GetComponent<MeshRenderer>();
            m_footMeshFilter = foot.GetComponent<MeshFilter>();
            m_footMeshRenderer = foot.GetComponent<MeshRenderer>();
            m_side1MeshFilter = side1.GetComponent<MeshFilter>();
            m_side1MeshRenderer = side1.GetComponent<MeshRenderer>();
            m_side2MeshFilter = side2.GetComponent<MeshFilter>();
            m_side2MeshRenderer = side2.GetComponent<MeshRenderer>();
        }

        public override void InitMark(SkillAreaMarkType markType, MarkStyleType styleType, int[] markParams)
        {
            base.InitMark(markType,  styleType, markParams);

            int markIndex = 0;
            m_showFoot = true;

            switch (m_styleType)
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
                    m_showFoot = false;
                    break;
                case MarkStyleType.Enemy_skill_small:
                    markIndex = 5;
                    m_showFoot = false;
                    break;
                case MarkStyleType.Enemy_skill_middle:
                    markIndex = 6;
                    m_showFoot = false;
                    break;
                case MarkStyleType.Enemy_skill_big:
                    markIndex = 7;
                    m_showFoot = false;
                    break;
                case MarkStyleType.GodSkill:
                    markIndex = 8;
                    break;
            }

            // All four sprite arrays are read at the same slot, so entry n in each belongs to the
            // same style. Both sides share the side texture.
            if (markIndex < outterSprites.Length && markIndex != m_spriteIndex)
            {
                m_spriteIndex = markIndex;
                m_outterSprite = outterSprites[m_spriteIndex];
                m_innerSprite = innerSprites[m_spriteIndex];
                m_footSprite = footSprites[m_spriteIndex];
                m_sideSprite = sideSprites[m_spriteIndex];
                m_outterMeshRenderer.material.mainTexture = m_outterSprite.texture;
                m_innerMeshRenderer.material.mainTexture = m_innerSprite.texture;
                m_footMeshRenderer.material.mainTexture = m_footSprite.texture;
                m_side1MeshRenderer.material.mainTexture = m_sideSprite.texture;
                m_side2MeshRenderer.material.mainTexture = m_sideSprite.texture;
            }

            CreateMesh();
        }

        public override void SetCancelStyle(bool cancel)
        {
            base.SetCancelStyle(cancel);
            
            if (!gameObject.activeSelf)
                return;

            Color color = cancel ? m_colorCancel : m_colorNormal;

            if (m_outterMeshRenderer)
                m_outterMeshRenderer.material.SetColor("_Color", color);
            if (m_innerMeshRenderer)
                m_innerMeshRenderer.material.SetColor("_Color", color);
            if (m_footMeshRenderer)
                m_footMeshRenderer.material.SetColor("_Color", color);
            if (m_side1MeshRenderer)
                m_side1MeshRenderer.material.SetColor("_Color", color);
            if (m_side2MeshRenderer)
                m_side2MeshRenderer.material.SetColor("_Color", color);
        }

        protected void CreateMesh()
        {
            int outterRadius = GetMarkParams(0);
            int angle = GetMarkParams(1);
            // The length check keeps a missing third parameter at 0 without the error that
            // GetMarkParams would log.
            int innerRadius = m_markParams.Length <= 2 ? 0 : GetMarkParams(2);
            // Either the inner fill or the foot is shown, never both. With params [600, 90, 200],
            // the inner fill covers 0 to 200 and the ring covers 200 to 600. With an enemy style
            // and [600, 90], the inner radius stays 0 and the ring runs from 0.
            if (innerRadius > 50 || !m_showFoot)
            {
                inner.SetActive(true);
                foot.SetActive(false);
                m_innerMeshFilter.mesh = MeshHelper.Instance.CreateSectorMesh(innerRadius, 0, angle, 50);
            }
            else
            {
                inner.SetActive(false);
                foot.SetActive(true);
                // The foot forces the inner radius to 50, so with a player style and [600, 90] the
                // foot spans 0 to 50 and the outer ring spans 50 to 600.
                innerRadius = 50;
                m_footMeshFilter.mesh = MeshHelper.Instance.CreateSectorMesh(innerRadius, 0, angle, 50);
            }
            
            m_outterMeshFilter.mesh = MeshHelper.Instance.CreateSectorMesh(outterRadius, innerRadius, angle, 50);
            
            //扇形
            if (angle < 360)
            {
                side1.SetActive(true);
                side2.SetActive(true);

                // One side mesh is built from the outer and inner radius and shared by both edges,
                // which differ only in rotation.
                Mesh mesh = MeshHelper.Instance.CreateSectorSideMesh(outterRadius, innerRadius, m_sideSprite);
                m_side1MeshFilter.mesh = mesh;
                m_side2MeshFilter.mesh = mesh;
                // Rotating the two sides by plus and minus half the angle about the Y axis sets
                // them at the sector's two edges; a 90 degree sector puts them at 45 and -45.
                side1.transform.localRotation = Quaternion.Euler(0, angle * 0.5f, 0);
                side2.transform.localRotation = Quaternion.Euler(0, -angle * 0.5f, 0);
            }
            else
            {
                // An angle of 360 degrees or more has no edges, so both sides are hidden.
                side1.SetActive(false);
                side2.SetActive(false);
            }
        }
    }
}
