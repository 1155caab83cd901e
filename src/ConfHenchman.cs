/*
 * Turns the Henchman entry of config.bundle into ConfHenchman records held in shared static
 * tables. LoadAsset or LoadAssetAsync obtains the asset, and OnLoadObject reads a record count
 * followed by that many records, with each private Read call consuming exactly one record from the
 * shared BinaryReader. Records go into the public array in file order and into dict under
 * henchmanSn, which Get(int) queries directly, while Get(string, object) scans array by
 * reflection. Each record carries up to six ConfHenchmansub trigger entries, decoded from fixed
 * slots.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UniCore;


// NOTE: this is auto generated file, do not modify

public class ConfHenchman
{
	private int _henchmanSn;

	private int _delayTime;

	/// <summary>
	/// Holds only the slots judged filled during Read, so its length is anywhere from 0 to 6.
	/// </summary>
	private ConfHenchmansub[] _confHenchmansub;

	public int henchmanSn
	{
		get
		{
			return _henchmanSn;
		}
	}

	public int delayTime
	{
		get
		{
			return _delayTime;
		}
	}

	public ConfHenchmansub[] confHenchmansub
	{
		get
		{
			return _confHenchmansub;
		}
	}

	/// <summary>
	/// Reads one record. The order of these reads is the byte layout, so moving or adding one
	/// misaligns this record and every later one.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_henchmanSn = reader.ReadInt32();

		_delayTime = reader.ReadInt32();

		List<ConfHenchmansub> subList0 = new List<ConfHenchmansub>();

		// All six slots are stored and read in full even when blank, which leaves the reader
		// positioned at the start of the next record.
		for (int i = 0; i < 6; ++i)
		{
			// A slot counts as filled if its trigger type is nonzero or either list has a positive
			// length. For example, type 0 with both lengths 0 is dropped after its eight bytes are
			// consumed.
			bool isValid = false;

			int henchmansubTriggerType;
			henchmansubTriggerType = reader.ReadInt32();
			if (!isValid && henchmansubTriggerType != 0)
			{
				isValid = true;
			}

			int henchmansubTriggerParamLen;
			// List lengths are 16-bit prefixes, each followed by that many Int32 values or
			// length-prefixed strings.
			henchmansubTriggerParamLen = reader.ReadInt16();
			if (!isValid && henchmansubTriggerParamLen > 0)
			{
				isValid = true;
			}
			int[] henchmansubTriggerParam = new int[henchmansubTriggerParamLen];
			for (int j = 0; j < henchmansubTriggerParamLen; ++j)
			{
				henchmansubTriggerParam[j] = reader.ReadInt32();
			}

			int henchmansubHenchmanListLen;
			henchmansubHenchmanListLen = reader.ReadInt16();
			if (!isValid && henchmansubHenchmanListLen > 0)
			{
				isValid = true;
			}
			string[] henchmansubHenchmanList = new string[henchmansubHenchmanListLen];
			for (int j = 0; j < henchmansubHenchmanListLen; ++j)
			{
				henchmansubHenchmanList[j] = reader.ReadString();
			}
			if (isValid)
			{
				ConfHenchmansub sub = new ConfHenchmansub(henchmansubTriggerType, henchmansubTriggerParam, henchmansubHenchmanList);
				subList0.Add(sub);
			}
		}
		_confHenchmansub = subList0.ToArray();
	}

	public class ConfHenchmansub
	{

		public int _triggerType;
		public int[] _triggerParam;
		public string[] _henchmanList;
		public ConfHenchmansub(int triggerType, int[] triggerParam, string[] henchmanList)
		{
			_triggerType = triggerType;
			_triggerParam = triggerParam;
			_henchmanList = henchmanList;
		}

		public int triggerType
		{
			get
			{
				return _triggerType;
			}
		}

		public int[] triggerParam
		{
			get
			{
				return _triggerParam;
			}
		}

		public string[] henchmanList
		{
			get
			{
				return _henchmanList;
			}
		}

	}

	#region static code
	//
	// list 和 dict 都不是数据结构,请自建数据结构存储.
	//
	public static List<ConfHenchman> array = new List<ConfHenchman>();
	/// <summary>
	/// Keyed by henchmanSn. A repeated henchmanSn makes Add throw, which ends the load with the
	/// tables partly filled.
	/// </summary>
	private static Dictionary<int, ConfHenchman> dict = new Dictionary<int, ConfHenchman>();

	public static void LoadAsset()
	{
		UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "Henchman");
		OnLoadObject(null, obj, null);
	}

	private static ObjectCallback OnLoadObjectCallback;

	public static void LoadAssetAsync()
	{
		if (OnLoadObjectCallback == null)
		{
			OnLoadObjectCallback = new ObjectCallback(OnLoadObject);
		}
		AssetLoader.LoadAssetAsync("config.bundle", "Henchman", OnLoadObjectCallback, null);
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
			ConfHenchman conf = new ConfHenchman();
			conf.Read(reader);

			array.Add(conf);
			dict.Add(conf.henchmanSn, conf);
		}
	}

	public static ConfHenchman Get(int id)
	{
		ConfHenchman conf;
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
	public static ConfHenchman Get(string propertyName, object propertyValue)
	{
		System.Type t = typeof(ConfHenchman);
		PropertyInfo info = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		// propertyValue must be non-null once the property is found. Conversion only runs on a
		// type mismatch: Get("delayTime", 7L) turns the long into int 7 so the boxed Equals can
		// succeed.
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
