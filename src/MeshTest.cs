/*
 * Rebuilds a sector mesh from MeshHelper every frame, in edit mode too, and assigns it to the
 * MeshFilter. As a result, Inspector changes to radius, innerRadius, angleDegree and segments show
 * at once.
 */
using UnityEngine;
using SoltaDor;

/// <summary>
/// 生成Mesh用于测试
/// </summary>
[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
[ExecuteInEditMode]
public class MeshTest : MonoBehaviour
{
    private MeshFilter m_meshFilter;

    public int radius = 300;
    public int innerRadius = 0;
    [Range(0, 360)]
    public int angleDegree = 360;
    public int segments = 50;

    private void Awake()
    {
        m_meshFilter = GetComponent<MeshFilter>();
    }

    private void Update()
    {
        m_meshFilter.mesh = MeshHelper.Instance.CreateSectorMesh(radius, innerRadius, angleDegree, segments);
    }
}
