/*
 * Loads the SkillBuff table from a binary TextAsset in config.bundle into static collections of
 * read-only rows. LoadAsset or LoadAssetAsync hands the asset to OnLoadObject. OnLoadObject clears
 * both collections, reads a row count and calls Read once per row, appending each row to array and
 * indexing it in dict by skillID and buffID. Get looks rows up either by that pair or by the value
 * of any public property. Before a load has run, both collections are empty and every Get returns
 * null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UniCore;
using SoltaDor;
using UniCore.IO;
using UniCore.Extend;

public class ConfSkillBuff
{
	public static List<ConfSkillBuff> array = new List<ConfSkillBuff>();

	private int _skillID;
	public int skillID { get { return _skillID; } }

	private int _buffID;
	public int buffID { get { return _buffID; } }

	private string _name;
	public string name { get { return _name; } }

	private string _desc;
	public string desc { get { return _desc; } }

	private string _icon;
	public string icon { get { return _icon; } }

	private string[] _actName;
	public string[] actName { get { return _actName; } }

	private int _type;
	public int type { get { return _type; } }

	private int _multiple;
	public int multiple { get { return _multiple; } }

	private int _initMultiNum;
	public int initMultiNum { get { return _initMultiNum; } }

	private int _maxMultiNum;
	public int maxMultiNum { get { return _maxMultiNum; } }

	private int[] _convertBuff;
	public int[] convertBuff { get { return _convertBuff; } }

	private int _priority;
	public int priority { get { return _priority; } }

	private bool _isbeneficial;
	public bool isbeneficial { get { return _isbeneficial; } }

	private int _totalTime;
	public int totalTime { get { return _totalTime; } }

	private int _growthTime;
	public int growthTime { get { return _growthTime; } }

	private bool _isMultiOff;
	public bool isMultiOff { get { return _isMultiOff; } }

	private int _skillNumLimit;
	public int skillNumLimit { get { return _skillNumLimit; } }

	private int _hitNumLimit;
	public int hitNumLimit { get { return _hitNumLimit; } }

	private int _timePeriod;
	public int timePeriod { get { return _timePeriod; } }

	private string[] _propName;
	public string[] propName { get { return _propName; } }

	private string[] _propValue;
	public string[] propValue { get { return _propValue; } }

	private bool _isPropAdd;
	public bool isPropAdd { get { return _isPropAdd; } }

	private int[] _battleFlyTextSn;
	public int[] battleFlyTextSn { get { return _battleFlyTextSn; } }

	/// <summary>
	/// Each lookup builds a fresh int[], so a hit depends on KeyComparer matching arrays by their
	/// elements rather than by reference.
	/// </summary>
	private static Dictionary<int[], ConfSkillBuff> dict = new Dictionary<int[], ConfSkillBuff>(new SoltaDor.KeyComparer());

	/// <summary>
	/// Field order must match the file's byte layout exactly. Nothing marks where a field ends, so
	/// one misread field shifts every later field and every following row.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_skillID = reader.ReadInt32();

		_buffID = reader.ReadInt32();

		_name = string.Empty;
		// Names come as (locale, text) pairs. Every pair is read even after a match, which keeps
		// the stream aligned. If no key matches, the name stays empty; if several match, the last
		// one is kept.
		int name_length = reader.ReadInt16();
		for(int i = 0; i < name_length; i++)
		{
			string key = reader.ReadString();
			string name = reader.ReadString();

			if(EnumUtils.IsEqual(key, Localization.GetLocale()))
			{
				_name = name;
			}
		}

		_desc = reader.ReadString();

		_icon = reader.ReadString();

		int actName_length = reader.ReadInt16();
		// List counts are Int16 values; a negative count makes the array allocation throw.
		_actName = new string[actName_length];
		for(int i = 0; i < actName_length; i++)
		{
			_actName[i] = reader.ReadString();
		}

		_type = reader.ReadInt32();

		_multiple = reader.ReadInt32();

		_initMultiNum = reader.ReadInt32();

		_maxMultiNum = reader.ReadInt32();

		int convertBuff_length = reader.ReadInt16();
		_convertBuff = new int[convertBuff_length];
		for(int i = 0; i < convertBuff_length; i++)
		{
			_convertBuff[i] = reader.ReadInt32();
		}

		_priority = reader.ReadInt32();

		_isbeneficial = reader.ReadBoolean();

		_totalTime = reader.ReadInt32();

		_growthTime = reader.ReadInt32();

		_isMultiOff = reader.ReadBoolean();

		_skillNumLimit = reader.ReadInt32();

		_hitNumLimit = reader.ReadInt32();

		_timePeriod = reader.ReadInt32();

		int propName_length = reader.ReadInt16();
		_propName = new string[propName_length];
		for(int i = 0; i < propName_length; i++)
		{
			_propName[i] = reader.ReadString();
		}

		int propValue_length = reader.ReadInt16();
		_propValue = new string[propValue_length];
		for(int i = 0; i < propValue_length; i++)
		{
			_propValue[i] = reader.ReadString();
		}

		_isPropAdd = reader.ReadBoolean();

		int battleFlyTextSn_length = reader.ReadInt16();
		_battleFlyTextSn = new int[battleFlyTextSn_length];
		for(int i = 0; i < battleFlyTextSn_length; i++)
		{
			_battleFlyTextSn[i] = reader.ReadInt32();
		}

	}

	public static void LoadAsset()
	{
		UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SkillBuff", false);
		OnLoadObject(null, asset, null);
	}

	/// <summary>
	/// Rows appear only once AssetLoader invokes OnLoadObject; until then Get sees the previous
	/// contents.
	/// </summary>
	public static void LoadAssetAsync()
	{
		string bundleName = "config.bundle";
		string assetName = "SkillBuff";
		AssetLoader.LoadAssetAsync(bundleName, assetName, OnLoadObject, null, false);
	}

	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
		TextAsset binFile = obj as TextAsset;
		// A missing or non-text asset returns before the clears below, so earlier data survives.
		if(binFile == null)
		{
			Log.Asset.Error("text asset is null");
			return;
		}

		MemoryStream stream = new MemoryStream(binFile.bytes);
		BinaryReader reader = new BinaryReader(stream);
		array.Clear();
		dict.Clear();
		int array_length = reader.ReadInt32();
		for(int i = 0; i < array_length; i++)
		{
			var inst = new ConfSkillBuff();
			inst.Read(reader);
			array.Add(inst);
			int[] key = new int[]{inst.skillID, inst.buffID};
			// A repeated key makes Add throw after the row is already in array, and the remaining
			// rows are not read.
			dict.Add(key, inst);
		}
	}

	public static ConfSkillBuff Get(int skillID, int buffID)
	{
		ConfSkillBuff temp;
		var key = new int[]{skillID, buffID};
		if(dict.TryGetValue(key, out temp) == true)
		{
			return temp;
		}

		return null;

	}

	/// <summary>
	/// Linear search for the first row, in file order, whose named public property equals
	/// propertyValue. An unknown name gives null. When the name exists, a null propertyValue throws
	/// at GetType.
	/// </summary>
	public static ConfSkillBuff Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfSkillBuff);
		PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		if(property != null && property.PropertyType != propertyValue.GetType())
		{
			// Conversion lets the boxed Equals below match. A long 5 or the string "5" becomes int
			// 5 for skillID, whereas a boxed long 5 never equals a boxed int 5.
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if(property != null)
		{
			for(int i = 0; i < array.Count; i++)
			{
				object vObj = property.GetValue(array[i], null);
				// Array-valued properties such as actName compare by reference, so they match only
				// the very array a row holds.
				if(vObj.Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

}
