/*
 * Loads the Godhood table from config.bundle into a file-ordered list and an sn-keyed dictionary.
 * Each record is a fixed sequence of ints and strings with one Int16-counted string array (anims)
 * in the middle. Read must consume exactly that layout, or every later row shifts. Get(int) looks
 * up a row by sn in the dictionary, while Get(string, object) scans the list with reflection and
 * returns the first match.
 */
using System;
using System.IO;
using UnityEngine;
using UniCore;
using Object = UnityEngine.Object;

public class ConfGodhood
{
	public static void LoadAsset()
	{
		Object asset = AssetLoader.LoadAsset("config.bundle", "Godhood");
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		AssetLoader.LoadAssetAsync("config.bundle", "Godhood", OnLoadObject, null);
	}

	private static void OnLoadObject(string name, Object obj, object callbackData)
	{
		TextAsset textAsset = obj as TextAsset;
		if (textAsset == null)
		{
			Log.Asset.Error("text asset is null");
			return;
		}

		MemoryStream stream = new MemoryStream(textAsset.bytes);
		BinaryReader reader = new BinaryReader(stream);
		array.Clear();
		dict.Clear();
		// Row count; zero leaves both collections empty, so every Get returns null.
		int len = reader.ReadInt32();

		for (int i = 0; i < len; i++)
		{
			ConfGodhood cfg = new ConfGodhood();
			cfg.Read(reader);

			array.Add(cfg);
			// sn must be unique: a repeated sn makes Add throw and stops the load.
			dict.Add(cfg.sn, cfg);
		}
	}

	public static ConfGodhood Get(int id)
	{
		ConfGodhood cfg;
		// Returns null both before any load and for an unknown sn, so callers must check the
		// result.
		if (dict.TryGetValue(id, out cfg))
		{
			return cfg;
		}
		return null;
	}

	public static ConfGodhood Get(string propertyName, object propertyValue)
	{
		var type = typeof(ConfGodhood);
		var property = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// Get("name", ...) compares strings by value with Equals, while Get("godSkill", "12")
		// first converts the string to int 12. A non-null propertyValue is required when the
		// property exists.
		if (property != null && property.PropertyType != propertyValue.GetType())
		{
			propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
		}
		if (property != null)
		{
			for (int i = 0; i < array.Count; i++)
			{
				if (property.GetValue(array[i], null).Equals(propertyValue))
				{
					return array[i];
				}
			}
		}
		return null;
	}

	public static System.Collections.Generic.List<ConfGodhood> array = new System.Collections.Generic.List<ConfGodhood>();
	private static System.Collections.Generic.Dictionary<int, ConfGodhood> dict = new System.Collections.Generic.Dictionary<int, ConfGodhood>();

	private int _sn;
	private string _name;
	private int _modelSn;
	private int _godSkill;
	private int _weaponSkill1;
	private int _weaponSkill2;
	private int _weaponSkill3;
	private string _finishAct;
	private string[] _anims;
	private int _godInterruptSkill;
	private int _godInterruptSkillLimitNum;
	private int _godFinalSkill;

	public ConfGodhood()
	{
	}

	public int sn
	{
		get { return _sn; }
	}
	public string name
	{
		get { return _name; }
	}
	public int modelSn
	{
		get { return _modelSn; }
	}
	public int godSkill
	{
		get { return _godSkill; }
	}
	public int weaponSkill1
	{
		get { return _weaponSkill1; }
	}
	public int weaponSkill2
	{
		get { return _weaponSkill2; }
	}
	public int weaponSkill3
	{
		get { return _weaponSkill3; }
	}
	public string finishAct
	{
		get { return _finishAct; }
	}
	public string[] anims
	{
		get { return _anims; }
	}
	public int godInterruptSkill
	{
		get { return _godInterruptSkill; }
	}
	public int godInterruptSkillLimitNum
	{
		get { return _godInterruptSkillLimitNum; }
	}
	public int godFinalSkill
	{
		get { return _godFinalSkill; }
	}

	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_name = reader.ReadString();
		_modelSn = reader.ReadInt32();
		_godSkill = reader.ReadInt32();
		_weaponSkill1 = reader.ReadInt32();
		_weaponSkill2 = reader.ReadInt32();
		_weaponSkill3 = reader.ReadInt32();
		_finishAct = reader.ReadString();
		// An Int16 length prefix comes first: a count of 3 reads three strings, and 0 yields an
		// empty array. The three ints after the array are in the right place only once the whole
		// array has been consumed.
		int len_anims = reader.ReadInt16();
		_anims = new string[len_anims];
		for (int i = 0; i < len_anims; i++)
		{
			_anims[i] = reader.ReadString();
		}
		_godInterruptSkill = reader.ReadInt32();
		_godInterruptSkillLimitNum = reader.ReadInt32();
		_godFinalSkill = reader.ReadInt32();
	}
}
