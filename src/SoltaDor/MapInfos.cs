/*
 * Keeps a registry of map definitions parsed from comma-separated text, held both in a list sorted
 * by map name and in a dictionary keyed by map name. Text arrives either from a bundle asset
 * through an asynchronous load callback or from a file on disk, and both paths go through
 * LoadFromString, which clears both collections first, so a reload replaces everything. AddMap,
 * RemoveMap and ChangeMapName update the list and the dictionary together, and lookups use only
 * the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UniCore;
using UnityEngine;

namespace SoltaDor {
	public class MapInfos : Singleton<MapInfos> {
		public class SceneInfo {
			public string name;
			public string guid;
			public Vector3 position;
			public Vector3 eulerAngles;
			public bool isRandomRepPortal;											// 是否是随机重生点传送门
			public RandomRepPortal.PositionType positionType;		// 随机重生点所拥有的位置类型
			public RandomRepPortal.PortalType portalType;				// 随机重生点所拥有的传送门类型
		}
		public class MapInfo {
			public string mapName;
			public string mainSceneName;
			public string mainSceneGuid;
			public List<SceneInfo> additiveScenes = new List<SceneInfo>();
		}
		/// <summary>
		/// Holds the same MapInfo instances as the dictionary and is ordered by mapName after each
		/// Sort.
		/// </summary>
		public List<MapInfo> m_mapInfosList = new List<MapInfo>();
		/// <summary>
		/// On duplicate names in loaded text the later line replaces the earlier one here, while
		/// both stay in the list.
		/// </summary>
		Dictionary<string, MapInfo> m_mapInfosDict = new Dictionary<string, MapInfo>();

		public const string BundleName = "mapinfos.bundle";
		public const string AssetName = "MapInfos";
		public const string SceneBundleName = "scene.unity3d";

		public void LoadFromBundle() {
			// The collections keep their old contents until this callback runs.
			AssetLoader.LoadAssetAsync(BundleName, AssetName, (name , obj , callbackData) => {
				TextAsset ta = obj as TextAsset;
				if (ta == null) {
					Log.Asset.Error("text asset is null");
					return;
				}
				LoadFromString(ta.text);
			}, null);
		}

		public void LoadFromFile(string path) {
			LoadFromString(File.ReadAllText(path));
		}

		/// <summary>
		/// Each line reads mapName,mainSceneName|mainSceneGuid,scene|scene... where a scene is
		/// name;guid;x;y;z;yaw, optionally followed by portal flag, position type and portal type;
		/// for example "m1,main|g0,a;g1;1;2;3;90" yields one additive scene at (1,2,3) turned 90
		/// degrees about Y.
		/// </summary>
		void LoadFromString(string content) {
			m_mapInfosList.Clear();
			m_mapInfosDict.Clear();

			using (StringReader sr = new StringReader(content)) {
				string line ;
				while ((line = sr.ReadLine()) != null) {
					if (string.IsNullOrEmpty(line))
						continue;
					string[] fields = line.Split(',');
					// A comma inside any name adds a field, so that line is logged and skipped.
					if (fields.Length != 3) {
						GameLog.Caizhuen.Error("MapInfos error.");
						continue;
					}

					MapInfo mi = new MapInfo();
					mi.mapName = fields[0];

					string[] slots = fields[1].Split('|');
					mi.mainSceneName = slots[0];
					mi.mainSceneGuid = slots[1];

					slots = fields[2].Split('|');
					foreach(string s in slots) {
						string[] ss = s.Split(';');
						if (ss.Length < 6)		// 修改之前会保存的数据长度只有6, 新加的随机重生点信息长度为9
							continue;
						SceneInfo si = new SceneInfo();
						si.name = ss[0];
						si.guid = ss[1];
						si.position = new Vector3(Convert.ToSingle(ss[2]) , Convert.ToSingle(ss[3]) , Convert.ToSingle(ss[4]));
						// Only the Y rotation is stored; X and Z are always zero.
						si.eulerAngles = new Vector3(0f, Convert.ToSingle(ss[5]), 0f);
						// Entries with seven or eight parts keep the portal fields at their
						// defaults, false and the enum's zero value.
						if (ss.Length >= 9) {	// 读取新增数据
							si.isRandomRepPortal = Convert.ToBoolean(ss[6]);
							si.positionType = (RandomRepPortal.PositionType)Convert.ToInt32(ss[7]);
							si.portalType = (RandomRepPortal.PortalType)Convert.ToInt32(ss[8]);
						}
						mi.additiveScenes.Add(si);
					}

					m_mapInfosList.Add(mi);
					m_mapInfosDict[mi.mapName] = mi;
				}
			}
			// Sorting once after parsing keeps the load linear apart from this single sort.
			Sort();
		}

		public MapInfo GetMapInfo(string name) {
			MapInfo mi = null;
			m_mapInfosDict.TryGetValue(name, out mi);
			return mi;
		}

		public bool IsMapExist(string name) {
			return m_mapInfosDict.ContainsKey(name);
		}

		/// <summary>
		/// Returns false and changes nothing when the name is already registered.
		/// </summary>
		public bool AddMap(MapInfo info) {
			if (IsMapExist(info.mapName)) {
				return false;
			}
			m_mapInfosList.Add(info);
			m_mapInfosDict[info.mapName] = info;
			Sort();
			return true;
		}

		public void RemoveMap(MapInfo mi) {
			if (!IsMapExist(mi.mapName))
				return;
			m_mapInfosDict.Remove(mi.mapName);
			// Removal keeps the remaining list in order, so no re-sort is needed.
			m_mapInfosList.Remove(mi);
		}

		public void ChangeMapName(MapInfo mi, string newName) {
			// The old key is removed first so the dictionary stays keyed by the current name.
			m_mapInfosDict.Remove(mi.mapName);
			mi.mapName = newName;
			m_mapInfosDict[newName] = mi;
			Sort();
		}

		public void Sort() {
			m_mapInfosList.Sort((MapInfo a , MapInfo b) => {
				return a.mapName.CompareTo(b.mapName);
			});
		}
	}
}
