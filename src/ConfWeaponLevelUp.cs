/*
 * Loads the "WeaponLevelUp" asset from config.bundle into one ConfWeaponLevelUp per (sn, level)
 * row, holding attack numbers, a talent id and a localized description. OnLoadObject reads an
 * Int32 row count, calls Read once per row, and stores each row both in the ordered array list and
 * in dict under a two-element int-array key. Get(int, int) uses that key, while Get(string,
 * object) scans the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UniCore;
using System.IO;
using System;
using System.Reflection;
using SoltaDor;

public class ConfWeaponLevelUp
{
	private int			_sn;
	private int			_level;
	private int			_atkProb;
	private int			_atkFix;
	private int			_worldAtkProb;
	private int			_atkPowerInfo;
	private int			_talent;
	private string			_desc;
	private int			_grde;
	private int			_atkPowerFix;
	public int sn { get { return _sn; } }
	public int level { get { return _level; } }
	public int atkProb { get { return _atkProb; } }
	public int atkFix { get { return _atkFix; } }
	public int worldAtkProb { get { return _worldAtkProb; } }
	public int atkPowerInfo { get { return _atkPowerInfo; } }
	public int talent { get { return _talent; } }
	public string desc { get { return _desc; } }
	public int grde { get { return _grde; } }
	public int atkPowerFix { get { return _atkPowerFix; } }
	/// <summary>
	/// Every field is an Int32 except desc, read in a fixed order that must match the asset
	/// exactly.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_sn=reader.ReadInt32();
		_level=reader.ReadInt32();
		_atkProb=reader.ReadInt32();
		_atkFix=reader.ReadInt32();
		_worldAtkProb=reader.ReadInt32();
		_atkPowerInfo=reader.ReadInt32();
		_talent=reader.ReadInt32();
		

		{_desc = string.Empty;
		// desc is an Int16 count of (locale, text) pairs. Only the pair matching the current
		// locale is kept, and desc is empty when none matches. Every pair is read so the stream
		// stays aligned.
		int localeCount, localeIndex;
for(localeCount = reader.ReadInt16(), localeIndex = 0; localeIndex < localeCount; ++localeIndex)
{
string locale, text;locale = reader.ReadString();
text = reader.ReadString();
if (EnumUtils.IsEqual(locale, Localization.GetLocale())) _desc = text;
}
}

		_grde=reader.ReadInt32();
		_atkPowerFix=reader.ReadInt32();
	}
	
	public static List<ConfWeaponLevelUp> array = new List<ConfWeaponLevelUp>();
	/// <summary>
	/// Keyed by {sn, level}. Lookups build fresh arrays, so they rely on KeyComparer comparing the
	/// array contents.
	/// </summary>
	static Dictionary<int[], ConfWeaponLevelUp> dict = new Dictionary<int[], ConfWeaponLevelUp>(new KeyComparer());

	public static void LoadAsset()
	{
		UnityEngine.Object obj;
		{
			obj = AssetLoader.LoadAsset("config.bundle", "WeaponLevelUp", false);
		}
		OnLoadObject(null, obj, null);
	}

	public static void LoadAssetAsync()
	{
		string filePath = "config.bundle";
		string assetName = "WeaponLevelUp";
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
				ConfWeaponLevelUp conf = new ConfWeaponLevelUp();
				conf.Read(reader);
				array.Add(conf);
				// A repeated (sn, level) pair makes Add throw and halts the load partway through.
				int[] key5 = {conf.sn, conf.level};
				dict.Add(key5, conf);
			}
		}
	}

	/// <summary>
	/// Returns the row for this sn at this level, or null. For example, Get(10, 3) finds the row
	/// stored under key {10, 3}.
	/// </summary>
	public static ConfWeaponLevelUp Get(int sn, int level)
	{
		ConfWeaponLevelUp result;
		int[] key5 = {sn, level};
		if (dict.TryGetValue(key5, out result))
		{
			return result;
		}
		return null;
	}

	/// <summary>
	/// Reflection scan in file order, returning the first matching row. Returns null when the
	/// property name is unknown or nothing matches.
	/// </summary>
	public static ConfWeaponLevelUp Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfWeaponLevelUp);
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
