/*
 * Holds the vertex, UV, colour and triangle lists of one mesh, borrowing them from ListPool on
 * construction. Clear empties them for reuse; Release hands the lists and this instance back to
 * their pools, after which neither may be used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EmojiText.Taurus
{
    public partial class MeshInfo
    {
        public List<Vector3> Vertices;
        public List<Color> Colors;
        public List<int> Triangles;
        public MeshInfo()
        {
            Vertices = ListPool<Vector3>.Get();
            UVs = ListPool<Vector2>.Get();
            Colors = ListPool<Color>.Get();
            Triangles = ListPool<int>.Get();
        }

        public void Clear()
        {
            Vertices.Clear();
            UVs.Clear();
            Colors.Clear();
            Triangles.Clear();
        }

        public void Release()
        {
            ListPool<Vector3>.Release(Vertices);
            ListPool<Vector2>.Release(UVs);
            ListPool<Color>.Release(Colors);
            ListPool<int>.Release(Triangles);
            Pool<MeshInfo>.Release(this);
        }
    }
}
