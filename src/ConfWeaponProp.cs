/*
 * Loads the "WeaponProp" asset from config.bundle into ConfWeaponProp rows of two Int32s, sn and
 * num, and indexes them by that pair. Because the key is the whole row, Get(int, int) only tells
 * whether the pair exists, returning the row or null. Get(string, object) finds the first row
 * whose named property equals a value, such as the first row with a given sn.
 */
using UnityEngine;
using System.Collections.Generic;
using UniCore;
using System.IO;
using System;
using System.Reflection;
using SoltaDor;

public class ConfWeaponProp
{
	private int			_sn;
	private int			_num;
	public int sn { get { return _sn; } }
	public int num { get { return _num; } }
	private void Read(BinaryReader reader)
	{
		_sn=reader.ReadInt32();
		_num=reader.ReadInt32();
	}
	
	public static List<ConfWeaponProp> array = new List<ConfWeaponProp>();
	/// <summary>
	/// Get builds a new key array for every lookup, so matching relies on KeyComparer comparing
	/// elements.
	/// </summary>
	static Dictionary<int[], ConfWeaponProp> dict = new Dictionary<int[], ConfWeaponProp>(new KeyComparer());

	public static void LoadAsset()
	{
		UnityEngine.Object obj;
		{
			obj = AssetLoader.LoadAsset("config.bundle", "WeaponProp", false);
		}
		OnLoadObject(null, obj, null);
	}

	public static void LoadAssetAsync()
	{
		string filePath = "config.bundle";
		string assetName = "WeaponProp";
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
		// Cleared after the TextAsset check, so a failed load keeps the earlier rows.
		array.Clear();
		dict.Clear();

		{
			int count, i;
for (count = reader.ReadInt32(), i = 0; i < count; i++)
			{
				ConfWeaponProp conf = new ConfWeaponProp();
				conf.Read(reader);
				array.Add(conf);
				// A duplicate (sn, num) pair makes Add throw, stopping the load with that row
				// already in array.
				int[] key5 = {conf.sn, conf.num};
				dict.Add(key5, conf);
			}
		}
	}

	public static ConfWeaponProp Get(int sn, int num)
	{
		ConfWeaponProp result;
		int[] key5 = {sn, num};
		if (dict.TryGetValue(key5, out result))
		{
			return result;
		}
		return null;
	}

	public static ConfWeaponProp Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfWeaponProp);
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
