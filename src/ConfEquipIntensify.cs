/*
 * Loads the EquipIntensify table from config.bundle into a file-ordered list and an sn-keyed
 * dictionary. Callers can look rows up by sn or by any public property. Each row carries up to ten
 * (intensifyType, intensifyValue) pairs in the nested type, read from fixed slots. OnLoadObject
 * serves both the synchronous and the asynchronous loader and rebuilds both collections on each
 * call.
 */
using System;
using System.IO;
using UnityEngine;
using UniCore;
using Object = UnityEngine.Object;

public class ConfEquipIntensify
{
	public class ConfEquipIntensifysub
	{
		public string _intensifyType;
		public int _intensifyValue;

		public ConfEquipIntensifysub(string intensifyType, int intensifyValue)
		{
			_intensifyType = intensifyType;
			_intensifyValue = intensifyValue;
		}

		public string intensifyType
		{
			get { return _intensifyType; }
		}
		public int intensifyValue
		{
			get { return _intensifyValue; }
		}
	}

	public static void LoadAsset()
	{
		Object asset = AssetLoader.LoadAsset("config.bundle", "EquipIntensify");
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		AssetLoader.LoadAssetAsync("config.bundle", "EquipIntensify", OnLoadObject, null);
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
			ConfEquipIntensify cfg = new ConfEquipIntensify();
			cfg.Read(reader);

			array.Add(cfg);
			// Two rows with the same sn make Add throw an ArgumentException. That ends the load,
			// with the earlier rows in dict and this row already in array.
			dict.Add(cfg.sn, cfg);
		}
	}

	public static ConfEquipIntensify Get(int id)
	{
		ConfEquipIntensify cfg;
		if (dict.TryGetValue(id, out cfg))
		{
			return cfg;
		}
		return null;
	}

	public static ConfEquipIntensify Get(string propertyName, object propertyValue)
	{
		var type = typeof(ConfEquipIntensify);
		var property = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// The value is converted to the property's type first, so Get("costQuality", 3L) compares
		// int 3 with each row. propertyValue must be non-null when the property exists, because
		// GetType is called on it. A value that Convert.ChangeType cannot handle throws.
		if (property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if (property != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				// Returns the first match in file order; an unknown property name or no match
				// yields null.
				if (property.GetValue(array[i], null).Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfEquipIntensify> array = new System.Collections.Generic.List<ConfEquipIntensify>();
	private static System.Collections.Generic.Dictionary<int, ConfEquipIntensify> dict = new System.Collections.Generic.Dictionary<int, ConfEquipIntensify>();

	private int _sn;
	private int _costQuality;
	private int _costEquipLevel;
	private ConfEquipIntensify.ConfEquipIntensifysub[] _confEquipIntensifysub;

	public ConfEquipIntensify()
	{
	}

	public int sn
	{
		get { return _sn; }
	}
	public int costQuality
	{
		get { return _costQuality; }
	}
	public int costEquipLevel
	{
		get { return _costEquipLevel; }
	}
	public ConfEquipIntensify.ConfEquipIntensifysub[] confEquipIntensifysub
	{
		get { return _confEquipIntensifysub; }
	}

	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_costQuality = reader.ReadInt32();
		_costEquipLevel = reader.ReadInt32();
	System.Collections.Generic.List<ConfEquipIntensify.ConfEquipIntensifysub> __confEquipIntensifysub = new System.Collections.Generic.List<ConfEquipIntensify.ConfEquipIntensifysub>();
	// All ten slots are read on every record so the stream stays aligned. A slot is kept only if
	// its string is non-empty or its value is non-zero. Slots filled at positions 2 and 7 become a
	// two-element array, so slot positions are not preserved.
	for (int __i0 = 0; __i0 < 10; __i0++)
	{
		bool __hasData0 = false;
		string intensifyType = reader.ReadString();
		if (!__hasData0 && !string.IsNullOrEmpty(intensifyType)) __hasData0 = true;
		int intensifyValue = reader.ReadInt32();
		if (!__hasData0 && intensifyValue != 0) __hasData0 = true;
		if (__hasData0)
		{
			ConfEquipIntensify.ConfEquipIntensifysub __type0 = new ConfEquipIntensify.ConfEquipIntensifysub(intensifyType, intensifyValue);
			__confEquipIntensifysub.Add(__type0);
		}
	}
	_confEquipIntensifysub = __confEquipIntensifysub.ToArray();
	}
}
