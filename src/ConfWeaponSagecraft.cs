/*
 * Loads the WeaponSagecraft table from config.bundle as a binary TextAsset and serves its rows
 * from two static stores: array keeps file order, and dict indexes rows by the (sn, level) pair.
 * LoadAsset or LoadAssetAsync must run before any Get. Both end in OnLoadObject, which reads a row
 * count and then calls Read once per row, so Read must consume exactly each row's bytes in file
 * order. Get(sn, level) is a keyed lookup, while Get(propertyName, value) scans array by
 * reflection.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;
using SoltaDor;
using Object = UnityEngine.Object;

#pragma warning disable 219


public class ConfWeaponSagecraft
{
	private int _sn;
	private int _level;
	private string _name;
	private string _icon;
	private int _exp;
	private int _propSn;
	private int _costItemSn;
	private int _costItemNum;
	/// <summary>
	/// Holds only the non-empty entries among the three fixed slots read in Read, so its length is
	/// 0 to 3.
	/// </summary>
	private ConfWeaponSagecraftsub[] _confWeaponSagecraftsub;
	/// <summary>
	/// Cached so that repeated LoadAssetAsync calls hand AssetLoader the same delegate instance
	/// instead of a new one each time.
	/// </summary>
	private static ObjectCallback OnLoadObjectDelegate;


	public ConfWeaponSagecraft()
	{
	}

	public int sn
	{
		get { return _sn; }
	}

	public int level
	{
		get { return _level; }
	}

	public string name
	{
		get { return _name; }
	}

	public string icon
	{
		get { return _icon; }
	}

	public int exp
	{
		get { return _exp; }
	}

	public int propSn
	{
		get { return _propSn; }
	}

	public int costItemSn
	{
		get { return _costItemSn; }
	}

	public int costItemNum
	{
		get { return _costItemNum; }
	}

	public ConfWeaponSagecraftsub[] confWeaponSagecraftsub
	{
		get { return _confWeaponSagecraftsub; }
	}


	/// <summary>
	/// Fields must be read in exactly this order, because reading one value more or fewer shifts
	/// every later row in the stream.
	/// </summary>
	private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_level = reader.ReadInt32();
		//local--name--multi--i18n
		_name = string.Empty;
		// Every locale pair is consumed even after a match, so the stream stays aligned. If
		// several locales match, the last one wins, and if none matches, name stays empty.
		int length = reader.ReadInt16();
		for (int i = 0; i < length; i++)
		{
			string locale = reader.ReadString();
			string localeValue = reader.ReadString();
			if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
			{
				_name = localeValue;
			}
		}

		_icon = reader.ReadString();
		_exp = reader.ReadInt32();
		_propSn = reader.ReadInt32();
		_costItemSn = reader.ReadInt32();
		_costItemNum = reader.ReadInt32();
		List<ConfWeaponSagecraftsub> confWeaponSagecraftsub = new List<ConfWeaponSagecraftsub>();
		// All three slots are always read. A slot is kept if its type string is non-empty or its
		// value is non-zero: slots ("A",0), ("",0) and ("",5) yield two entries.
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
				ConfWeaponSagecraftsub instance = new ConfWeaponSagecraftsub(propType, propValue);
				confWeaponSagecraftsub.Add(instance);
			}
		}

		_confWeaponSagecraftsub = confWeaponSagecraftsub.ToArray();
	}

	public static List<ConfWeaponSagecraft> array = new List<ConfWeaponSagecraft>();
	/// <summary>
	/// Get builds a fresh key array for each lookup, so a match depends on KeyComparer, not on
	/// array reference equality.
	/// </summary>
	private static Dictionary<int[], ConfWeaponSagecraft> dict = new Dictionary<int[], ConfWeaponSagecraft>(new KeyComparer());

	public static void LoadAsset()
	{
		Object obj = AssetLoader.LoadAsset("config.bundle", "WeaponSagecraft", false);
		OnLoadObject(null, obj, null);
	}

	public static void LoadAssetAsync()
	{
		string bundle = "config.bundle";
		string asset = "WeaponSagecraft";
		if (OnLoadObjectDelegate == null)
		{
			OnLoadObjectDelegate = OnLoadObject;
		}

		AssetLoader.LoadAssetAsync(bundle, asset, OnLoadObjectDelegate, null, false);
	}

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
			// Clearing first makes a reload replace the table. A non-TextAsset input returns above
			// and leaves the old data in place.
			array.Clear();
			dict.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ConfWeaponSagecraft instance = new ConfWeaponSagecraft();
				instance.Read(reader);
				array.Add(instance);
				int[] indexKeys = new int[] { instance.sn, instance.level };
				// Add throws if KeyComparer reports that this (sn, level) pair is already present.
				dict.Add(indexKeys, instance);
			}
		}
	}

	public static ConfWeaponSagecraft Get(int sn, int level)
	{
		ConfWeaponSagecraft value;
		int[] indexKeys = new int[] { sn, level };
		if (dict.TryGetValue(indexKeys, out value))
		{
			return value;
		}

		return null;
	}

	public static ConfWeaponSagecraft Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfWeaponSagecraft);
		PropertyInfo pi = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		// Converts the argument to the property's type, so Get("sn", "5") compares against int 5.
		// An unconvertible value makes Convert.ChangeType throw, and a null value throws at
		// GetType.
		if (pi != null && pi.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, pi.PropertyType);
		}
		if (pi != null)
		{
			// Linear scan that returns the first matching row in file order. It returns null if
			// the name is not a public instance property or if nothing matches.
			for (int i = 0; i < array.Count; i++)
			{
				if (pi.GetValue(array[i], null).Equals(propertyValue))
				{
					return array[i];
				}
			}
		}

		return null;
	}

	public class ConfWeaponSagecraftsub
	{
		public string _propType;
		public int _propValue;

		public ConfWeaponSagecraftsub(string propType, int propValue)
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
