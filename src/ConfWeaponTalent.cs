/*
 * Loads the WeaponTalent table from config.bundle into array, in file order, and into dict, keyed
 * by sn alone. LoadAsset or LoadAssetAsync must run first. Both hand the TextAsset to
 * OnLoadObject, which reads a row count and calls Read once per row, so Read must consume each row
 * exactly. Each row carries a localized name and desc, plus two effect slots whose parameter lists
 * vary in length.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;
using SoltaDor;
using Object = UnityEngine.Object;

#pragma warning disable 219


public class ConfWeaponTalent
{
	private int _sn;
	private int _type;
	private string _name;
	private string _desc;
	private string _icon;
	/// <summary>
	/// Holds 0 to 2 entries: only effect slots with a non-zero type or at least one parameter.
	/// </summary>
	private ConfWeaponTalentsub[] _confWeaponTalentsub;
	private static ObjectCallback OnLoadObjectDelegate;


	public ConfWeaponTalent()
	{
	}

	public int sn
	{
		get { return _sn; }
	}

	public int type
	{
		get { return _type; }
	}

	public string name
	{
		get { return _name; }
	}

	public string desc
	{
		get { return _desc; }
	}

	public string icon
	{
		get { return _icon; }
	}

	public ConfWeaponTalentsub[] confWeaponTalentsub
	{
		get { return _confWeaponTalentsub; }
	}


	private void Read(System.IO.BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_type = reader.ReadInt32();
		//local--name--multi--i18n
		_name = string.Empty;
		// The count is an Int16. All pairs are consumed, the last locale match wins, and name
		// stays empty if no locale matches.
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
		//local--desc--multi--i18n
		_desc = string.Empty;
		// Follows the same rule as name and is read right after it, so the two blocks must stay in
		// this order.
		int length2 = reader.ReadInt16();
		for (int i = 0; i < length2; i++)
		{
			string locale = reader.ReadString();
			string localeValue = reader.ReadString();
			if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
			{
				_desc = localeValue;
			}
		}

		_icon = reader.ReadString();
		List<ConfWeaponTalentsub> confWeaponTalentsub = new List<ConfWeaponTalentsub>();
		// Both slots are always read. Parameters are consumed before the keep test so the stream
		// stays aligned: a slot with type 0 and two params is kept, while type 0 with no params is
		// dropped.
		for (int i = 0; i < 2; i++)
		{
			bool isDirty = false;
			int effectType = reader.ReadInt32();
			if (!isDirty && effectType != 0)
			{
				isDirty = true;
			}
			int effectParamsLength = reader.ReadInt16();
			if (!isDirty && effectParamsLength > 0)
			{
				isDirty = true;
			}
			string[] effectParams = new string[effectParamsLength];
			for (int j = 0; j < effectParamsLength; j++)
			{
				effectParams[j] = reader.ReadString();
			}

			if (isDirty)
			{
				ConfWeaponTalentsub instance = new ConfWeaponTalentsub(effectType, effectParams);
				confWeaponTalentsub.Add(instance);
			}
		}

		_confWeaponTalentsub = confWeaponTalentsub.ToArray();
	}

	public static List<ConfWeaponTalent> array = new List<ConfWeaponTalent>();
	/// <summary>
	/// Uses a plain int key, so Get(id) expects the row's sn.
	/// </summary>
	private static Dictionary<int, ConfWeaponTalent> dict = new Dictionary<int, ConfWeaponTalent>();

	public static void LoadAsset()
	{
		Object obj = AssetLoader.LoadAsset("config.bundle", "WeaponTalent", false);
		OnLoadObject(null, obj, null);
	}

	public static void LoadAssetAsync()
	{
		string bundle = "config.bundle";
		string asset = "WeaponTalent";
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
			// Clearing first means a reload replaces the table instead of adding to it.
			array.Clear();
			dict.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				ConfWeaponTalent instance = new ConfWeaponTalent();
				instance.Read(reader);
				array.Add(instance);
				int indexKey = instance.sn;
				// Throws if two rows share the same sn.
				dict.Add(indexKey, instance);
			}
		}
	}

	public static ConfWeaponTalent Get(int id)
	{
		ConfWeaponTalent value;
		if (dict.TryGetValue(id, out value))
		{
			return value;
		}

		return null;
	}

	public static ConfWeaponTalent Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfWeaponTalent);
		PropertyInfo pi = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		// Converts the argument to the property's type, so Get("type", "2") compares against int
		// 2. A null value throws at GetType, and unconvertible values throw in Convert.ChangeType.
		if (pi != null && pi.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, pi.PropertyType);
		}
		if (pi != null)
		{
			// Returns the first match in file order, or null if the name is not a public instance
			// property or no row matches.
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

	public class ConfWeaponTalentsub
	{
		public int _effectType;
		public string[] _effectParams;

		public ConfWeaponTalentsub(int effectType, string[] effectParams)
		{
			_effectType = effectType;
			_effectParams = effectParams;
		}

		public int effectType
		{
			get { return _effectType; }
		}

		public string[] effectParams
		{
			get { return _effectParams; }
		}
	}
}
