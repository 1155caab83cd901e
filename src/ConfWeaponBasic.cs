/*
 * Loads the weapon table from the "WeaponBasic" binary asset in config.bundle into one
 * ConfWeaponBasic per row, and answers lookups over those rows. LoadAsset or LoadAssetAsync
 * fetches the asset. OnLoadObject then walks the bytes and calls Read once per row. Each row is
 * stored twice: in the static array list, in file order, and in dict, keyed by sn. Read consumes
 * values strictly in stream order, so the data layout and the statement order in Read must always
 * change together. Both tables stay empty until a load has run.
 */
using UnityEngine;
using System.Collections.Generic;
using UniCore;
using System.IO;
using System;
using System.Reflection;
using SoltaDor;

/// <summary>
/// Each instance is one row. Its fields are set only by Read, and the properties expose them
/// read-only. Array-typed properties return the stored arrays themselves.
/// </summary>
public class ConfWeaponBasic
{
	private int			_sn;
	private int			_quality;
	private string			_name;
	private string			_icon;
	private string			_desc;
	private int			_unlockExp;
	private int			_addExp;
	private int[]			_critNum;
	private int			_costCoin;
	private int			_openType;
	private int[]			_openValue;
	private string			_openDesc;
	private int			_type;
	private int			_attributeType;
	private int			_assetSn;
	private int			_assetBattleSn;
	private int[]			_WeaponSkillTriggerPct;
	private string[]			_WeaponSkillChainTime;
	private int			_WeaponSkillResetTime;
	private int			_energyGet;
	private string[]			_showBindPoint;
	private string[]			_hideBindPoint;
	private int			_showWeaponTime;
	private int			_hideWeaponTime;
	private int			_changeWeaponTime;
	private int[]			_ancientSkill;
	private int			_critPct;
	private int			_useNumLimit;
	private int			_showHitNum;
	private int			_showElementType;
	private int			_tier;
	private int			_levelLimit;
	private int			_advanceLvLimit;
	private int			_nextWeaponSn;
	private int			_costWeaponLevel;
	private int			_costWeaponAdvanceLv;
	private int			_costItemSn;
	private int			_costItemNum;
	private int			_shiftSkill;
	private int			_changeSkill;
	private int			_passiveSkill;
	private int			_WeaponAttackSpeedInfo;
	private int			_powerSkill;
	/// <summary>
	/// One property slot of the row, holding a type name and a value. Read fills these from three
	/// fixed slots and drops any slot that is entirely blank.
	/// </summary>
	public class ConfWeaponBasicsub
	{
		public string _propType;
		public int _propValue;
		public ConfWeaponBasicsub(string propType,int propValue)
		{
			_propType = propType;
			_propValue = propValue;
		}
		public string propType { get { return _propType; } }
		public int propValue { get { return _propValue; } }
	}
	private ConfWeaponBasicsub[] _confWeaponBasicsub;
	/// <summary>
	/// One of up to five skill ids. Only non-zero ids are kept.
	/// </summary>
	public class ConfWeaponBasicsub1
	{
		public int _nomalSkill;
		public ConfWeaponBasicsub1(int nomalSkill)
		{
			_nomalSkill = nomalSkill;
		}
		public int nomalSkill { get { return _nomalSkill; } }
	}
	private ConfWeaponBasicsub1[] _confWeaponBasicsub1;
	/// <summary>
	/// One of up to three skill ids. Only non-zero ids are kept.
	/// </summary>
	public class ConfWeaponBasicsub2
	{
		public int _weaponSkill;
		public ConfWeaponBasicsub2(int weaponSkill)
		{
			_weaponSkill = weaponSkill;
		}
		public int weaponSkill { get { return _weaponSkill; } }
	}
	private ConfWeaponBasicsub2[] _confWeaponBasicsub2;
	/// <summary>
	/// One of up to two genre entries. A slot is kept when any of its fields is non-zero or
	/// non-empty, or when it has at least one skill.
	/// </summary>
	public class ConfWeaponBasicsub3
	{
		public int _genreSn;
		public string _genreName;
		public string _genreIcon;
		public string _genreDesc;
		public string _talentIcon;
		public string _talentInfoText;
		public int[] _genreSkill;
		public ConfWeaponBasicsub3(int genreSn,string genreName,string genreIcon,string genreDesc,string talentIcon,string talentInfoText,int[] genreSkill)
		{
			_genreSn = genreSn;
			_genreName = genreName;
			_genreIcon = genreIcon;
			_genreDesc = genreDesc;
			_talentIcon = talentIcon;
			_talentInfoText = talentInfoText;
			_genreSkill = genreSkill;
		}
		public int genreSn { get { return _genreSn; } }
		public string genreName { get { return _genreName; } }
		public string genreIcon { get { return _genreIcon; } }
		public string genreDesc { get { return _genreDesc; } }
		public string talentIcon { get { return _talentIcon; } }
		public string talentInfoText { get { return _talentInfoText; } }
		public int[] genreSkill { get { return _genreSkill; } }
	}
	private ConfWeaponBasicsub3[] _confWeaponBasicsub3;
	public int sn { get { return _sn; } }
	public int quality { get { return _quality; } }
	public string name { get { return _name; } }
	public string icon { get { return _icon; } }
	public string desc { get { return _desc; } }
	public int unlockExp { get { return _unlockExp; } }
	public int addExp { get { return _addExp; } }
	public int[] critNum { get { return _critNum; } }
	public int costCoin { get { return _costCoin; } }
	public int openType { get { return _openType; } }
	public int[] openValue { get { return _openValue; } }
	public string openDesc { get { return _openDesc; } }
	public int type { get { return _type; } }
	public int attributeType { get { return _attributeType; } }
	public int assetSn { get { return _assetSn; } }
	public int assetBattleSn { get { return _assetBattleSn; } }
	public int[] WeaponSkillTriggerPct { get { return _WeaponSkillTriggerPct; } }
	public string[] WeaponSkillChainTime { get { return _WeaponSkillChainTime; } }
	public int WeaponSkillResetTime { get { return _WeaponSkillResetTime; } }
	public int energyGet { get { return _energyGet; } }
	public string[] showBindPoint { get { return _showBindPoint; } }
	public string[] hideBindPoint { get { return _hideBindPoint; } }
	public int showWeaponTime { get { return _showWeaponTime; } }
	public int hideWeaponTime { get { return _hideWeaponTime; } }
	public int changeWeaponTime { get { return _changeWeaponTime; } }
	public int[] ancientSkill { get { return _ancientSkill; } }
	public int critPct { get { return _critPct; } }
	public int useNumLimit { get { return _useNumLimit; } }
	public int showHitNum { get { return _showHitNum; } }
	public int showElementType { get { return _showElementType; } }
	public int tier { get { return _tier; } }
	public int levelLimit { get { return _levelLimit; } }
	public int advanceLvLimit { get { return _advanceLvLimit; } }
	public int nextWeaponSn { get { return _nextWeaponSn; } }
	public int costWeaponLevel { get { return _costWeaponLevel; } }
	public int costWeaponAdvanceLv { get { return _costWeaponAdvanceLv; } }
	public int costItemSn { get { return _costItemSn; } }
	public int costItemNum { get { return _costItemNum; } }
	public int shiftSkill { get { return _shiftSkill; } }
	public int changeSkill { get { return _changeSkill; } }
	public int passiveSkill { get { return _passiveSkill; } }
	public int WeaponAttackSpeedInfo { get { return _WeaponAttackSpeedInfo; } }
	public int powerSkill { get { return _powerSkill; } }
	public ConfWeaponBasicsub[] confWeaponBasicsub { get { return _confWeaponBasicsub; } }
	public ConfWeaponBasicsub1[] confWeaponBasicsub1 { get { return _confWeaponBasicsub1; } }
	public ConfWeaponBasicsub2[] confWeaponBasicsub2 { get { return _confWeaponBasicsub2; } }
	public ConfWeaponBasicsub3[] confWeaponBasicsub3 { get { return _confWeaponBasicsub3; } }
	/// <summary>
	/// Reads one row starting at the reader's current position and leaves the reader at the start
	/// of the next row. Scalars are Int32. Strings use BinaryReader's length-prefixed format. Each
	/// list is an Int16 count followed by that many elements. Reading one value too many or too few
	/// shifts every later field and every later row.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_sn=reader.ReadInt32();
		_quality=reader.ReadInt32();
		

		{_name = string.Empty;
		// Localized text is an Int16 count of (locale, text) pairs. Only the text whose locale
		// matches Localization.GetLocale() is kept, but every pair is still read so the stream
		// stays aligned. With no match the name stays empty. If two pairs match, the later one
		// wins.
		int localeCount, localeIndex;
for(localeCount = reader.ReadInt16(), localeIndex = 0; localeIndex < localeCount; ++localeIndex)
{
string locale, text;locale = reader.ReadString();
text = reader.ReadString();
if (EnumUtils.IsEqual(locale, Localization.GetLocale())) _name = text;
}
}

		_icon=reader.ReadString();
		

		{_desc = string.Empty;
		// Same locale-pair layout as the name; desc stays empty when no pair matches.
		int localeCount, localeIndex;
for(localeCount = reader.ReadInt16(), localeIndex = 0; localeIndex < localeCount; ++localeIndex)
{
string locale, text;locale = reader.ReadString();
text = reader.ReadString();
if (EnumUtils.IsEqual(locale, Localization.GetLocale())) _desc = text;
}
}

		_unlockExp=reader.ReadInt32();
		_addExp=reader.ReadInt32();
		
		// A count of zero gives an empty array, never null. The other list fields below follow the
		// same count-then-items pattern.
		int critNumCount = reader.ReadInt16();
		_critNum = new int[critNumCount];
		int critNumIndex;
for (critNumIndex = 0; critNumIndex < critNumCount; ++critNumIndex)
		{
			_critNum[critNumIndex]=reader.ReadInt32();
		}
		
		_costCoin=reader.ReadInt32();
		_openType=reader.ReadInt32();
		
		int openValueCount = reader.ReadInt16();
		_openValue = new int[openValueCount];
		int openValueIndex;
for (openValueIndex = 0; openValueIndex < openValueCount; ++openValueIndex)
		{
			_openValue[openValueIndex]=reader.ReadInt32();
		}
		
		_openDesc=reader.ReadString();
		_type=reader.ReadInt32();
		_attributeType=reader.ReadInt32();
		_assetSn=reader.ReadInt32();
		_assetBattleSn=reader.ReadInt32();
		
		int triggerPctCount = reader.ReadInt16();
		_WeaponSkillTriggerPct = new int[triggerPctCount];
		int triggerPctIndex;
for (triggerPctIndex = 0; triggerPctIndex < triggerPctCount; ++triggerPctIndex)
		{
			_WeaponSkillTriggerPct[triggerPctIndex]=reader.ReadInt32();
		}
		
		// Chain times are stored as raw strings; nothing here parses them.
		int chainTimeCount = reader.ReadInt16();
		_WeaponSkillChainTime = new string[chainTimeCount];
		int chainTimeIndex;
for (chainTimeIndex = 0; chainTimeIndex < chainTimeCount; ++chainTimeIndex)
		{
			_WeaponSkillChainTime[chainTimeIndex]=reader.ReadString();
		}
		
		_WeaponSkillResetTime=reader.ReadInt32();
		_energyGet=reader.ReadInt32();
		
		int showBindPointCount = reader.ReadInt16();
		_showBindPoint = new string[showBindPointCount];
		int showBindPointIndex;
for (showBindPointIndex = 0; showBindPointIndex < showBindPointCount; ++showBindPointIndex)
		{
			_showBindPoint[showBindPointIndex]=reader.ReadString();
		}
		
		int hideBindPointCount = reader.ReadInt16();
		_hideBindPoint = new string[hideBindPointCount];
		int hideBindPointIndex;
for (hideBindPointIndex = 0; hideBindPointIndex < hideBindPointCount; ++hideBindPointIndex)
		{
			_hideBindPoint[hideBindPointIndex]=reader.ReadString();
		}
		
		_showWeaponTime=reader.ReadInt32();
		_hideWeaponTime=reader.ReadInt32();
		_changeWeaponTime=reader.ReadInt32();
		
		int ancientSkillCount = reader.ReadInt16();
		_ancientSkill = new int[ancientSkillCount];
		int ancientSkillIndex;
for (ancientSkillIndex = 0; ancientSkillIndex < ancientSkillCount; ++ancientSkillIndex)
		{
			_ancientSkill[ancientSkillIndex]=reader.ReadInt32();
		}
		
		// This run of Int32 fields up to _powerSkill has no separators, so the order of these
		// statements is the only thing that ties each value to its field.
		_critPct=reader.ReadInt32();
		_useNumLimit=reader.ReadInt32();
		_showHitNum=reader.ReadInt32();
		_showElementType=reader.ReadInt32();
		_tier=reader.ReadInt32();
		_levelLimit=reader.ReadInt32();
		_advanceLvLimit=reader.ReadInt32();
		_nextWeaponSn=reader.ReadInt32();
		_costWeaponLevel=reader.ReadInt32();
		_costWeaponAdvanceLv=reader.ReadInt32();
		_costItemSn=reader.ReadInt32();
		_costItemNum=reader.ReadInt32();
		_shiftSkill=reader.ReadInt32();
		_changeSkill=reader.ReadInt32();
		_passiveSkill=reader.ReadInt32();
		_WeaponAttackSpeedInfo=reader.ReadInt32();
		_powerSkill=reader.ReadInt32();
		
		// The stream always holds exactly three property slots, whether they are filled or not.
		// Each slot is read in full before the code decides whether to keep it. Example: slots
		// ("", 0), ("atk", 5), ("", 0) produce a one-element array holding ("atk", 5).
		List<ConfWeaponBasicsub> listConfWeaponBasicsub = new List<ConfWeaponBasicsub>();
		int subIndex;
for (subIndex = 0; subIndex < 3; subIndex++)
		{
			bool notIgnore = false;
			string _propType = reader.ReadString();
			// notIgnore turns true on the first non-empty or non-zero field. After that, later
			// checks are skipped, but later fields are still read.
			if(!notIgnore && (!string.IsNullOrEmpty(_propType))) notIgnore = true;
			int _propValue = reader.ReadInt32();
			if(!notIgnore && (_propValue!=0)) notIgnore = true;
			if (notIgnore)
			{
				var item = new ConfWeaponBasicsub(_propType,_propValue);
				listConfWeaponBasicsub.Add(item);
			}
		}
		_confWeaponBasicsub = listConfWeaponBasicsub.ToArray();
		
		List<ConfWeaponBasicsub1> listConfWeaponBasicsub1 = new List<ConfWeaponBasicsub1>();
		int sub1Index;
// Five skill slots, where a zero id marks an empty slot. For example, ids 12, 0, 7, 0, 0 yield two
// entries, 12 then 7.
for (sub1Index = 0; sub1Index < 5; sub1Index++)
		{
			bool notIgnore = false;
			int _nomalSkill = reader.ReadInt32();
			if(!notIgnore && (_nomalSkill!=0)) notIgnore = true;
			if (notIgnore)
			{
				var item = new ConfWeaponBasicsub1(_nomalSkill);
				listConfWeaponBasicsub1.Add(item);
			}
		}
		_confWeaponBasicsub1 = listConfWeaponBasicsub1.ToArray();
		
		List<ConfWeaponBasicsub2> listConfWeaponBasicsub2 = new List<ConfWeaponBasicsub2>();
		int sub2Index;
for (sub2Index = 0; sub2Index < 3; sub2Index++)
		{
			bool notIgnore = false;
			int _weaponSkill = reader.ReadInt32();
			if(!notIgnore && (_weaponSkill!=0)) notIgnore = true;
			if (notIgnore)
			{
				var item = new ConfWeaponBasicsub2(_weaponSkill);
				listConfWeaponBasicsub2.Add(item);
			}
		}
		_confWeaponBasicsub2 = listConfWeaponBasicsub2.ToArray();
		
		List<ConfWeaponBasicsub3> listConfWeaponBasicsub3 = new List<ConfWeaponBasicsub3>();
		int sub3Index;
// Two genre slots. Every field and the whole skill list are read for each slot, even after the
// slot is already known to be kept.
for (sub3Index = 0; sub3Index < 2; sub3Index++)
		{
			bool notIgnore = false;
			int _genreSn = reader.ReadInt32();
			if(!notIgnore && (_genreSn!=0)) notIgnore = true;
			string _genreName = reader.ReadString();
			if(!notIgnore && (!string.IsNullOrEmpty(_genreName))) notIgnore = true;
			string _genreIcon = reader.ReadString();
			if(!notIgnore && (!string.IsNullOrEmpty(_genreIcon))) notIgnore = true;
			string _genreDesc = reader.ReadString();
			if(!notIgnore && (!string.IsNullOrEmpty(_genreDesc))) notIgnore = true;
			string _talentIcon = reader.ReadString();
			if(!notIgnore && (!string.IsNullOrEmpty(_talentIcon))) notIgnore = true;
			string _talentInfoText = reader.ReadString();
			if(!notIgnore && (!string.IsNullOrEmpty(_talentInfoText))) notIgnore = true;
			
			int[] _genreSkill;
			int genreSkillIndex, genreSkillCount;
			genreSkillCount = reader.ReadInt16();
			// A non-empty skill list is enough on its own to keep the slot, even when every other
			// field is blank. An empty list still allocates a zero-length array.
			if(genreSkillCount > 0) notIgnore = true;
			_genreSkill = new int[genreSkillCount];
			for (genreSkillIndex = 0; genreSkillIndex < genreSkillCount; ++genreSkillIndex)
			{
				_genreSkill[genreSkillIndex] = reader.ReadInt32();
			}
			
			if (notIgnore)
			{
				var item = new ConfWeaponBasicsub3(_genreSn,_genreName,_genreIcon,_genreDesc,_talentIcon,_talentInfoText,_genreSkill);
				listConfWeaponBasicsub3.Add(item);
			}
		}
		_confWeaponBasicsub3 = listConfWeaponBasicsub3.ToArray();
		
	}
	
	/// <summary>
	/// Rows in file order. A load clears and refills this same list instead of replacing it, so
	/// callers holding a reference see the new rows.
	/// </summary>
	public static List<ConfWeaponBasic> array = new List<ConfWeaponBasic>();
	/// <summary>
	/// Maps sn to row for Get(int). It is filled in the same loop as array.
	/// </summary>
	static Dictionary<int, ConfWeaponBasic> dict = new Dictionary<int, ConfWeaponBasic>();

	/// <summary>
	/// Loads and parses synchronously. If AssetLoader returns nothing usable, OnLoadObject logs an
	/// error and both tables keep their previous content.
	/// </summary>
	public static void LoadAsset()
	{
		UnityEngine.Object obj;
		{
			obj = AssetLoader.LoadAsset("config.bundle", "WeaponBasic", false);
		}
		OnLoadObject(null, obj, null);
	}

	/// <summary>
	/// Starts an asynchronous load. Parsing happens later in OnLoadObject, so the tables are
	/// unchanged until that callback runs.
	/// </summary>
	public static void LoadAssetAsync()
	{
		string filePath = "config.bundle";
		string assetName = "WeaponBasic";
		// The delegate is created once and cached, so every request passes the same instance.
		if (onLoadObject == null)
		{
			onLoadObject = OnLoadObject;
		}
		{
			AssetLoader.LoadAssetAsync(filePath, assetName, onLoadObject, null, false);
		}
	}

	private static ObjectCallback onLoadObject = null;
	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
		var textAsset = obj as TextAsset;
		// This check comes before the Clear calls, so a missing or wrongly typed asset leaves the
		// previously loaded rows in place.
		if (textAsset == null)
		{
			Log.Asset.Error("text asset is null");
			return;
		}
		var stream = new MemoryStream(textAsset.bytes);
		var reader = new BinaryReader(stream);
		// Clearing first makes a reload replace the data rather than append to it; without it,
		// re-adding an existing sn to dict would throw.
		array.Clear();
		dict.Clear();

		{
			int count, i;
// The asset starts with an Int32 row count, followed by that many rows back to back.
for (count = reader.ReadInt32(), i = 0; i < count; i++)
			{
				ConfWeaponBasic conf = new ConfWeaponBasic();
				conf.Read(reader);
				array.Add(conf);
				// Dictionary.Add throws on a duplicate sn. That stops the load with this row
				// already in array but not in dict.
				dict.Add(conf.sn, conf);
			}
		}
	}

	/// <summary>
	/// Returns the row with this sn, or null when none is loaded.
	/// </summary>
	public static ConfWeaponBasic Get(int id)
	{
		ConfWeaponBasic result;
		if (dict.TryGetValue(id, out result))
		{
			return result;
		}
		return null;
	}

	/// <summary>
	/// Linear search by the name of a public instance property. Returns the first row, in array
	/// order, whose value equals propertyValue. Returns null when the property does not exist or
	/// nothing matches. propertyValue must be non-null, because its GetType is called.
	/// </summary>
	public static ConfWeaponBasic Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfWeaponBasic);
		PropertyInfo pi = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// For example, a long 5 is converted to int 5. This matters because a boxed int's Equals
		// returns false for a boxed long, even with the same number. A value that cannot be
		// converted makes ChangeType throw.
		if (pi != null && pi.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, pi.PropertyType);
		}
		if (pi != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				if (pi.GetValue(array[i], null).Equals (propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}
}
