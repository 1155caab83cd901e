/*
 * Loads the HorseBoxCritRank entry of config.bundle into records that pair an sn with a list of
 * reward strings. OnLoadObject reads a record count, decodes each record through Read from one
 * shared BinaryReader, and stores it in the static array in file order and in dict by sn for
 * Get(int). Get(string, object) scans array via reflection instead.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UniCore;


// NOTE: this is auto generated file, do not modify

public class ConfHorseBoxCritRank
{
	private int _sn;

	private string[] _rewardItemSn;

	public int sn
	{
		get
		{
			return _sn;
		}
	}

	public string[] rewardItemSn
	{
		get
		{
			return _rewardItemSn;
		}
	}

	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();

		// A 16-bit count precedes the strings. For example, a count of 2 consumes two
		// length-prefixed strings and yields a two-element array, while 0 yields an empty array.
		int rewardItemSnLen = reader.ReadInt16();
		_rewardItemSn = new string[rewardItemSnLen];
		for (int i = 0; i < rewardItemSnLen; ++i)
		{
			_rewardItemSn[i] = reader.ReadString();
		}
	}

	#region static code
	//
	// list 和 dict 都不是数据结构,请自建数据结构存储.
	//
	public static List<ConfHorseBoxCritRank> array = new List<ConfHorseBoxCritRank>();
	/// <summary>
	/// Keyed by sn. A repeated sn makes Add throw, ending the load with both tables partly filled.
	/// </summary>
	private static Dictionary<int, ConfHorseBoxCritRank> dict = new Dictionary<int, ConfHorseBoxCritRank>();

	public static void LoadAsset()
	{
		UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "HorseBoxCritRank");
		OnLoadObject(null, obj, null);
	}

	private static ObjectCallback OnLoadObjectCallback;

	public static void LoadAssetAsync()
	{
		if (OnLoadObjectCallback == null)
		{
			OnLoadObjectCallback = new ObjectCallback(OnLoadObject);
		}
		AssetLoader.LoadAssetAsync("config.bundle", "HorseBoxCritRank", OnLoadObjectCallback, null);
	}

	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
		// A null or non-TextAsset object is logged and returns before clearing, so records from an
		// earlier load remain.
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
			ConfHorseBoxCritRank conf = new ConfHorseBoxCritRank();
			conf.Read(reader);

			array.Add(conf);
			dict.Add(conf.sn, conf);
		}
	}

	public static ConfHorseBoxCritRank Get(int id)
	{
		ConfHorseBoxCritRank conf;
		if (dict.TryGetValue(id, out conf))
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
	public static ConfHorseBoxCritRank Get(string propertyName, object propertyValue)
	{
		System.Type t = typeof(ConfHorseBoxCritRank);
		PropertyInfo info = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		// Non-matching argument types are converted first, so Get("sn", 9L) compares against int
		// 9. Searching by rewardItemSn compares arrays by reference and so only matches the same
		// instance.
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
