/*
 * Loads the WeaponStar table from config.bundle and keeps its rows in array, in file order, and in
 * dict, keyed by the (sn, advLv, star) triple. LoadAsset or LoadAssetAsync must run before any
 * Get. Both route the TextAsset through OnLoadObject, which reads a row count and calls Read once
 * per row. Get(sn, advLv, star) does a keyed lookup, and Get(propertyName, value) scans the rows
 * by reflection.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;
using SoltaDor;
using Object = UnityEngine.Object;

#pragma warning disable 219


public class ConfWeaponStar
{
	private int _sn;
	private int _advLv;
	private int _star;
	private int _costItemSn;
	private int _costItemNum;
	private int _weaponLevel;
	/// <summary>
	/// Only slots with a non-empty type or a non-zero value survive, so this holds 0 to 3 entries.
	/// </summary>
	private ConfWeaponStarsub1[] _confWeaponStarsub1;
	private static ObjectCallback OnLoadObjectDelegate;


	public ConfWeaponStar()
	{
	}

	public int sn
	{
		get { return _sn; }
	}

	public int advLv
	{
		get { return _advLv; }
	}

	public int star
	{
		get { return _star; }
	}

	public int costItemSn
	{
		get { return _costItemSn; }
	}

	public int costItemNum
	{
		get { return _costItemNum; }
	}

	public int weaponLevel
	{
		get { return _weaponLevel; }
	}

	public ConfWeaponStarsub1[] confWeaponStarsub1
	{
		get { return _confWeaponStarsub1; }
	}


	/// <summary>
	/// Reads six ints and then three (string, int) slots. The order must match the file, or every
	/// later row is misread.
	/// </summary>
	private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_advLv = reader.ReadInt32();
		_star = reader.ReadInt32();
		_costItemSn = reader.ReadInt32();
		_costItemNum = reader.ReadInt32();
		_weaponLevel = reader.ReadInt32();
		List<ConfWeaponStarsub1> confWeaponStarsub1 = new List<ConfWeaponStarsub1>();
		// All three slots are read even when blank, so the next row starts at the right byte. A
		// slot ("",0) is dropped, while ("",7) is kept.
		for (int i = 0; i < 3; i++)
		{
			bool isDirty = false;
			string propType = reader.ReadString();
			if (!isDirty && !string.IsNullOrEmpty(propType))
			{
				isDirty = true;
			}
			int propValue = reader.ReadInt32();
			if (!isDirty && propValue != 0)
			{
				isDirty = true;
			}

			if (isDirty)
			{
				ConfWeaponStarsub1 instance = new ConfWeaponStarsub1(propType, propValue);
				confWeaponStarsub1.Add(instance);
			}
		}

		_confWeaponStarsub1 = confWeaponStarsub1.ToArray();
	}

	public static List<ConfWeaponStar> array = new List<ConfWeaponStar>();
	/// <summary>
	/// Lookup depends on KeyComparer, because Get allocates a new key array on each call.
	/// </summary>
	private static Dictionary<int[], ConfWeaponStar> dict = new Dictionary<int[], ConfWeaponStar>(new KeyComparer());

	public static void LoadAsset()
	{
		Object obj = AssetLoader.LoadAsset("config.bundle", "WeaponStar", false);
		OnLoadObject(null, obj, null);
	}

	public static void LoadAssetAsync()
	{
		string bundle = "config.bundle";
		string asset = "WeaponStar";
		if (OnLoadObjectDelegate == null)
		{
			OnLoadObjectDelegate = OnLoadObject;
		}

		AssetLoader.LoadAssetAsync(bundle, asset, OnLoadObjectDelegate, null, false);
	}

	/// <summary>
	/// A non-TextAsset input is logged and leaves the previous table untouched.
	/// </summary>
	private static void OnLoadObject(string name, Object obj, object callbackData)
	{
		TextAsset textAsset = obj as TextAsset;
		if (textAsset == null)
		{
			Log.Asset.Error("text asset is null");
			return;
		}

		System.IO.MemoryStream ms = new System.IO.MemoryStream(textAsset.bytes);
		using (System.IO.BinaryReader reader = new System.IO.BinaryReader(ms))
		{
			// Cleared before reading, so a second load replaces the rows rather than appending to
			// them.
			array.Clear();
			dict.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ConfWeaponStar instance = new ConfWeaponStar();
				instance.Read(reader);
				array.Add(instance);
				int[] indexKeys = new int[] { instance.sn, instance.advLv, instance.star };
				// Add throws on any triple that KeyComparer reports as already present.
				dict.Add(indexKeys, instance);
			}
		}
	}

	public static ConfWeaponStar Get(int sn, int advLv, int star)
	{
		ConfWeaponStar value;
		int[] indexKeys = new int[] { sn, advLv, star };
		if (dict.TryGetValue(indexKeys, out value))
		{
			return value;
		}

		return null;
	}

	public static ConfWeaponStar Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfWeaponStar);
		PropertyInfo pi = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		// Coerces the argument to the property's type, so Get("star", 3L) compares against int 3.
		// A null argument throws here, and an unconvertible one throws in Convert.ChangeType.
		if (pi != null && pi.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, pi.PropertyType);
		}
		if (pi != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				// Returns the first match in file order, or null for an unknown property name or
				// when no row matches.
				if (pi.GetValue(array[i], null).Equals(propertyValue))
				{
					return array[i];
				}
			}
		}

		return null;
	}

	public class ConfWeaponStarsub1
	{
		public string _propType;
		public int _propValue;

		public ConfWeaponStarsub1(string propType, int propValue)
		{
			_propType = propType;
			_propValue = propValue;
		}

		public string propType
		{
			get { return _propType; }
		}

		public int propValue
		{
			get { return _propValue; }
		}
	}
}
