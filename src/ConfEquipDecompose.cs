/*
 * Loads the EquipDecompose table from config.bundle into two static indexes: a list in file order
 * and a dictionary keyed by the pair (equipLevel, quality). Both loaders hand the asset to
 * OnLoadObject, which reads a record count and then calls Read once per record. Lookups find data
 * only after a load has finished.
 */
using System;
using System.IO;
using UnityEngine;
using UniCore;
using Object = UnityEngine.Object;

public class ConfEquipDecompose
{
	public static void LoadAsset()
	{
		// Synchronous path: the result goes straight to OnLoadObject, with null for the unused
		// name and callback data.
		Object asset = AssetLoader.LoadAsset("config.bundle", "EquipDecompose");
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		AssetLoader.LoadAssetAsync("config.bundle", "EquipDecompose", OnLoadObject, null);
	}

	private static void OnLoadObject(string name, Object obj, object callbackData)
	{
		TextAsset textAsset = obj as TextAsset;
		// A missing or non-text asset returns before the clears, so any earlier table stays in
		// place.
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
			ConfEquipDecompose cfg = new ConfEquipDecompose();
			cfg.Read(reader);

			array.Add(cfg);
			var keyArray = new int[] {cfg.equipLevel, cfg.quality};
			// Keys are fresh int[] instances, here and in Get, so a hit depends on the
			// SoltaDor.KeyComparer given to dict matching arrays by content. A key that the
			// comparer treats as equal to an earlier one makes Add throw.
			dict.Add(keyArray, cfg);
		}
	}

	public static ConfEquipDecompose Get(int equipLevel, int quality)
	{
		ConfEquipDecompose cfg;
		var key = new int[] {equipLevel, quality};
		if (dict.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		return null;
	}

	public static ConfEquipDecompose Get(string propertyName, object propertyValue)
	{
		var type = typeof(ConfEquipDecompose);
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

	public static System.Collections.Generic.List<ConfEquipDecompose> array = new System.Collections.Generic.List<ConfEquipDecompose>();
	private static System.Collections.Generic.Dictionary<int[], ConfEquipDecompose> dict = new System.Collections.Generic.Dictionary<int[], ConfEquipDecompose>(new SoltaDor.KeyComparer());

	private int _equipLevel;
	private int _quality;

	public ConfEquipDecompose()
	{
	}

	public int equipLevel
	{
		get { return _equipLevel; }
	}
	public int quality
	{
		get { return _quality; }
	}

	private void Read(BinaryReader reader)
	{
		_equipLevel = reader.ReadInt32();
		_quality = reader.ReadInt32();
	}
}
