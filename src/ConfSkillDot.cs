/*
 * Loads the SkillDot table, a flat list of fixed-size rows with no array fields, from
 * config.bundle. Rows go into a static list and a dictionary keyed by skillID and dotID; both are
 * replaced on each successful load and serve lookups through the two Get overloads.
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

public class ConfSkillDot
{
	public static List<ConfSkillDot> array = new List<ConfSkillDot>();

	private int _skillID;
	public int skillID { get { return _skillID; } }

	private int _dotID;
	public int dotID { get { return _dotID; } }

	private int _totalTime;
	public int totalTime { get { return _totalTime; } }

	private int _delayTime;
	public int delayTime { get { return _delayTime; } }

	private int _interval;
	public int interval { get { return _interval; } }

	private int _hit;
	public int hit { get { return _hit; } }

	private bool _isRemoveBuff;
	public bool isRemoveBuff { get { return _isRemoveBuff; } }

	private int _modelSn;
	public int modelSn { get { return _modelSn; } }

	private string _actName;
	public string actName { get { return _actName; } }

	private static Dictionary<int[], ConfSkillDot> dict = new Dictionary<int[], ConfSkillDot>(new SoltaDor.KeyComparer());

	/// <summary>
	/// Nine fields in fixed order, matching the file's layout: seven Int32 values, one boolean byte
	/// and a trailing length-prefixed string.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_skillID = reader.ReadInt32();

		_dotID = reader.ReadInt32();

		_totalTime = reader.ReadInt32();

		_delayTime = reader.ReadInt32();

		_interval = reader.ReadInt32();

		_hit = reader.ReadInt32();

		_isRemoveBuff = reader.ReadBoolean();

		_modelSn = reader.ReadInt32();

		_actName = reader.ReadString();

	}

	/// <summary>
	/// Fills the tables before returning; a non-text asset leaves them unchanged.
	/// </summary>
	public static void LoadAsset()
	{
		UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SkillDot", false);
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		string bundleName = "config.bundle";
		string assetName = "SkillDot";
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
		// Clearing both together keeps array and dict holding the same rows after a clean load.
		array.Clear();
		dict.Clear();
		int array_length = reader.ReadInt32();
		for(int i = 0; i < array_length; i++)
		{
			var inst = new ConfSkillDot();
			inst.Read(reader);
			array.Add(inst);
			// A repeated (skillID, dotID) pair throws from Add and stops reading the remaining
			// rows.
			int[] key = new int[]{inst.skillID, inst.dotID};
			dict.Add(key, inst);
		}
	}

	/// <summary>
	/// Returns null when no row has this pair.
	/// </summary>
	public static ConfSkillDot Get(int skillID, int dotID)
	{
		ConfSkillDot temp;
		var key = new int[]{skillID, dotID};
		if(dict.TryGetValue(key, out temp) == true)
		{
			return temp;
		}

		return null;

	}

	public static ConfSkillDot Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfSkillDot);
		PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		// Converts mismatched argument types so the boxed Equals can succeed; for example, the
		// string "true" becomes a bool for isRemoveBuff.
		if(property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if(property != null)
		{
			for(int i = 0; i < array.Count; i++)
			{
				object vObj = property.GetValue(array[i], null);
				// The first match in file order wins; later rows with the same value are never
				// returned.
				if(vObj.Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

}
