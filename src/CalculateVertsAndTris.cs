/*
 * Periodically scans every active GameObject and records a vertex count per object name, until
 * Space stops the scanning and logs what was gathered. Update drives it: every f_UpdateInterval
 * real-time seconds it calls GetAllObjects, which walks each object's MeshFilters through
 * GetAllVertsAndTris into m_dtris.
 */
using System.Collections.Generic;
using UnityEngine;

public class CalculateVertsAndTris : MonoBehaviour
{
	private float f_LastInterval;                             // Last interval end realtime
	public float f_UpdateInterval = 0.5F;                     // How often should the number update
	Dictionary<string, int> m_dtris;                          //（Key：物体名称 Value:物体顶点数目）
	public static int verts;
	public static string name;

	public static int tris;
	private bool stop = false;

	void Start()
	{
		// Real time is used, so the scan interval ignores Time.timeScale.
		f_LastInterval = Time.realtimeSinceStartup;
		m_dtris = new Dictionary<string, int>();
	}

	void GetAllObjects()
	{
		verts = 0;
		tris = 0;

		GameObject[] goArr = FindObjectsOfType(typeof(GameObject)) as GameObject[];

		foreach (var item in goArr)
		{
			GetAllVertsAndTris(item);
		}
	}

	void GetAllVertsAndTris(GameObject obj)
	{
		// This includes obj itself, so child meshes are revisited for each ancestor; the name
		// check below keeps each name to one entry.
		MeshFilter[] rends = obj.GetComponentsInChildren<MeshFilter>();
		foreach (MeshFilter item in rends)
		{
			name = item.gameObject.name;
			if (item.sharedMesh != null)
			{
				verts = item.sharedMesh.vertexCount;
			}

			// Objects sharing a name keep only the first count seen.
			if (!m_dtris.ContainsKey(name))
			{
				m_dtris.Add(name, verts);
			}
		}
	}

	void ShowAll()
	{
		foreach (var item in m_dtris)
		{
			SoltaDor.GameLog.LandaVel.Debug("当前场景的物体{0} 拥有的顶点数{1}", item.Key, item.Value);
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			// Once set, stop is never cleared, so the scans end for good.
			stop = true;
			ShowAll();
		}

		if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval && !stop)
		{
			f_LastInterval = Time.realtimeSinceStartup;
			GetAllObjects();
		}
	}
}
