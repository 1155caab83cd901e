/*
 * Gives the partial MeshInfo class a list of Vector2 UV coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EmojiText.Taurus
{
    public partial class MeshInfo
    {
        public List<Vector2> UVs;
    }
}
