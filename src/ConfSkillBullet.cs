/*
 * Loads the SkillBullet table from a binary TextAsset in config.bundle, with the same
 * load-then-index flow as the other skill tables. OnLoadObject clears the static list and
 * dictionary, reads an Int32 row count, calls Read for each row and keys it by skillID and
 * bulletID. Both Get overloads only read these collections, so they return null until a load has
 * completed.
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

public class ConfSkillBullet
{
	/// <summary>
	/// Rows in file order; the property-based Get scans this list, so when several rows match, the
	/// earlier one wins.
	/// </summary>
	public static List<ConfSkillBullet> array = new List<ConfSkillBullet>();

	private int _skillID;
	public int skillID { get { return _skillID; } }

	private int _bulletID;
	public int bulletID { get { return _bulletID; } }

	private int _modelSn;
	public int modelSn { get { return _modelSn; } }

	private int _type;
	public int type { get { return _type; } }

	private int[] _param;
	public int[] param { get { return _param; } }

	private bool _ignoreCollision;
	public bool ignoreCollision { get { return _ignoreCollision; } }

	private int _elasticNum;
	public int elasticNum { get { return _elasticNum; } }

	private int _elasticRange;
	public int elasticRange { get { return _elasticRange; } }

	private int _elasticWaitTime;
	public int elasticWaitTime { get { return _elasticWaitTime; } }

	private int _totalTime;
	public int totalTime { get { return _totalTime; } }

	private int _speed;
	public int speed { get { return _speed; } }

	private int _speedAdd;
	public int speedAdd { get { return _speedAdd; } }

	private int _distance;
	public int distance { get { return _distance; } }

	private int _height;
	public int height { get { return _height; } }

	private int _width;
	public int width { get { return _width; } }

	private int _minRange;
	public int minRange { get { return _minRange; } }

	private int[] _birthOffset;
	public int[] birthOffset { get { return _birthOffset; } }

	private int _hit;
	public int hit { get { return _hit; } }

	private int[] _bombHit;
	public int[] bombHit { get { return _bombHit; } }

	private int _autoHit;
	public int autoHit { get { return _autoHit; } }

	private int _autoIntervalTime;
	public int autoIntervalTime { get { return _autoIntervalTime; } }

	private string _bombActName;
	public string bombActName { get { return _bombActName; } }

	/// <summary>
	/// Keys are new two-element arrays; a lookup relies on KeyComparer treating equal contents as
	/// equal keys.
	/// </summary>
	private static Dictionary<int[], ConfSkillBullet> dict = new Dictionary<int[], ConfSkillBullet>(new SoltaDor.KeyComparer());

	/// <summary>
	/// Reads one row in fixed order. Each array is an Int16 count followed by that many Int32
	/// values, so param, birthOffset and bombHit may be empty but are never null.
	/// </summary>
	private void Read(BinaryReader reader)
	{
		_skillID = reader.ReadInt32();

		_bulletID = reader.ReadInt32();

		_modelSn = reader.ReadInt32();

		_type = reader.ReadInt32();

		int param_length = reader.ReadInt16();
		_param = new int[param_length];
		for(int i = 0; i < param_length; i++)
		{
			_param[i] = reader.ReadInt32();
		}

		_ignoreCollision = reader.ReadBoolean();

		_elasticNum = reader.ReadInt32();

		_elasticRange = reader.ReadInt32();

		_elasticWaitTime = reader.ReadInt32();

		_totalTime = reader.ReadInt32();

		_speed = reader.ReadInt32();

		_speedAdd = reader.ReadInt32();

		_distance = reader.ReadInt32();

		_height = reader.ReadInt32();

		_width = reader.ReadInt32();

		_minRange = reader.ReadInt32();

		int birthOffset_length = reader.ReadInt16();
		_birthOffset = new int[birthOffset_length];
		for(int i = 0; i < birthOffset_length; i++)
		{
			_birthOffset[i] = reader.ReadInt32();
		}

		_hit = reader.ReadInt32();

		int bombHit_length = reader.ReadInt16();
		_bombHit = new int[bombHit_length];
		for(int i = 0; i < bombHit_length; i++)
		{
			_bombHit[i] = reader.ReadInt32();
		}

		_autoHit = reader.ReadInt32();

		_autoIntervalTime = reader.ReadInt32();

		// Length-prefixed string and the last field of the row; the next row starts right after
		// it.
		_bombActName = reader.ReadString();

	}

	/// <summary>
	/// Runs OnLoadObject on the calling thread, so rows are available as soon as this returns.
	/// </summary>
	public static void LoadAsset()
	{
		UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SkillBullet", false);
		OnLoadObject(null, asset, null);
	}

	/// <summary>
	/// Passes OnLoadObject as the callback; rows are replaced only when that callback fires.
	/// </summary>
	public static void LoadAssetAsync()
	{
		string bundleName = "config.bundle";
		string assetName = "SkillBullet";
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
		// Clearing happens only after the asset check, so a failed load keeps the earlier rows
		// instead of emptying the table.
		array.Clear();
		dict.Clear();
		int array_length = reader.ReadInt32();
		for(int i = 0; i < array_length; i++)
		{
			var inst = new ConfSkillBullet();
			inst.Read(reader);
			array.Add(inst);
			int[] key = new int[]{inst.skillID, inst.bulletID};
			// A duplicate (skillID, bulletID) pair throws here, leaving array one row longer than
			// dict.
			dict.Add(key, inst);
		}
	}

	public static ConfSkillBullet Get(int skillID, int bulletID)
	{
		ConfSkillBullet temp;
		var key = new int[]{skillID, bulletID};
		if(dict.TryGetValue(key, out temp) == true)
		{
			return temp;
		}

		// An absent pair yields null.
		return null;

	}

	public static ConfSkillBullet Get(string propertyName, object propertyValue)
	{
		Type type = typeof(ConfSkillBullet);
		PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
		// Matches the argument to the property type; for example, 3f for speed becomes int 3. A
		// value that cannot be converted throws instead of returning null.
		if(property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if(property != null)
		{
			for(int i = 0; i < array.Count; i++)
			{
				object vObj = property.GetValue(array[i], null);
				// Arrays such as param compare by reference, so passing an array with the same
				// contents never matches.
				if(vObj.Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

}
