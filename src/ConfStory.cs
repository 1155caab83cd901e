/*
 * Loads the story table from the "Story" asset of "config.bundle" into static collections and
 * serves lookups by sn or by any public property. Both load entry points pass the asset to
 * OnLoadObject. OnLoadObject reads a record count and then calls Read once per record on one
 * shared BinaryReader, so each Read must consume exactly its own record's bytes. Text fields are
 * stored with one entry per locale. Read keeps only the entry that matches Localization.GetLocale
 * at load time, so a locale change takes effect only after the table is loaded again. Records
 * refer to each other only through sn values such as nextSn and the optionSn fields, and those are
 * resolved with Get(int).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UniCore;

public class ConfStory
{
    private int _sn;    ///<sn
    private int _nextSn;    ///<下一步sn
    private bool _ifFirstSn;    ///<是否初始id
    private int _triggerType;    ///<触发类型
    private int[] _triggerValue;    ///<触发参数
    private int _showType;    ///<显示方式
    private int _textTime;    ///<文字显示时间
    private int _position;    ///<位置
    private string _chapterPointName;    ///<章节点名称
    private string _name;    ///<姓名
    private int _color;    ///<名字颜色
    private string _resource;    ///<半身像资源
    private string _content;    ///<内容
    private string _option1;    ///<选项文字1
    private int _optionSn1;    ///<选项sn1
    private string _option2;    ///<选项文字2
    private int _optionSn2;    ///<选项sn2
    private string _option3;    ///<选项文字3
    private int _optionSn3;    ///<选项sn3
    private int _showValue;    ///<显示参数
    private string _voice;    ///<语音
    private float _Volume;    ///<音量控制
    private int _arriveType;    ///<进场方式
    private int _leaveType;    ///<离场方式
    private bool _isShake;    ///<是否抖动

    public int sn
    {
        get { return _sn;}
    }

    /// <summary>
    /// 下一步sn
    /// </summary>
    public int nextSn
    {
        get { return _nextSn;}
    }

    /// <summary>
    /// 是否初始id
    /// </summary>
    public bool ifFirstSn
    {
        get { return _ifFirstSn;}
    }

    /// <summary>
    /// 触发类型
    /// </summary>
    public int triggerType
    {
        get { return _triggerType;}
    }

    /// <summary>
    /// 触发参数
    /// </summary>
    public int[] triggerValue
    {
        get { return _triggerValue;}
    }

    /// <summary>
    /// 显示方式
    /// </summary>
    public int showType
    {
        get { return _showType;}
    }

    /// <summary>
    /// 文字显示时间
    /// </summary>
    public int textTime
    {
        get { return _textTime;}
    }

    /// <summary>
    /// 位置
    /// </summary>
    public int position
    {
        get { return _position;}
    }

    /// <summary>
    /// 章节点名称
    /// </summary>
    public string chapterPointName
    {
        get { return _chapterPointName;}
    }

    /// <summary>
    /// 姓名
    /// </summary>
    public string name
    {
        get { return _name;}
    }

    /// <summary>
    /// 名字颜色
    /// </summary>
    public int color
    {
        get { return _color;}
    }

    /// <summary>
    /// 半身像资源
    /// </summary>
    public string resource
    {
        get { return _resource;}
    }

    /// <summary>
    /// 内容
    /// </summary>
    public string content
    {
        get { return _content;}
    }

    /// <summary>
    /// 选项文字1
    /// </summary>
    public string option1
    {
        get { return _option1;}
    }

    /// <summary>
    /// 选项sn1
    /// </summary>
    public int optionSn1
    {
        get { return _optionSn1;}
    }

    /// <summary>
    /// 选项文字2
    /// </summary>
    public string option2
    {
        get { return _option2;}
    }

    /// <summary>
    /// 选项sn2
    /// </summary>
    public int optionSn2
    {
        get { return _optionSn2;}
    }

    /// <summary>
    /// 选项文字3
    /// </summary>
    public string option3
    {
        get { return _option3;}
    }

    /// <summary>
    /// 选项sn3
    /// </summary>
    public int optionSn3
    {
        get { return _optionSn3;}
    }

    /// <summary>
    /// 显示参数
    /// </summary>
    public int showValue
    {
        get { return _showValue;}
    }

    /// <summary>
    /// 语音
    /// </summary>
    public string voice
    {
        get { return _voice;}
    }

    /// <summary>
    /// 音量控制
    /// </summary>
    public float Volume
    {
        get { return _Volume;}
    }

    /// <summary>
    /// 进场方式
    /// </summary>
    public int arriveType
    {
        get { return _arriveType;}
    }

    /// <summary>
    /// 离场方式
    /// </summary>
    public int leaveType
    {
        get { return _leaveType;}
    }

    /// <summary>
    /// 是否抖动
    /// </summary>
    public bool isShake
    {
        get { return _isShake;}
    }

    /// <summary>
    /// Reads the fields strictly in stored order. Ints are four bytes, booleans are one byte
    /// through ReadBoolean, Volume is a four-byte float through ReadSingle, and strings are
    /// length-prefixed through ReadString. A missing or extra read here misaligns the rest of the
    /// record and every record after it.
    /// </summary>
    void Read(BinaryReader reader)
    {
		_sn = reader.ReadInt32();
		_nextSn = reader.ReadInt32();
		_ifFirstSn = reader.ReadBoolean();
		_triggerType = reader.ReadInt32();
		// triggerValue is a 16-bit count followed by that many ints. A count of 0 yields an empty
		// array.
		int triggerValueLen = reader.ReadInt16();
		_triggerValue = new int[triggerValueLen];
		for(int i = 0; i < triggerValueLen; i++)
		{
			_triggerValue[i] = reader.ReadInt32();
		}
		_showType = reader.ReadInt32();
		_textTime = reader.ReadInt32();
		_position = reader.ReadInt32();
		// Each localized field is a 16-bit count followed by that many (locale, value) string
		// pairs. Every pair is read even after a match, so that the stream stays positioned at the
		// next field. If no locale matches, the field stays an empty string rather than null. If
		// several match, the last one wins. For example, with two pairs where only the second
		// matches, the first value is read and thrown away and the second is kept.
		_chapterPointName = string.Empty;
		int chapterPointNameCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < chapterPointNameCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string chapterPointNameValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _chapterPointName = chapterPointNameValue;
		    }
		}
		// name is chosen separately from chapterPointName, so a record can have a name in the
		// current locale while its chapter text stays empty.
		_name = string.Empty;
		int nameCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < nameCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string nameValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _name = nameValue;
		    }
		}
		_color = reader.ReadInt32();
		// resource is a single plain string, not a locale block, so every locale gets the same
		// value.
		_resource = reader.ReadString();
		// content uses the same locale block layout, and it falls back to an empty string when no
		// locale matches.
		_content = string.Empty;
		int contentCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < contentCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string contentValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _content = contentValue;
		    }
		}
		// Each of the three options is stored as its localized text followed directly by a plain
		// int sn. An option's text can therefore be empty while its sn is still non-zero.
		_option1 = string.Empty;
		int option1Count = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < option1Count; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string option1Value = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _option1 = option1Value;
		    }
		}
		// optionSn1 sits between option1 and option2 in the stream. This means the three
		// text-and-sn pairs are interleaved and cannot be read as one group.
		_optionSn1 = reader.ReadInt32();
		_option2 = string.Empty;
		int option2Count = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < option2Count; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string option2Value = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _option2 = option2Value;
		    }
		}
		_optionSn2 = reader.ReadInt32();
		_option3 = string.Empty;
		int option3Count = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < option3Count; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string option3Value = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _option3 = option3Value;
		    }
		}
		_optionSn3 = reader.ReadInt32();
		_showValue = reader.ReadInt32();
		// voice is a plain string like resource, and it is followed by Volume as a four-byte
		// float.
		_voice = reader.ReadString();
		_Volume = reader.ReadSingle();
		_arriveType = reader.ReadInt32();
		_leaveType = reader.ReadInt32();
		// isShake is the record's last field. The next record's sn follows it immediately in the
		// stream.
		_isShake = reader.ReadBoolean();
    }
	
	/// <summary>
	/// Holds all loaded story records in asset order. The property-based Get scans this list.
	/// </summary>
	public static List<ConfStory> array = new List<ConfStory>();
	private static Dictionary<int, ConfStory> dict = new Dictionary<int, ConfStory>();
	
	public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "Story");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        AssetLoader.LoadAssetAsync("config.bundle", "Story", OnLoadObject);
    }
	
	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        // A null or non-TextAsset object logs an error and returns before any clearing, so the
        // previously loaded records stay usable.
        var asset = obj as TextAsset;
        if (asset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }
		
        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        // The first int32 is the record count. A count of 0 leaves both collections empty. A count
        // larger than the records actually present makes a read run past the end, and that read
        // throws EndOfStreamException.
        int c = reader.ReadInt32();
        for (int i = 0; i < c; i++)
        {
			ConfStory v = new ConfStory();
            v.Read(reader);
            array.Add(v);
			// array.Add runs before dict.Add, so a repeated sn leaves that record in the list when
			// Add throws and the load stops.
			dict.Add(v.sn, v);
        }
    }
    
	/// <summary>
	/// Returns the record with this sn, or null when none exists. Following nextSn or an optionSn
	/// to an sn with no record therefore yields null.
	/// </summary>
	public static ConfStory Get(int id)
	{
		ConfStory result;
		if(dict.TryGetValue(id, out result))
			return result;
		return null;
    }

    /// <summary>
    /// Returns the first match in asset order, with the property name matched case-insensitively.
    /// For example, Get("IfFirstSn", true) returns the earliest record whose ifFirstSn is true.
    /// String properties compare by value against the locale-selected text loaded by Read.
    /// propertyValue must not be null, because GetType is called on it before any check.
    /// </summary>
    public static ConfStory Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfStory);
        PropertyInfo pi = type.GetProperty(propertyName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
        if (pi != null && pi.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, pi.PropertyType);
        }
        if (pi != null)
        {
            for (int i = 0; i < array.Count; i++)
            {
                if (pi.GetValue(array[i], null).Equals(propertyValue))
                    return array[i];
            }
        }
        return null;
    }
}
