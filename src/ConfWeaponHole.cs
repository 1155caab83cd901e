/*
 * Loads the "WeaponHole" binary asset from config.bundle into ConfWeaponHole rows, each holding a
 * property type and value for one sn, level and hole. OnLoadObject reads an Int32 row count, then
 * five fields per row, and indexes each row by the triple (sn, level, hole). Get(int, int, int)
 * looks up that triple, and Get(string, object) scans every row by reflection.
 */
using UnityEngine;
using System.Collections.Generic;
using UniCore;
using System.IO;
using System;
using System.Reflection;
using SoltaDor;

public class ConfWeaponHole
{
	private int			_sn;
	private int			_level;
	private int			_hole;
	private string			_propType;
	private int			_propValue;
	public int sn { get { return _sn; } }
	public int level { get { return _level; } }
	public int hole { get { return _hole; } }
	public string propType { get { return _propType; } }
	public int propValue { get { return _propValue; } }
	private void Read(BinaryReader reader)
	{
		_sn=reader.ReadInt32();
		_level=reader.ReadInt32();
		_hole=reader.ReadInt32();
		_propType=reader.ReadString();
		_propValue=reader.ReadInt32();
	}
	
	public static List<ConfWeaponHole> array = new List<ConfWeaponHole>();
	/// <summary>
	/// Keys are int arrays. Get builds a new array for each lookup, so finding a row relies on
	/// KeyComparer matching keys by their elements rather than by reference.
	/// </summary>
	static Dictionary<int[], ConfWeaponHole> dict = new Dictionary<int[], ConfWeaponHole>(new KeyComparer());

	public static void LoadAsset()
	{
		UnityEngine.Object obj;
		{
			obj = AssetLoader.LoadAsset("config.bundle", "WeaponHole", false);
		}
		OnLoadObject(null, obj, null);
	}

	public static void LoadAssetAsync()
	{
		string filePath = "config.bundle";
		string assetName = "WeaponHole";
		if (onLoadObject == null)
		{
			onLoadObject = OnLoadObject;
		}
		{
			AssetLoader.LoadAssetAsync(filePath, assetName, onLoadObject, null, false);
		}
	}

	private static ObjectCallback onLoadObject = null;
	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
		var textAsset = obj as TextAsset;
		if (textAsset == null)
		{
			Log.Asset.Error("text asset is null");
			return;
		}
		var stream = new MemoryStream(textAsset.bytes);
		var reader = new BinaryReader(stream);
		// Cleared only after the TextAsset check, so a failed load keeps the earlier rows.
		array.Clear();
		dict.Clear();

		{
			int count, i;
for (count = reader.ReadInt32(), i = 0; i < count; i++)
			{
				ConfWeaponHole conf = new ConfWeaponHole();
				conf.Read(reader);
				array.Add(conf);
				// Key order is sn, level, hole, and it must match the order Get uses. A repeated
				// triple makes Add throw and stops the load.
				int[] key5 = {conf.sn, conf.level, conf.hole};
				dict.Add(key5, conf);
			}
		}
	}

	public static ConfWeaponHole Get(int sn, int level, int hole)
	{
		ConfWeaponHole result;
		// Example: Get(3, 2, 1) builds {3, 2, 1}, which must match the key stored for the row with
		// those three values.
		int[] key5 = {sn, level, hole};
		if (dict.TryGetValue(key5, out result))
		{
			return result;
		}
		return null;
	}

	/// <summary>
	/// Returns the first row in file order whose named property equals propertyValue, converting
	/// the value to the property's type first. Returns null for an unknown property name or no
	/// match.
	/// </summary>
	public static ConfWeaponHole Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfWeaponHole);
		PropertyInfo pi = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		if (pi != null && pi.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, pi.PropertyType);
		}
		if (pi != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				if (pi.GetValue(array[i], null).Equals (propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}
}
