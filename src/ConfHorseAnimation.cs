/*
 * Loads the HorseAnimation entry of config.bundle into ConfHorseAnimation records, each a flat set
 * of string fields plus a skills list, read in a fixed order by Read. OnLoadObject reads the
 * record count, fills the static array in file order and indexes each record in dict under a
 * two-element key of sn and weaponSn. Get(int, int) rebuilds that key for lookup, and Get(string,
 * object) offers a reflective first-match scan over array.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UniCore;


// NOTE: this is auto generated file, do not modify

public class ConfHorseAnimation
{
	private int _sn;

	private int _weaponSn;

	private string _stand;

	private string _runForward;

	private string _attackStand;

	private string _attackRun;

	private string _runBack;

	private string _runLeft;

	private string _runRight;

	private string _die;

	private string _hit;

	private string[] _skills;

	private string _revive;

	private string _victory;

	public int sn
	{
		get
		{
			return _sn;
		}
	}

	public int weaponSn
	{
		get
		{
			return _weaponSn;
		}
	}

	public string stand
	{
		get
		{
			return _stand;
		}
	}

	public string runForward
	{
		get
		{
			return _runForward;
		}
	}

	public string attackStand
	{
		get
		{
			return _attackStand;
		}
	}

	public string attackRun
	{
		get
		{
			return _attackRun;
		}
	}

	public string runBack
	{
		get
		{
			return _runBack;
		}
	}

	public string runLeft
	{
		get
		{
			return _runLeft;
		}
	}

	public string runRight
	{
		get
		{
			return _runRight;
		}
	}

	public string die
	{
		get
		{
			return _die;
		}
	}

	public string hit
	{
		get
		{
			return _hit;
		}
	}

	public string[] skills
	{
		get
		{
			return _skills;
		}
	}

	public string revive
	{
		get
		{
			return _revive;
		}
	}

	public string victory
	{
		get
		{
			return _victory;
		}
	}

	/// <summary>
	/// The reads follow the stored layout exactly: two Int32 values, nine strings, the skills list,
	/// then two more strings.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();

		_weaponSn = reader.ReadInt32();

		_stand = reader.ReadString();

		_runForward = reader.ReadString();

		_attackStand = reader.ReadString();

		_attackRun = reader.ReadString();

		_runBack = reader.ReadString();

		_runLeft = reader.ReadString();

		_runRight = reader.ReadString();

		_die = reader.ReadString();

		_hit = reader.ReadString();

		// A 16-bit count precedes the skill strings. Zero yields an empty array.
		int skillsLen = reader.ReadInt16();
		_skills = new string[skillsLen];
		for (int i = 0; i < skillsLen; ++i)
		{
			_skills[i] = reader.ReadString();
		}

		_revive = reader.ReadString();

		_victory = reader.ReadString();
	}

	#region static code
	//
	// list 和 dict 都不是数据结构,请自建数据结构存储.
	//
	public static List<ConfHorseAnimation> array = new List<ConfHorseAnimation>();
	/// <summary>
	/// Keys are int arrays, and Get builds a fresh array on every call. A lookup can therefore only
	/// succeed if KeyComparer compares arrays by their elements, because default reference equality
	/// would never match.
	/// </summary>
	private static Dictionary<int[], ConfHorseAnimation> dict = new Dictionary<int[], ConfHorseAnimation>(new SoltaDor.KeyComparer());

	public static void LoadAsset()
	{
		UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "HorseAnimation");
		OnLoadObject(null, obj, null);
	}

	private static ObjectCallback OnLoadObjectCallback;

	public static void LoadAssetAsync()
	{
		if (OnLoadObjectCallback == null)
		{
			OnLoadObjectCallback = new ObjectCallback(OnLoadObject);
		}
		AssetLoader.LoadAssetAsync("config.bundle", "HorseAnimation", OnLoadObjectCallback, null);
	}

	/// <summary>
	/// A null or non-TextAsset object is logged and the method returns before clearing, so the
	/// previous tables survive.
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
			ConfHorseAnimation conf = new ConfHorseAnimation();
			conf.Read(reader);

			array.Add(conf);
			// Key element order is sn then weaponSn, and Get must build its key in the same order.
			// A repeated pair makes Add throw and stops the load partway.
			int[] dictKey = new int[]{conf.sn, conf.weaponSn};
			dict.Add(dictKey, conf);
		}
	}

	public static ConfHorseAnimation Get(int sn, int weaponSn)
	{
		ConfHorseAnimation conf;
		// Returns null for any pair that was not loaded, for example a known sn combined with an
		// unlisted weaponSn.
		int[] key = new int[]{sn, weaponSn};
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
	public static ConfHorseAnimation Get(string propertyName, object propertyValue)
	{
		System.Type t = typeof(ConfHorseAnimation);
		PropertyInfo info = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		// Conversion only happens when the runtime type differs, so Get("sn", 4L) compares against
		// int 4. A null propertyValue fails here once the property is found.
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
