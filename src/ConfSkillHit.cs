/*
 * Loads the SkillHit table from a binary TextAsset in config.bundle into a static list of rows and
 * a dictionary keyed by skillID and sn. Rows carry eight variable-length lists, each an Int16
 * count followed by its items, so Read's field order carries most of the risk. Any mismatch with
 * the file misaligns every later row. Loading and lookup follow the same clear, read, index and
 * Get pattern as the sibling tables.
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

public class ConfSkillHit
{
	/// <summary>
	/// Rows in file order, shared by all callers and replaced wholesale on reload.
	/// </summary>
	public static List<ConfSkillHit> array = new List<ConfSkillHit>();

	private int _skillID;
	public int skillID { get { return _skillID; } }

	private int _sn;
	public int sn { get { return _sn; } }

	private int[] _effects;
	public int[] effects { get { return _effects; } }

	private int _triggerTime;
	public int triggerTime { get { return _triggerTime; } }

	private int _pretriggerTime;
	public int pretriggerTime { get { return _pretriggerTime; } }

	private int _scopeType;
	public int scopeType { get { return _scopeType; } }

	private int[] _scopeParam;
	public int[] scopeParam { get { return _scopeParam; } }

	private int[] _offset;
	public int[] offset { get { return _offset; } }

	private int[] _warningTypes;
	public int[] warningTypes { get { return _warningTypes; } }

	private string[] _warningParam;
	public string[] warningParam { get { return _warningParam; } }

	private string[] _warningOffset;
	public string[] warningOffset { get { return _warningOffset; } }

	private int _maxHitNum;
	public int maxHitNum { get { return _maxHitNum; } }

	private int _targetFriend;
	public int targetFriend { get { return _targetFriend; } }

	private string[] _hitAct;
	public string[] hitAct { get { return _hitAct; } }

	private int _hitActIndex;
	public int hitActIndex { get { return _hitActIndex; } }

	private int[] _hitMove;
	public int[] hitMove { get { return _hitMove; } }

	private int _killMove;
	public int killMove { get { return _killMove; } }

	private bool _isCanMove;
	public bool isCanMove { get { return _isCanMove; } }

	private int _spasticityLevel;
	public int spasticityLevel { get { return _spasticityLevel; } }

	private int _spasticityTime;
	public int spasticityTime { get { return _spasticityTime; } }

	private int _hitMoveType;
	public int hitMoveType { get { return _hitMoveType; } }

	/// <summary>
	/// Each lookup allocates a new key array, so a hit depends on KeyComparer comparing contents.
	/// </summary>
	private static Dictionary<int[], ConfSkillHit> dict = new Dictionary<int[], ConfSkillHit>(new SoltaDor.KeyComparer());

	/// <summary>
	/// Reads one row. Int lists and string lists alternate, so reading an int list as strings, or
	/// the reverse, would corrupt the rest of the stream.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_skillID = reader.ReadInt32();

		_sn = reader.ReadInt32();

		int effects_length = reader.ReadInt16();
		_effects = new int[effects_length];
		for(int i = 0; i < effects_length; i++)
		{
			_effects[i] = reader.ReadInt32();
		}

		_triggerTime = reader.ReadInt32();

		_pretriggerTime = reader.ReadInt32();

		_scopeType = reader.ReadInt32();

		int scopeParam_length = reader.ReadInt16();
		_scopeParam = new int[scopeParam_length];
		for(int i = 0; i < scopeParam_length; i++)
		{
			_scopeParam[i] = reader.ReadInt32();
		}

		int offset_length = reader.ReadInt16();
		_offset = new int[offset_length];
		for(int i = 0; i < offset_length; i++)
		{
			_offset[i] = reader.ReadInt32();
		}

		int warningTypes_length = reader.ReadInt16();
		_warningTypes = new int[warningTypes_length];
		for(int i = 0; i < warningTypes_length; i++)
		{
			_warningTypes[i] = reader.ReadInt32();
		}

		// warningParam and warningOffset are kept as raw strings; nothing here parses them.
		int warningParam_length = reader.ReadInt16();
		_warningParam = new string[warningParam_length];
		for(int i = 0; i < warningParam_length; i++)
		{
			_warningParam[i] = reader.ReadString();
		}

		int warningOffset_length = reader.ReadInt16();
		_warningOffset = new string[warningOffset_length];
		for(int i = 0; i < warningOffset_length; i++)
		{
			_warningOffset[i] = reader.ReadString();
		}

		_maxHitNum = reader.ReadInt32();

		_targetFriend = reader.ReadInt32();

		int hitAct_length = reader.ReadInt16();
		_hitAct = new string[hitAct_length];
		for(int i = 0; i < hitAct_length; i++)
		{
			_hitAct[i] = reader.ReadString();
		}

		// A plain Int32 read between hitAct and hitMove; nothing here checks it against the length
		// of hitAct.
		_hitActIndex = reader.ReadInt32();

		int hitMove_length = reader.ReadInt16();
		_hitMove = new int[hitMove_length];
		for(int i = 0; i < hitMove_length; i++)
		{
			_hitMove[i] = reader.ReadInt32();
		}

		_killMove = reader.ReadInt32();

		// One byte; any nonzero value reads as true.
		_isCanMove = reader.ReadBoolean();

		_spasticityLevel = reader.ReadInt32();

		_spasticityTime = reader.ReadInt32();

		_hitMoveType = reader.ReadInt32();

	}

	/// <summary>
	/// Synchronous: the table is ready when this returns.
	/// </summary>
	public static void LoadAsset()
	{
		UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SkillHit", false);
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		string bundleName = "config.bundle";
		string assetName = "SkillHit";
		AssetLoader.LoadAssetAsync(bundleName, assetName, OnLoadObject, null, false);
	}

	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
		TextAsset binFile = obj as TextAsset;
		// A wrong-type asset is only logged; the existing rows stay in place.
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
			var inst = new ConfSkillHit();
			inst.Read(reader);
			array.Add(inst);
			int[] key = new int[]{inst.skillID, inst.sn};
			// A repeated (skillID, sn) pair throws after the row was added to array, and later
			// rows stay unread.
			dict.Add(key, inst);
		}
	}

	/// <summary>
	/// Returns null when the pair is absent.
	/// </summary>
	public static ConfSkillHit Get(int skillID, int sn)
	{
		ConfSkillHit temp;
		var key = new int[]{skillID, sn};
		if(dict.TryGetValue(key, out temp) == true)
		{
			return temp;
		}

		return null;

	}

	public static ConfSkillHit Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfSkillHit);
		PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		// Converts the argument to the property's type first; for example, the string "2" becomes
		// int 2 for scopeType. An unknown property name returns null without scanning.
		if(property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if(property != null)
		{
			for(int i = 0; i < array.Count; i++)
			{
				object vObj = property.GetValue(array[i], null);
				// Array properties such as effects or hitAct compare by reference, so only the
				// row's own array instance matches.
				if(vObj.Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

}
