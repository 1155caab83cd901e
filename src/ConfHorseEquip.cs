/*
 * Loads the HorseEquip entry of config.bundle into records of four Int32 fields plus an openValue
 * list. OnLoadObject reads the record count, decodes each record via Read from one shared
 * BinaryReader, appends it to the static array in file order, and indexes it in dict under the
 * pair sn, point. Get(int, int) rebuilds that pair to look a record up, and Get(string, object)
 * scans array by reflection.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UniCore;


// NOTE: this is auto generated file, do not modify

public class ConfHorseEquip
{
	private int _sn;

	private int _point;

	private int _itemSn;

	private int _openType;

	private int[] _openValue;

	public int sn
	{
		get
		{
			return _sn;
		}
	}

	public int point
	{
		get
		{
			return _point;
		}
	}

	public int itemSn
	{
		get
		{
			return _itemSn;
		}
	}

	public int openType
	{
		get
		{
			return _openType;
		}
	}

	public int[] openValue
	{
		get
		{
			return _openValue;
		}
	}

	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();

		_point = reader.ReadInt32();

		_itemSn = reader.ReadInt32();

		_openType = reader.ReadInt32();

		// The list is stored as a 16-bit count followed by that many Int32 values. A count of 3
		// consumes twelve bytes, and 0 yields an empty array.
		int openValueLen = reader.ReadInt16();
		_openValue = new int[openValueLen];
		for (int i = 0; i < openValueLen; ++i)
		{
			_openValue[i] = reader.ReadInt32();
		}
	}

	#region static code
	//
	// list 和 dict 都不是数据结构,请自建数据结构存储.
	//
	public static List<ConfHorseEquip> array = new List<ConfHorseEquip>();
	/// <summary>
	/// Both keys and lookups are newly built int arrays, so entries can only be found if
	/// KeyComparer compares them element by element.
	/// </summary>
	private static Dictionary<int[], ConfHorseEquip> dict = new Dictionary<int[], ConfHorseEquip>(new SoltaDor.KeyComparer());

	public static void LoadAsset()
	{
		UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "HorseEquip");
		OnLoadObject(null, obj, null);
	}

	private static ObjectCallback OnLoadObjectCallback;

	public static void LoadAssetAsync()
	{
		if (OnLoadObjectCallback == null)
		{
			OnLoadObjectCallback = new ObjectCallback(OnLoadObject);
		}
		AssetLoader.LoadAssetAsync("config.bundle", "HorseEquip", OnLoadObjectCallback, null);
	}

	/// <summary>
	/// A null or non-TextAsset object is logged and returns before the tables are cleared, leaving
	/// earlier data intact.
	/// </summary>
	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
		TextAsset asset = obj as TextAsset;
		if (asset == null)
		{
			UniCore.Log.Asset.Error("text asset is null");
			return;
		}
		MemoryStream memStream = new MemoryStream(asset.bytes);
		BinaryReader reader = new BinaryReader(memStream);

		array.Clear();
		dict.Clear();
		int count = reader.ReadInt32();

		for (int i = 0; i < count; ++i)
		{
			ConfHorseEquip conf = new ConfHorseEquip();
			conf.Read(reader);

			array.Add(conf);
			// Key order is sn then point, matching the parameter order of Get. A repeated pair
			// makes Add throw partway through the load.
			int[] dictKey = new int[]{conf.sn, conf.point};
			dict.Add(dictKey, conf);
		}
	}

	public static ConfHorseEquip Get(int sn, int point)
	{
		ConfHorseEquip conf;
		int[] key = new int[]{sn, point};
		if (dict.TryGetValue(key, out conf))
		{
			return conf;
		}
		return null;
	}

	/// <summary>
	/// 根据属性名称和值返回第一条匹配项
	/// 当对多个条件的匹配数据集只取第一个时(比如personae categroy=2,star=5,返回第一个人物,而不在乎是哪个具体人物)
	/// C#没有提供通过属性名获取属性值的直接API,此处借助反射实现,性能上会有所影响.如果对性能有要求,请把属性在此做缓存
	/// 用户实现时以算法性能最优为首要考虑,如果对性能不是特别敏感,也可借助反射或IL等机制实现,以代码生成器模板方式给出示例
	/// </summary>
	public static ConfHorseEquip Get(string propertyName, object propertyValue)
	{
		System.Type t = typeof(ConfHorseEquip);
		PropertyInfo info = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		if (info != null && info.PropertyType != propertyValue.GetType())
		{
			propertyValue = System.Convert.ChangeType(propertyValue, info.PropertyType);
		}

		if (info != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				if (info.GetValue(array[i], null).Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}
	#endregion
}
