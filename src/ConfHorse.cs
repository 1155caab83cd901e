/*
 * Loads the Horse entry of config.bundle into ConfHorse records kept in the static array and dict
 * tables. OnLoadObject reads a leading Int32 count and calls Read once per record on one shared
 * BinaryReader. Read picks the current locale's text out of each translated field, reads scalar
 * and list fields in a fixed order, and ends with three optional ConfHorsesub property slots.
 * Lookups go through Get(int) by sn, or through a reflective first-match scan in Get(string,
 * object).
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UniCore;


// NOTE: this is auto generated file, do not modify

public class ConfHorse
{
	private int _sn;

	private string _name;

	private string _desc;

	private string _desc1;

	private string _icon;

	private string _moveAct;

	private string _battleStartAct;

	private int _order;

	private int _next;

	private int _type;

	private int _age;

	private int _elementType;

	private string[] _position;

	private int _activeModelSn;

	private int _modelSn;

	private int _uiModelSn;

	private int _unlockHorseSn;

	private int _unlockScoreLv;

	private int _unlockExp;

	private int _addExp;

	private int[] _critNum;

	private int _costCoin;

	private int _horseSkill;

	private int _passiveSkill;

	private int _unlockCloakSn;

	private int _unlockCloakSection;

	private int _equipQualityLimit;

	private int _equipLevelLimit;

	private int _pointLimit;

	/// <summary>
	/// Only the slots judged filled are kept, so this array holds 0 to 3 entries.
	/// </summary>
	private ConfHorsesub[] _confHorsesub;

	public int sn
	{
		get
		{
			return _sn;
		}
	}

	public string name
	{
		get
		{
			return _name;
		}
	}

	public string desc
	{
		get
		{
			return _desc;
		}
	}

	public string desc1
	{
		get
		{
			return _desc1;
		}
	}

	public string icon
	{
		get
		{
			return _icon;
		}
	}

	public string moveAct
	{
		get
		{
			return _moveAct;
		}
	}

	public string battleStartAct
	{
		get
		{
			return _battleStartAct;
		}
	}

	public int order
	{
		get
		{
			return _order;
		}
	}

	public int next
	{
		get
		{
			return _next;
		}
	}

	public int type
	{
		get
		{
			return _type;
		}
	}

	public int age
	{
		get
		{
			return _age;
		}
	}

	public int elementType
	{
		get
		{
			return _elementType;
		}
	}

	public string[] position
	{
		get
		{
			return _position;
		}
	}

	public int activeModelSn
	{
		get
		{
			return _activeModelSn;
		}
	}

	public int modelSn
	{
		get
		{
			return _modelSn;
		}
	}

	public int uiModelSn
	{
		get
		{
			return _uiModelSn;
		}
	}

	public int unlockHorseSn
	{
		get
		{
			return _unlockHorseSn;
		}
	}

	public int unlockScoreLv
	{
		get
		{
			return _unlockScoreLv;
		}
	}

	public int unlockExp
	{
		get
		{
			return _unlockExp;
		}
	}

	public int addExp
	{
		get
		{
			return _addExp;
		}
	}

	public int[] critNum
	{
		get
		{
			return _critNum;
		}
	}

	public int costCoin
	{
		get
		{
			return _costCoin;
		}
	}

	public int horseSkill
	{
		get
		{
			return _horseSkill;
		}
	}

	public int passiveSkill
	{
		get
		{
			return _passiveSkill;
		}
	}

	public int unlockCloakSn
	{
		get
		{
			return _unlockCloakSn;
		}
	}

	public int unlockCloakSection
	{
		get
		{
			return _unlockCloakSection;
		}
	}

	public int equipQualityLimit
	{
		get
		{
			return _equipQualityLimit;
		}
	}

	public int equipLevelLimit
	{
		get
		{
			return _equipLevelLimit;
		}
	}

	public int pointLimit
	{
		get
		{
			return _pointLimit;
		}
	}

	public ConfHorsesub[] confHorsesub
	{
		get
		{
			return _confHorsesub;
		}
	}

	/// <summary>
	/// Reads one record field by field. The read order is the data layout, so it must match the
	/// stored bytes exactly, or every later field and record shifts.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();

		// Translated text is stored as a 16-bit pair count followed by (locale key, text) string
		// pairs. Every pair is read even after a match, which keeps the stream aligned. The last
		// pair whose key equals the current locale wins, and with no match the field stays
		// string.Empty. Example: pairs (k1,"A"),(k2,"B") with the locale equal to k2 give "B".
		int nameCount = reader.ReadInt16();
		_name = string.Empty;
		for (int i = 0; i < nameCount; ++i)
		{
			string keyLang = reader.ReadString();
			string strLang = reader.ReadString();
			if (EnumUtils.IsEqual<Locale>(keyLang, Localization.GetLocale()))
			{
				_name = strLang;
			}
		}

		// Same layout and rule as name. desc and desc1 are resolved independently, so one can be
		// empty while another is set.
		int descCount = reader.ReadInt16();
		_desc = string.Empty;
		for (int i = 0; i < descCount; ++i)
		{
			string keyLang = reader.ReadString();
			string strLang = reader.ReadString();
			if (EnumUtils.IsEqual<Locale>(keyLang, Localization.GetLocale()))
			{
				_desc = strLang;
			}
		}

		int desc1Count = reader.ReadInt16();
		_desc1 = string.Empty;
		for (int i = 0; i < desc1Count; ++i)
		{
			string keyLang = reader.ReadString();
			string strLang = reader.ReadString();
			if (EnumUtils.IsEqual<Locale>(keyLang, Localization.GetLocale()))
			{
				_desc1 = strLang;
			}
		}

		// These strings are single values with no locale pairs, each read as one length-prefixed
		// string.
		_icon = reader.ReadString();

		_moveAct = reader.ReadString();

		_battleStartAct = reader.ReadString();

		_order = reader.ReadInt32();

		_next = reader.ReadInt32();

		_type = reader.ReadInt32();

		_age = reader.ReadInt32();

		_elementType = reader.ReadInt32();

		// Lists use a 16-bit element count. A count of zero gives an empty array, not null.
		int positionLen = reader.ReadInt16();
		_position = new string[positionLen];
		for (int i = 0; i < positionLen; ++i)
		{
			_position[i] = reader.ReadString();
		}

		_activeModelSn = reader.ReadInt32();

		_modelSn = reader.ReadInt32();

		_uiModelSn = reader.ReadInt32();

		_unlockHorseSn = reader.ReadInt32();

		_unlockScoreLv = reader.ReadInt32();

		_unlockExp = reader.ReadInt32();

		_addExp = reader.ReadInt32();

		int critNumLen = reader.ReadInt16();
		_critNum = new int[critNumLen];
		for (int i = 0; i < critNumLen; ++i)
		{
			_critNum[i] = reader.ReadInt32();
		}

		_costCoin = reader.ReadInt32();

		_horseSkill = reader.ReadInt32();

		_passiveSkill = reader.ReadInt32();

		_unlockCloakSn = reader.ReadInt32();

		_unlockCloakSection = reader.ReadInt32();

		_equipQualityLimit = reader.ReadInt32();

		_equipLevelLimit = reader.ReadInt32();

		_pointLimit = reader.ReadInt32();

		List<ConfHorsesub> subList0 = new List<ConfHorsesub>();

		// All three slots are always read so the stream stays aligned. A slot is kept when its
		// type string is non-empty or its value is nonzero. Example: ("",0) is dropped, while
		// ("",5) and ("x",0) are kept.
		for (int i = 0; i < 3; ++i)
		{
			bool isValid = false;

			string subPropType;
			subPropType = reader.ReadString();
			if (!isValid && !string.IsNullOrEmpty(subPropType))
			{
				isValid = true;
			}

			int subPropValue;
			subPropValue = reader.ReadInt32();
			if (!isValid && subPropValue != 0)
			{
				isValid = true;
			}
			if (isValid)
			{
				ConfHorsesub sub = new ConfHorsesub(subPropType, subPropValue);
				subList0.Add(sub);
			}
		}
		_confHorsesub = subList0.ToArray();
	}

	public class ConfHorsesub
	{

		public string _propType;
		public int _propValue;
		public ConfHorsesub(string propType, int propValue)
		{
			_propType = propType;
			_propValue = propValue;
		}

		public string propType
		{
			get
			{
				return _propType;
			}
		}

		public int propValue
		{
			get
			{
				return _propValue;
			}
		}

	}

	#region static code
	//
	// list 和 dict 都不是数据结构,请自建数据结构存储.
	//
	public static List<ConfHorse> array = new List<ConfHorse>();
	/// <summary>
	/// Keyed by sn. A repeated sn makes Add throw and leaves both tables partly filled.
	/// </summary>
	private static Dictionary<int, ConfHorse> dict = new Dictionary<int, ConfHorse>();

	public static void LoadAsset()
	{
		UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "Horse");
		OnLoadObject(null, obj, null);
	}

	private static ObjectCallback OnLoadObjectCallback;

	/// <summary>
	/// The delegate is created once and cached, so repeated async loads pass the same callback
	/// instance.
	/// </summary>
	public static void LoadAssetAsync()
	{
		if (OnLoadObjectCallback == null)
		{
			OnLoadObjectCallback = new ObjectCallback(OnLoadObject);
		}
		AssetLoader.LoadAssetAsync("config.bundle", "Horse", OnLoadObjectCallback, null);
	}

	/// <summary>
	/// Both load paths end here. A null or non-TextAsset object is logged and returns before the
	/// tables are cleared, so data from an earlier load stays in place.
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

		// Clearing first makes a reload replace the earlier records rather than append to them.
		array.Clear();
		dict.Clear();
		int count = reader.ReadInt32();

		for (int i = 0; i < count; ++i)
		{
			ConfHorse conf = new ConfHorse();
			conf.Read(reader);

			array.Add(conf);
			dict.Add(conf.sn, conf);
		}
	}

	public static ConfHorse Get(int id)
	{
		ConfHorse conf;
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
	public static ConfHorse Get(string propertyName, object propertyValue)
	{
		System.Type t = typeof(ConfHorse);
		PropertyInfo info = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		// propertyValue must be non-null once the property exists. Conversion only runs on a type
		// mismatch, so Get("order", 3L) compares against int 3. Array-typed properties such as
		// critNum compare by reference, so only the very same array instance matches.
		if (info != null && info.PropertyType != propertyValue.GetType())
		{
			propertyValue = System.Convert.ChangeType(propertyValue, info.PropertyType);
		}

		// An unknown property name skips the scan and returns null. Otherwise records are tested
		// in load order and the earliest match wins.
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
