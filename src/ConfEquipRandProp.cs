/*
 * Loads the EquipRandProp table from config.bundle, keyed by the pair (equipPart, equipLevel) and
 * also kept as a list in file order. Each record is a fixed run of fields: two ints, one string,
 * then eight ints, read in exactly the order Read uses. Lookups go through the composite-key Get
 * or through the reflective Get, which scans the list.
 */
using System;
using System.IO;
using UnityEngine;
using UniCore;
using Object = UnityEngine.Object;

public class ConfEquipRandProp
{
	public static void LoadAsset()
	{
		Object asset = AssetLoader.LoadAsset("config.bundle", "EquipRandProp");
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		AssetLoader.LoadAssetAsync("config.bundle", "EquipRandProp", OnLoadObject, null);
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
		// Clearing happens only after a valid asset arrives, and a second load replaces rows
		// rather than appending them.
		dict.Clear();
		// The first Int32 is the row count. If the data ends before that many rows are read,
		// BinaryReader throws EndOfStreamException and the collections keep only the rows read so
		// far.
		int len = reader.ReadInt32();

		for (int i = 0; i < len; i++)
		{
			ConfEquipRandProp cfg = new ConfEquipRandProp();
			cfg.Read(reader);

			array.Add(cfg);
			var keyArray = new int[] {cfg.equipPart, cfg.equipLevel};
			dict.Add(keyArray, cfg);
		}
	}

	public static ConfEquipRandProp Get(int equipPart, int equipLevel)
	{
		ConfEquipRandProp cfg;
		// A new array is built on each call, so a hit relies on the dictionary's
		// SoltaDor.KeyComparer matching by content. The order (equipPart, equipLevel) must match
		// the one used when loading.
		var key = new int[] {equipPart, equipLevel};
		if (dict.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		return null;
	}

	public static ConfEquipRandProp Get(string propertyName, object propertyValue)
	{
		var type = typeof(ConfEquipRandProp);
		var property = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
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

	public static System.Collections.Generic.List<ConfEquipRandProp> array = new System.Collections.Generic.List<ConfEquipRandProp>();
	private static System.Collections.Generic.Dictionary<int[], ConfEquipRandProp> dict = new System.Collections.Generic.Dictionary<int[], ConfEquipRandProp>(new SoltaDor.KeyComparer());

	private int _equipPart;
	private int _equipLevel;
	private string _propType;
	private int _whitePropMin;
	private int _whiteProp;
	private int _greenPropMin;
	private int _greenProp;
	private int _bluePropMin;
	private int _blueProp;
	private int _purpleProp;
	private int _goldenProp;

	public ConfEquipRandProp()
	{
	}

	public int equipPart
	{
		get { return _equipPart; }
	}
	public int equipLevel
	{
		get { return _equipLevel; }
	}
	public string propType
	{
		get { return _propType; }
	}
	public int whitePropMin
	{
		get { return _whitePropMin; }
	}
	public int whiteProp
	{
		get { return _whiteProp; }
	}
	public int greenPropMin
	{
		get { return _greenPropMin; }
	}
	public int greenProp
	{
		get { return _greenProp; }
	}
	public int bluePropMin
	{
		get { return _bluePropMin; }
	}
	public int blueProp
	{
		get { return _blueProp; }
	}
	public int purpleProp
	{
		get { return _purpleProp; }
	}
	public int goldenProp
	{
		get { return _goldenProp; }
	}

	/// <summary>
	/// Field order here is the binary layout: reading one field out of order shifts every later
	/// field and every later record. ReadString expects BinaryReader's length-prefixed string
	/// format.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_equipPart = reader.ReadInt32();
		_equipLevel = reader.ReadInt32();
		_propType = reader.ReadString();
		_whitePropMin = reader.ReadInt32();
		_whiteProp = reader.ReadInt32();
		_greenPropMin = reader.ReadInt32();
		_greenProp = reader.ReadInt32();
		_bluePropMin = reader.ReadInt32();
		_blueProp = reader.ReadInt32();
		_purpleProp = reader.ReadInt32();
		_goldenProp = reader.ReadInt32();
	}
}
