/*
 * Rebuilds a width by heght rectangle mesh with the given pivot every frame, in edit mode too, and
 * assigns it to the MeshFilter. The constructor sets defaults of 200, 100 and a centred pivot.
 */
using UnityEngine;
using SoltaDor;

/// <summary>
/// 测试Mesh生成工具
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public partial class RectMeshTest : MonoBehaviour
{
    public Sprite sprite;
    public int width;
    public int heght;
    public Vector2 pivot;

    private MeshFilter m_meshFilter;

    public RectMeshTest()
    {
        width = 200;
        heght = 100;
        pivot = new Vector2(0.5f, 0.5f);
    }

    private void Awake()
    {
        m_meshFilter = GetComponent<MeshFilter>();
    }

    private void Update()
    {
        m_meshFilter.mesh = MeshHelper.Instance.CreateRectMesh(width, heght, pivot);
    }
}
