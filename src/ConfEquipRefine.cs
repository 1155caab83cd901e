/*
 * Loads the EquipRefine table from config.bundle and indexes each row by the triple (sn, minLevel,
 * maxLevel), as well as in a file-ordered list. Every record is eight Int32 values, so each takes
 * 32 bytes after the 4-byte row count.
 */
using System;
using System.IO;
using UnityEngine;
using UniCore;
using Object = UnityEngine.Object;

public class ConfEquipRefine
{
	public static void LoadAsset()
	{
		Object asset = AssetLoader.LoadAsset("config.bundle", "EquipRefine");
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		AssetLoader.LoadAssetAsync("config.bundle", "EquipRefine", OnLoadObject, null);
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
			ConfEquipRefine cfg = new ConfEquipRefine();
			cfg.Read(reader);

			array.Add(cfg);
			// The key holds the range bounds themselves, so Get finds a row only with its exact
			// minLevel and maxLevel. A level inside the range but equal to neither bound, for
			// example 15 for a 10 to 20 row, does not match.
			var keyArray = new int[] {cfg.sn, cfg.minLevel, cfg.maxLevel};
			dict.Add(keyArray, cfg);
		}
	}

	public static ConfEquipRefine Get(int sn, int minLevel, int maxLevel)
	{
		ConfEquipRefine cfg;
		var key = new int[] {sn, minLevel, maxLevel};
		if (dict.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		return null;
	}

	public static ConfEquipRefine Get(string propertyName, object propertyValue)
	{
		var type = typeof(ConfEquipRefine);
		var property = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// Convert.ChangeType turns, for example, the string "500" into int 500 before comparing
		// against costMoney. A null propertyValue throws when the property exists.
		if (property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if (property != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				// Boxed ints compare by value with Equals; the first matching row in file order is
				// returned.
				if (property.GetValue(array[i], null).Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfEquipRefine> array = new System.Collections.Generic.List<ConfEquipRefine>();
	private static System.Collections.Generic.Dictionary<int[], ConfEquipRefine> dict = new System.Collections.Generic.Dictionary<int[], ConfEquipRefine>(new SoltaDor.KeyComparer());

	private int _sn;
	private int _minLevel;
	private int _maxLevel;
	private int _costMoney;
	private int _costMoneyTransfer;
	private int _hpDegree;
	private int _atkDegree;
	private int _defDegree;

	public ConfEquipRefine()
	{
	}

	public int sn
	{
		get { return _sn; }
	}
	public int minLevel
	{
		get { return _minLevel; }
	}
	public int maxLevel
	{
		get { return _maxLevel; }
	}
	public int costMoney
	{
		get { return _costMoney; }
	}
	public int costMoneyTransfer
	{
		get { return _costMoneyTransfer; }
	}
	public int hpDegree
	{
		get { return _hpDegree; }
	}
	public int atkDegree
	{
		get { return _atkDegree; }
	}
	public int defDegree
	{
		get { return _defDegree; }
	}

	/// <summary>
	/// Called once per row from OnLoadObject; it must consume exactly eight Int32 values to keep
	/// the next row aligned.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_minLevel = reader.ReadInt32();
		_maxLevel = reader.ReadInt32();
		_costMoney = reader.ReadInt32();
		_costMoneyTransfer = reader.ReadInt32();
		_hpDegree = reader.ReadInt32();
		_atkDegree = reader.ReadInt32();
		_defDegree = reader.ReadInt32();
	}
}
