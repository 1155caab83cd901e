/*
 * Loads the Function table from config.bundle into a file-ordered list and a dictionary keyed by
 * (sn, order). Read decodes one row in this order: ints, three localized texts that keep only the
 * current locale's string, an icon string, two Int16-counted int arrays, more ints, and two fixed
 * (openType, openValue) slots. The locale is resolved while loading, so the stored texts reflect
 * the locale in effect at load time.
 */
using System;
using System.IO;
using UnityEngine;
using UniCore;
using Object = UnityEngine.Object;

public class ConfFunction
{
	public class ConfFunctionsub
	{
		public int _openType;
		public int _openValue;

		public ConfFunctionsub(int openType, int openValue)
		{
			_openType = openType;
			_openValue = openValue;
		}

		public int openType
		{
			get { return _openType; }
		}
		public int openValue
		{
			get { return _openValue; }
		}
	}

	public static void LoadAsset()
	{
		Object asset = AssetLoader.LoadAsset("config.bundle", "Function");
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		AssetLoader.LoadAssetAsync("config.bundle", "Function", OnLoadObject, null);
	}

	private static void OnLoadObject(string name, Object obj, object callbackData)
	{
		TextAsset textAsset = obj as TextAsset;
		if (textAsset == null)
		{
			Log.Asset.Error("text asset is null");
			return;
		}

		MemoryStream stream = new MemoryStream(textAsset.bytes);
		BinaryReader reader = new BinaryReader(stream);
		array.Clear();
		dict.Clear();
		int len = reader.ReadInt32();

		for (int i = 0; i < len; i++)
		{
			ConfFunction cfg = new ConfFunction();
			cfg.Read(reader);

			array.Add(cfg);
			var keyArray = new int[] {cfg.sn, cfg.order};
			// Duplicate (sn, order) pairs, as judged by SoltaDor.KeyComparer, make Add throw and
			// stop the load.
			dict.Add(keyArray, cfg);
		}
	}

	/// <summary>
	/// Both parts of the key are needed. A lookup by sn alone goes only through the reflective Get,
	/// which returns the first row with that sn in file order.
	/// </summary>
	public static ConfFunction Get(int sn, int order)
	{
		ConfFunction cfg;
		var key = new int[] {sn, order};
		if (dict.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		return null;
	}

	public static ConfFunction Get(string propertyName, object propertyValue)
	{
		var type = typeof(ConfFunction);
		var property = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// Get("priority", 2L) converts the long to int 2 before comparing. A null propertyValue
		// throws when the property exists.
		if (property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if (property != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				if (property.GetValue(array[i], null).Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfFunction> array = new System.Collections.Generic.List<ConfFunction>();
	private static System.Collections.Generic.Dictionary<int[], ConfFunction> dict = new System.Collections.Generic.Dictionary<int[], ConfFunction>(new SoltaDor.KeyComparer());

	private int _sn;
	private int _order;
	private string _name;
	private int _belongSn;
	private string _desc;
	private string _unlockDesc;
	private string _icon;
	private int _type;
	private int[] _eStage;
	private int[] _repType;
	private int _value;
	private int _positonType;
	private int _position;
	private int _nextFunction;
	private int _priority;
	private ConfFunction.ConfFunctionsub[] _confFunctionsub;

	public ConfFunction()
	{
	}

	public int sn
	{
		get { return _sn; }
	}
	public int order
	{
		get { return _order; }
	}
	public string name
	{
		get { return _name; }
	}
	public int belongSn
	{
		get { return _belongSn; }
	}
	public string desc
	{
		get { return _desc; }
	}
	public string unlockDesc
	{
		get { return _unlockDesc; }
	}
	public string icon
	{
		get { return _icon; }
	}
	public int type
	{
		get { return _type; }
	}
	public int[] eStage
	{
		get { return _eStage; }
	}
	public int[] repType
	{
		get { return _repType; }
	}
	public int value
	{
		get { return _value; }
	}
	public int positonType
	{
		get { return _positonType; }
	}
	public int position
	{
		get { return _position; }
	}
	public int nextFunction
	{
		get { return _nextFunction; }
	}
	public int priority
	{
		get { return _priority; }
	}
	public ConfFunction.ConfFunctionsub[] confFunctionsub
	{
		get { return _confFunctionsub; }
	}

	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_order = reader.ReadInt32();
		// Stays the default when no locale entry matches, including when the count is zero.
		_name = string.Empty;
		// An Int16 count of (locale key, text) pairs follows. Every pair is read even after a
		// match so the stream stays aligned, and a later match overwrites an earlier one. With
		// pairs (A, x) and (B, y) and a locale matching B, _name becomes y.
		int name_count = reader.ReadInt16();
		for (int name_i = 0; name_i < name_count; ++name_i)
		{
			string name_localeKey = reader.ReadString();
			string name_strValue = reader.ReadString();
			if (EnumUtils.IsEqual(name_localeKey, Localization.GetLocale()))
			{
				_name = name_strValue;
			}
		}
		_belongSn = reader.ReadInt32();
		_desc = string.Empty;
		int desc_count = reader.ReadInt16();
		for (int desc_i = 0; desc_i < desc_count; ++desc_i)
		{
			string desc_localeKey = reader.ReadString();
			string desc_strValue = reader.ReadString();
			if (EnumUtils.IsEqual(desc_localeKey, Localization.GetLocale()))
			{
				_desc = desc_strValue;
			}
		}
		_unlockDesc = string.Empty;
		int unlockDesc_count = reader.ReadInt16();
		for (int unlockDesc_i = 0; unlockDesc_i < unlockDesc_count; ++unlockDesc_i)
		{
			string unlockDesc_localeKey = reader.ReadString();
			string unlockDesc_strValue = reader.ReadString();
			if (EnumUtils.IsEqual(unlockDesc_localeKey, Localization.GetLocale()))
			{
				_unlockDesc = unlockDesc_strValue;
			}
		}
		// icon is a plain string, not localized, so it is read directly after unlockDesc's pairs
		// and before type.
		_icon = reader.ReadString();
		_type = reader.ReadInt32();
		// An Int16 length is followed by that many Int32 values; a length of 0 gives an empty
		// array, not null.
		int len_eStage = reader.ReadInt16();
		_eStage = new int[len_eStage];
		for (int i = 0; i < len_eStage; i++)
		{
			_eStage[i] = reader.ReadInt32();
		}
		int len_repType = reader.ReadInt16();
		_repType = new int[len_repType];
		for (int i = 0; i < len_repType; i++)
		{
			_repType[i] = reader.ReadInt32();
		}
		_value = reader.ReadInt32();
		_positonType = reader.ReadInt32();
		_position = reader.ReadInt32();
		_nextFunction = reader.ReadInt32();
		_priority = reader.ReadInt32();
	System.Collections.Generic.List<ConfFunction.ConfFunctionsub> __confFunctionsub = new System.Collections.Generic.List<ConfFunction.ConfFunctionsub>();
	// Both slots are always read. A slot is kept when openType or openValue is non-zero, so the
	// array has zero, one or two entries. For example, a slot of (0, 5) is kept and a slot of (0,
	// 0) is dropped.
	for (int __i0 = 0; __i0 < 2; __i0++)
	{
		bool __hasData0 = false;
		int openType = reader.ReadInt32();
		if (!__hasData0 && openType != 0) __hasData0 = true;
		int openValue = reader.ReadInt32();
		if (!__hasData0 && openValue != 0) __hasData0 = true;
		if (__hasData0)
		{
			ConfFunction.ConfFunctionsub __type0 = new ConfFunction.ConfFunctionsub(openType, openValue);
			__confFunctionsub.Add(__type0);
		}
	}
	_confFunctionsub = __confFunctionsub.ToArray();
	}
}
