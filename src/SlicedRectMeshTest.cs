using UnityEngine;
using SoltaDor;

/// <summary>
/// Each frame, in edit mode too, asks MeshHelper for a sliced rectangle mesh of width by heght
/// built from sprite, tiled or not, and assigns it to the MeshFilter.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class SlicedRectMeshTest : MonoBehaviour
{
    public int width = 200;
    public int heght = 100;
    public Sprite sprite;
    public int distance;
    public bool tiled;

    private MeshFilter m_meshFilter;

    private void Awake()
    {
        m_meshFilter = GetComponent<MeshFilter>();
    }

    private void Update()
    {
        m_meshFilter.mesh = MeshHelper.Instance.CreateSlicedRectMesh(width, heght, sprite, tiled);
    }
}
