/*
 * Loads the HorseEquipLevelUp entry of config.bundle into records of four Int32 fields.
 * OnLoadObject reads the record count, decodes each record via Read from one shared BinaryReader,
 * and stores it in the static array in file order and in dict by sn. Get(int) reads dict directly,
 * and Get(string, object) scans array by reflection.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UniCore;


// NOTE: this is auto generated file, do not modify

public class ConfHorseEquipLevelUp
{
	private int _sn;

	private int _exp;

	private int _addition;

	private int _gradeParam;

	public int sn
	{
		get
		{
			return _sn;
		}
	}

	public int exp
	{
		get
		{
			return _exp;
		}
	}

	public int addition
	{
		get
		{
			return _addition;
		}
	}

	public int gradeParam
	{
		get
		{
			return _gradeParam;
		}
	}

	/// <summary>
	/// Each record is exactly four Int32 values, sixteen bytes, read in this order.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();

		_exp = reader.ReadInt32();

		_addition = reader.ReadInt32();

		_gradeParam = reader.ReadInt32();
	}

	#region static code
	//
	// list 和 dict 都不是数据结构,请自建数据结构存储.
	//
	public static List<ConfHorseEquipLevelUp> array = new List<ConfHorseEquipLevelUp>();
	/// <summary>
	/// Keyed by sn. A repeated sn makes Add throw and leaves the tables partly filled.
	/// </summary>
	private static Dictionary<int, ConfHorseEquipLevelUp> dict = new Dictionary<int, ConfHorseEquipLevelUp>();

	public static void LoadAsset()
	{
		UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "HorseEquipLevelUp");
		OnLoadObject(null, obj, null);
	}

	private static ObjectCallback OnLoadObjectCallback;

	public static void LoadAssetAsync()
	{
		if (OnLoadObjectCallback == null)
		{
			OnLoadObjectCallback = new ObjectCallback(OnLoadObject);
		}
		AssetLoader.LoadAssetAsync("config.bundle", "HorseEquipLevelUp", OnLoadObjectCallback, null);
	}

	/// <summary>
	/// A null or non-TextAsset object is logged and returns before clearing, so the previous tables
	/// stay loaded.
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
			ConfHorseEquipLevelUp conf = new ConfHorseEquipLevelUp();
			conf.Read(reader);

			array.Add(conf);
			dict.Add(conf.sn, conf);
		}
	}

	/// <summary>
	/// Returns null for an sn that was not loaded, or before any load has run.
	/// </summary>
	public static ConfHorseEquipLevelUp Get(int id)
	{
		ConfHorseEquipLevelUp conf;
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
	public static ConfHorseEquipLevelUp Get(string propertyName, object propertyValue)
	{
		System.Type t = typeof(ConfHorseEquipLevelUp);
		PropertyInfo info = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		// Conversion only happens on a type mismatch, so Get("exp", 100L) compares against int
		// 100. A null propertyValue fails here once the property is found.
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
