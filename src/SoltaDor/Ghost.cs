/*
 * Leaves a trail of fading afterimages behind the object it is attached to. Update calls
 * CreateGhost at most once every m_interval seconds. Each call snapshots the mesh and skinned mesh
 * renderers into new objects drawn with copies of one shared ghost material, and DOTween fades
 * each copy's _Transparency to zero. The objects and materials are destroyed after the duration,
 * and the static CreateGhost can also be called directly for a single snapshot.
 */
using UnityEngine;
using DG.Tweening;

namespace SoltaDor
{
    public partial class Ghost : MonoBehaviour
    {
        public float m_duration = 1.0f;
        public float m_interval = 0.3f;

        public Color m_color = new Color(0f, 1.0f, 1.0f, 0.8f);
        public Color m_rimColor = new Color(0f, 0.75f, 1.0f, 1.0f);

        public AnimationCurve m_fadeCurve = AnimationCurve.Linear(0.0f, 0f, 1.0f, 1.0f);

        Renderer[] m_targetRenderers;
        float m_lastCreateTime;

        // Shared source material of every ghost; InitMaterial sets it once.
        static Material s_material;

        private void Start()
        {
            // Renderers are gathered once, so children added later are not copied.
            m_targetRenderers = GetComponentsInChildren<Renderer>();
            m_lastCreateTime = Time.time;
        }

        private void Update()
        {
            if (m_targetRenderers == null || m_targetRenderers.Length == 0)
                return;

            // With the defaults (interval 0.3, duration 1.0), at most four ghosts from this
            // component are alive at the same time.
            if ((Time.time - m_lastCreateTime) >= m_interval)
            {
                CreateGhost();
                m_lastCreateTime = Time.time;
            }
        }

        private void CreateGhost()
        {
            CreateGhost(gameObject.name, m_targetRenderers, m_duration, m_color, m_rimColor, m_fadeCurve);
        }

        public static void CreateGhost(string name, Renderer[] targetRenderers,
            float duration, Color color, Color rimColor, AnimationCurve fadeCurve)
        {
            InitMaterial();

            GameObject parentGo = new GameObject();
            parentGo.name = name + "(ghost)";

            foreach (Renderer renderer in targetRenderers)
            {
                // Other renderer types, such as particle or line renderers, are skipped.
                if (!(renderer is SkinnedMeshRenderer || renderer is MeshRenderer))
                    continue;
                GameObject go = new GameObject(renderer.name);
                var pos = renderer.transform.position;

                if (Camera.main != null)
                {
                    // The copy is nudged 0.1 units along the camera's horizontal forward
                    // direction.
                    var dir = Camera.main.transform.forward;
                    dir.y = 0;
                    dir.Normalize();
                    pos = pos + dir * 0.1f;
                }

                go.transform.position = pos;
                go.transform.rotation = renderer.transform.rotation;

                Mesh mesh = new Mesh();
                GameObject.Destroy(mesh, duration);
                // For skinned meshes the current pose is baked into the new mesh, freezing the
                // ghost at this frame; static meshes reuse the shared mesh and copy the world
                // scale.
                if (renderer is SkinnedMeshRenderer)
                {
                    (renderer as SkinnedMeshRenderer).BakeMesh(mesh);
                }
                else if (renderer is MeshRenderer)
                {
                    go.transform.localScale = renderer.transform.lossyScale;

                    var meshFilter = renderer.GetComponent<MeshFilter>();
                    if (meshFilter != null)
                    {
                        mesh = meshFilter.sharedMesh;
                    }
                }

                var ghostMeshFilter = go.AddComponent<MeshFilter>();
                ghostMeshFilter.sharedMesh = mesh;

                var ghostRenderer = go.AddComponent<MeshRenderer>();

                // Each ghost gets its own material instance so that its fade runs independently.
                Material material = new Material(s_material);
                GameObject.Destroy(material, duration);
                if (renderer.sharedMaterial != null)
                {
                    material.mainTexture = renderer.sharedMaterial.mainTexture;
                }

                material.color = color;
                material.SetColor("_RimColor", rimColor);

                // The fade curve is used as the tween's ease, shaping how _Transparency falls from
                // its starting value to zero over the duration.
                material.DOFloat(0.0f, "_Transparency", duration).SetEase(fadeCurve);
                ghostRenderer.sharedMaterial = material;

                // The world pose is kept, so the position, rotation and scale set above survive
                // parenting.
                go.transform.SetParent(parentGo.transform, true);
            }

            GameObject.Destroy(parentGo, duration);
        }

        private static void InitMaterial()
        {
            if (s_material == null)
            {
                var shader = Shader.Find("MoreNew/Ghost");

                if (shader != null)
                {
                    s_material = new Material(shader);
                }
            }
        }
    }
}
