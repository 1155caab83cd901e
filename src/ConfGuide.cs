/*
 * Loads the Guide table from config.bundle into a file-ordered list and an sn-keyed dictionary.
 * Each record holds a prefab name, a trigger type with an Int16-counted int array of values, and
 * localized content. The content is stored per locale as a list of strings, and only the current
 * locale's list is kept.
 */
using System;
using System.IO;
using UnityEngine;
using UniCore;
using Object = UnityEngine.Object;

public class ConfGuide
{
	public static void LoadAsset()
	{
		Object asset = AssetLoader.LoadAsset("config.bundle", "Guide");
		OnLoadObject(null, asset, null);
	}

	public static void LoadAssetAsync()
	{
		AssetLoader.LoadAssetAsync("config.bundle", "Guide", OnLoadObject, null);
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
		int len = reader.ReadInt32();

		for (int i = 0; i < len; i++)
		{
			ConfGuide cfg = new ConfGuide();
			cfg.Read(reader);

			array.Add(cfg);
			// A repeated sn makes Add throw after the row is already in array.
			dict.Add(cfg.sn, cfg);
		}
	}

	public static ConfGuide Get(int id)
	{
		ConfGuide cfg;
		if (dict.TryGetValue(id, out cfg))
		{
			return cfg;
		}
		return null;
	}

	public static ConfGuide Get(string propertyName, object propertyValue)
	{
		var type = typeof(ConfGuide);
		var property = type.GetProperty(propertyName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		// A null propertyValue throws when the property exists.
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

	public static System.Collections.Generic.List<ConfGuide> array = new System.Collections.Generic.List<ConfGuide>();
	private static System.Collections.Generic.Dictionary<int, ConfGuide> dict = new System.Collections.Generic.Dictionary<int, ConfGuide>();

	private int _sn;
	private string _prefabName;
	private int _triggerType;
	private int[] _triggerValue;
	private string[] _content;

	public ConfGuide()
	{
	}

	public int sn
	{
		get { return _sn; }
	}
	public string prefabName
	{
		get { return _prefabName; }
	}
	public int triggerType
	{
		get { return _triggerType; }
	}
	public int[] triggerValue
	{
		get { return _triggerValue; }
	}
	public string[] content
	{
		get { return _content; }
	}

	private void Read(BinaryReader reader)
	{
		_sn = reader.ReadInt32();
		_prefabName = reader.ReadString();
		_triggerType = reader.ReadInt32();
		int len_triggerValue = reader.ReadInt16();
		_triggerValue = new int[len_triggerValue];
		for (int i = 0; i < len_triggerValue; i++)
		{
			_triggerValue[i] = reader.ReadInt32();
		}
		// Stays empty, not null, when no locale entry matches.
		_content = new string[0];
		// Content is a count of locale blocks, each made of a locale key, an Int16 count and that
		// many strings.
		int content_count = reader.ReadInt16();
		for (int content_i = 0; content_i < content_count; ++content_i)
		{
			string content_localeKey = reader.ReadString();
			// A matching block replaces _content, so if two blocks match, the later one wins.
			if (EnumUtils.IsEqual(content_localeKey, Localization.GetLocale()))
			{
				int len_content = reader.ReadInt16();
				_content = new string[len_content];
				for (int i = 0; i < len_content; i++)
				{
					_content[i] = reader.ReadString();
				}
			}
			else
			{
				// Non-matching blocks are still read string by string and discarded; skipping them
				// would leave the reader inside the block. With blocks (A, 2 strings) and (B, 3
				// strings) and locale B, the loop reads five strings and keeps three.
				int len = reader.ReadInt16();
				for (int i = 0; i < len; ++i)
				{
					reader.ReadString();
				}
			}
		}
	}
}
