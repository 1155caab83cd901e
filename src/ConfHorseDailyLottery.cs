/*
 * Loads the HorseDailyLottery entry of config.bundle into records of five Int32 fields.
 * OnLoadObject reads the record count, calls Read once per record on a shared BinaryReader, keeps
 * records in the static array in file order, and indexes each one in dict under the triple sn,
 * minLevel, maxLevel. Get(int, int, int) looks up that exact triple, and Get(string, object) scans
 * array by reflection.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UniCore;


// NOTE: this is auto generated file, do not modify

public class ConfHorseDailyLottery
{
	private int _sn;

	private int _minLevel;

	private int _maxLevel;

	private int _costItemSn;

	private int _costItemNum;

	public int sn
	{
		get
		{
			return _sn;
		}
	}

	public int minLevel
	{
		get
		{
			return _minLevel;
		}
	}

	public int maxLevel
	{
		get
		{
			return _maxLevel;
		}
	}

	public int costItemSn
	{
		get
		{
			return _costItemSn;
		}
	}

	public int costItemNum
	{
		get
		{
			return _costItemNum;
		}
	}

	/// <summary>
	/// Each record is exactly five Int32 values, twenty bytes, in this order.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();

		_minLevel = reader.ReadInt32();

		_maxLevel = reader.ReadInt32();

		_costItemSn = reader.ReadInt32();

		_costItemNum = reader.ReadInt32();
	}

	#region static code
	//
	// list 和 dict 都不是数据结构,请自建数据结构存储.
	//
	public static List<ConfHorseDailyLottery> array = new List<ConfHorseDailyLottery>();
	/// <summary>
	/// Keys are int arrays built fresh on every insert and lookup. A hit therefore depends on
	/// KeyComparer comparing arrays by content, not by reference.
	/// </summary>
	private static Dictionary<int[], ConfHorseDailyLottery> dict = new Dictionary<int[], ConfHorseDailyLottery>(new SoltaDor.KeyComparer());

	public static void LoadAsset()
	{
		UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "HorseDailyLottery");
		OnLoadObject(null, obj, null);
	}

	private static ObjectCallback OnLoadObjectCallback;

	public static void LoadAssetAsync()
	{
		if (OnLoadObjectCallback == null)
		{
			OnLoadObjectCallback = new ObjectCallback(OnLoadObject);
		}
		AssetLoader.LoadAssetAsync("config.bundle", "HorseDailyLottery", OnLoadObjectCallback, null);
	}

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
			ConfHorseDailyLottery conf = new ConfHorseDailyLottery();
			conf.Read(reader);

			array.Add(conf);
			// Key order is sn, minLevel, maxLevel. Get matches the whole triple, not a level
			// within the range: a record stored as (1, 10, 20) is not found by Get(1, 15, 15). A
			// repeated triple makes Add throw.
			int[] dictKey = new int[]{conf.sn, conf.minLevel, conf.maxLevel};
			dict.Add(dictKey, conf);
		}
	}

	public static ConfHorseDailyLottery Get(int sn, int minLevel, int maxLevel)
	{
		ConfHorseDailyLottery conf;
		int[] key = new int[]{sn, minLevel, maxLevel};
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
	public static ConfHorseDailyLottery Get(string propertyName, object propertyValue)
	{
		System.Type t = typeof(ConfHorseDailyLottery);
		PropertyInfo info = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		// Conversion only runs on a type mismatch, so Get("maxLevel", 20L) compares against int
		// 20. propertyValue must be non-null once the property exists.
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
