/*
 * Draws a rectangular area mark from two child objects: a center fill and a side border. InitMark
 * maps the style to a sprite slot and caches the center and side sprites and their textures.
 * CreateMesh then builds both meshes from parameter 0 as length and parameter 1 as width and
 * passes the cached sprites to the mesh builders. SetCancelStyle tints whichever of the two
 * renderers exist.
 */
using UnityEngine;

namespace SoltaDor
{
    //矩形范围标记
    public class SkillAreaMarkRect : SkillAreaMarkBase
    {
        public GameObject center;
        public GameObject side;

        public Sprite[] centerSprites;
        public Sprite[] sideSprites;

        int m_spriteIndex = -1;

        Sprite m_centerSprite;
        Sprite m_sideSprite;

        MeshFilter m_centerMeshFilter;
        MeshRenderer m_centerMeshRenderer;
        MeshFilter m_sideMeshFilter;
        MeshRenderer m_sideMeshRenderer;

        void Awake()
        {
            // center and side must be assigned before Awake, since their components are fetched
            // here.
            m_centerMeshFilter = center.GetComponent<MeshFilter>();
            m_centerMeshRenderer = center.GetComponent<MeshRenderer>();
            m_sideMeshFilter = side.GetComponent<MeshFilter>();
            m_sideMeshRenderer = side.GetComponent<MeshRenderer>();
        }

        public override void InitMark(SkillAreaMarkType markType, MarkStyleType styleType, int[] markParams)
        {
            base.InitMark(markType, styleType, markParams);

            int markIndex = 0;

            // Only five styles are mapped here; any other style, enemy ones included, falls back
            // to slot 0.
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
                case MarkStyleType.GodSkill:
                    markIndex = 4;
                    break;
            }

            // centerSprites and sideSprites are read at the same slot, so entry n of each belongs
            // to the same style. A style repeated since the last call keeps its textures, but the
            // mesh is still rebuilt below.
            if (markIndex < centerSprites.Length && markIndex != m_spriteIndex)
            {
                m_spriteIndex = markIndex;
                m_centerSprite = centerSprites[m_spriteIndex];
                m_sideSprite = sideSprites[m_spriteIndex];
                m_centerMeshRenderer.material.mainTexture = m_centerSprite.texture;
                m_sideMeshRenderer.material.mainTexture = m_sideSprite.texture;
            }

            CreateMesh();
        }

        public override void SetCancelStyle(bool cancel)
        {
            base.SetCancelStyle(cancel);
            
            if (!gameObject.activeSelf)
                return;

            if(m_centerMeshRenderer)
                m_centerMeshRenderer.material.SetColor("_Color", cancel ? m_colorCancel : m_colorNormal);
            if (m_sideMeshRenderer)
                m_sideMeshRenderer.material.SetColor("_Color", cancel ? m_colorCancel : m_colorNormal);
        }

        protected void CreateMesh()
        {
            int length = GetMarkParams(0);
            int width = GetMarkParams(1);
            // The center mesh gets a pivot of (0.5, 1), and the side mesh gets the same length and
            // width.
            m_centerMeshFilter.mesh = MeshHelper.Instance.CreateTruncateRectMesh(length, width, m_centerSprite, new Vector2(0.5f, 1));
            m_sideMeshFilter.mesh = MeshHelper.Instance.CreateSlicedRectMesh(length, width, m_sideSprite, true);
        }
    }
}
