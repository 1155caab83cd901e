/*
 * Holds level-of-detail settings for Unity meshes: the constructor sets per-level arrays and a
 * normals flag, and the other fields start at fixed defaults.
 */
using UnityEngine;

namespace NorveRo
{
	public class LODLevelsInfo
	{
		/// <summary>
		/// Keeps the caller's arrays, not copies, so later edits to them show here; no null or
		/// length checks are made.
		/// </summary>
		public LODLevelsInfo(float[] _lodScreenSizes, float[] _maxWeights, bool _recalcNormals)
		{
			this.lodScreenSizes = _lodScreenSizes;
			this.maxWeights = _maxWeights;
			this.recalcNormals = _recalcNormals;
		}

		public float[] lodScreenSizes;

		public float[] maxWeights;

		public bool recalcNormals;

		/// <summary>
		/// Left null until assigned.
		/// </summary>
		public Mesh[] poolMeshs;

		public float removeSmallParts = 1f;

		public float protectNormals = 1f;

		public float protectUvs = 1f;

		public float protectSubMeshesAndSharpEdges = 1f;

		public float smallTrianglesFirst = 1f;

		public int nrOfSteps = 1;

		public int vertexsMin = -1;

		public float referenceObjSize = 10.6f;

		public float referenceScenePortion = 0.2f;

		public float disActiveDistanceMin;

		public float disActiveDistanceMax;
	}
}
