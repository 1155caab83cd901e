/*
 * Loads system-message records from the "SysMsg" asset of "config.bundle" into a list and a
 * dictionary keyed by sn. Both load paths go through OnLoadObject, which replaces the collections
 * and calls Read once per record. Read keeps only the current locale's title and data strings. It
 * also keeps the current locale's whole array of button labels, which is stored with its own
 * per-locale count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UniCore;

public class ConfSysMsg
{
    private int _sn;    ///<序号
    private string _title;    ///<窗口标题
    private string _data;    ///<消息提示内容
    private int _btnType;    ///<按钮条件1
    private string[] _btnName;    ///<按钮1文字
    private int _maxWidth;    ///<最大宽度

	
    public int sn { get { return _sn; }
	 }

    /// <summary>
    /// 窗口标题
    /// </summary>
    public string title { get { return _title; }
	 }

    /// <summary>
    /// 消息提示内容
    /// </summary>
    public string data { get { return _data; }
	 }

    /// <summary>
    /// 按钮条件1
    /// </summary>
    public int btnType { get { return _btnType; }
	 }

    /// <summary>
    /// 按钮1文字
    /// </summary>
    public string[] btnName { get { return _btnName; }
	 }

    /// <summary>
    /// 最大宽度
    /// </summary>
    public int maxWidth { get { return _maxWidth; }
	 }

    /// <summary>
    /// Reads sn, the localized title and data, btnType, the per-locale button-label arrays and
    /// maxWidth, all in stored order.
    /// </summary>
    void Read(BinaryReader reader)
    {
		_sn = reader.ReadInt32();
		_title = string.Empty;
		int titleCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < titleCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string titleValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _title = titleValue;
		    }
		}
		_data = string.Empty;
		int dataCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < dataCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string dataValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _data = dataValue;
		    }
		}
		_btnType = reader.ReadInt32();
		// When no locale matches, btnName is an empty array rather than null.
		_btnName = new string[0];
		// Each locale entry is the locale string, then a 16-bit label count, then that many label
		// strings. A matching entry replaces btnName. Any other entry is read and its strings are
		// discarded so that the stream stays aligned. For example, with two entries holding 2 and
		// 3 labels where only the second matches, two strings are skipped and then three are kept.
		int btnNameCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < btnNameCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        int btnNameValueLen = reader.ReadInt16();
		        _btnName = new string[btnNameValueLen];
		        for (int i = 0; i < btnNameValueLen; i++)
		        {
		            _btnName[i] = reader.ReadString();
		        }
		    }
		    else
		    {
		        int t = reader.ReadInt16();
		        for(int j = 0; j < t; j++)
		        {
		            reader.ReadString();
		        }
		    }
		}
		// maxWidth follows the last locale entry and ends the record.
		_maxWidth = reader.ReadInt32();
    }
	
	public static List<ConfSysMsg> array = new List<ConfSysMsg>();
	private static Dictionary<int, ConfSysMsg> dict = new Dictionary<int, ConfSysMsg>();
	
	public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SysMsg");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        AssetLoader.LoadAssetAsync("config.bundle", "SysMsg", OnLoadObject);
    }
	
	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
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

        // The leading int32 gives the number of records that follow. Each Read call moves the
        // shared reader forward by exactly one record.
        int c = reader.ReadInt32();
        for (int i = 0; i < c; i++)
        {
			ConfSysMsg v = new ConfSysMsg();
            v.Read(reader);
            array.Add(v);
			dict.Add(v.sn, v);
        }
    }
    
	/// <summary>
	/// Looks up a record by sn in constant time. It returns null when the sn is absent or nothing
	/// has been loaded yet.
	/// </summary>
	public static ConfSysMsg Get(int id)
	{
		ConfSysMsg result;
		if(dict.TryGetValue(id, out result))
			return result;
		return null;
    }

    /// <summary>
    /// Linear, case-insensitive property search that returns the first match in asset order.
    /// btnName is an array and compares by reference, so it matches only that exact array instance.
    /// The title and data strings compare by their loaded value. propertyValue must not be null.
    /// </summary>
    public static ConfSysMsg Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfSysMsg);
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
