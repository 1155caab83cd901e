/*
 * Loads the SkillEffect table from config.bundle into a static list and a dictionary keyed by
 * three values: skillID, skillHitID and sn. A row is therefore unique only within its skill and
 * hit. OnLoadObject rebuilds both collections from the binary asset, and the two Get overloads
 * read them.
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

public class ConfSkillEffect
{
	public static List<ConfSkillEffect> array = new List<ConfSkillEffect>();

	private int _skillID;
	public int skillID { get { return _skillID; } }

	private int _skillHitID;
	public int skillHitID { get { return _skillHitID; } }

	private int _sn;
	public int sn { get { return _sn; } }

	private int _triggerPct;
	public int triggerPct { get { return _triggerPct; } }

	private int _triggerPctPerTarget;
	public int triggerPctPerTarget { get { return _triggerPctPerTarget; } }

	private int _logicSn;
	public int logicSn { get { return _logicSn; } }

	private string[] _logicParam;
	public string[] logicParam { get { return _logicParam; } }

	/// <summary>
	/// Keys are three-element arrays; a lookup relies on KeyComparer comparing them element by
	/// element.
	/// </summary>
	private static Dictionary<int[], ConfSkillEffect> dict = new Dictionary<int[], ConfSkillEffect>(new SoltaDor.KeyComparer());

	/// <summary>
	/// Six Int32 fields, then logicParam as an Int16 count of length-prefixed strings; the order
	/// must match the file exactly.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_skillID = reader.ReadInt32();

		_skillHitID = reader.ReadInt32();

		_sn = reader.ReadInt32();

		_triggerPct = reader.ReadInt32();

		_triggerPctPerTarget = reader.ReadInt32();

		_logicSn = reader.ReadInt32();

		int logicParam_length = reader.ReadInt16();
		_logicParam = new string[logicParam_length];
		for(int i = 0; i < logicParam_length; i++)
		{
			_logicParam[i] = reader.ReadString();
		}

	}

	public static void LoadAsset()
	{
		UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SkillEffect", false);
		OnLoadObject(null, asset, null);
	}

	/// <summary>
	/// The tables are replaced only when AssetLoader later calls OnLoadObject.
	/// </summary>
	public static void LoadAssetAsync()
	{
		string bundleName = "config.bundle";
		string assetName = "SkillEffect";
		AssetLoader.LoadAssetAsync(bundleName, assetName, OnLoadObject, null, false);
	}

	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
	{
		TextAsset binFile = obj as TextAsset;
		if(binFile == null)
		{
			Log.Asset.Error("text asset is null");
			return;
		}

		MemoryStream stream = new MemoryStream(binFile.bytes);
		BinaryReader reader = new BinaryReader(stream);
		array.Clear();
		dict.Clear();
		// The row count is an Int32 at the start of the stream.
		int array_length = reader.ReadInt32();
		for(int i = 0; i < array_length; i++)
		{
			var inst = new ConfSkillEffect();
			inst.Read(reader);
			array.Add(inst);
			int[] key = new int[]{inst.skillID, inst.skillHitID, inst.sn};
			// Two rows sharing all three values make Add throw and end the load early.
			dict.Add(key, inst);
		}
	}

	/// <summary>
	/// All three parts must match; otherwise this returns null.
	/// </summary>
	public static ConfSkillEffect Get(int skillID, int skillHitID, int sn)
	{
		ConfSkillEffect temp;
		var key = new int[]{skillID, skillHitID, sn};
		if(dict.TryGetValue(key, out temp) == true)
		{
			return temp;
		}

		return null;

	}

	public static ConfSkillEffect Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfSkillEffect);
		PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		// Converts, for example, a long to int for triggerPct before comparing; a null value
		// throws here.
		if(property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if(property != null)
		{
			for(int i = 0; i < array.Count; i++)
			{
				object vObj = property.GetValue(array[i], null);
				if(vObj.Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

}
