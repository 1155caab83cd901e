/*
 * Loads suit-level records from the "SuitLevel" asset of "config.bundle" and indexes them by the
 * pair of suitId and suitLevel instead of by a single id. OnLoadObject reads each record through
 * Read, then stores it in the list and under a two-element int[] key. Get(int, int) builds a key
 * of the same shape to look a record up, so both places must put the two values in the same order.
 * Read keeps only the current locale's text for the name and the two descriptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UniCore;

public class ConfSuitLevel
{
    private int _suitId;    ///<套装id
    private string _suitName;    ///<套装名称
    private int _suitLevel;    ///<阶数
    private string _SuitPropDesc1;    ///<绝对属性加成描述2
    private string _SuitPropDesc2;    ///<绝对属性加成描述3
    private int[] _SuitEquip;    ///<套装包含装备

    /// <summary>
    /// 套装id
    /// </summary>
    public int suitId
    {
        get { return _suitId;}
    }

    /// <summary>
    /// 套装名称
    /// </summary>
    public string suitName
    {
        get { return _suitName;}
    }

    /// <summary>
    /// 阶数
    /// </summary>
    public int suitLevel
    {
        get { return _suitLevel;}
    }

    /// <summary>
    /// 绝对属性加成描述2
    /// </summary>
    public string SuitPropDesc1
    {
        get { return _SuitPropDesc1;}
    }

    /// <summary>
    /// 绝对属性加成描述3
    /// </summary>
    public string SuitPropDesc2
    {
        get { return _SuitPropDesc2;}
    }

    /// <summary>
    /// 套装包含装备
    /// </summary>
    public int[] SuitEquip
    {
        get { return _SuitEquip;}
    }

    /// <summary>
    /// Reads suitId, the localized suitName, suitLevel, the two localized descriptions and finally
    /// the SuitEquip int array, in that order. Each localized block is a 16-bit count of (locale,
    /// value) string pairs. Every pair is consumed, and a field with no match stays empty.
    /// </summary>
    void Read(BinaryReader reader)
    {
		_suitId = reader.ReadInt32();
		_suitName = string.Empty;
		int suitNameCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < suitNameCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string suitNameValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _suitName = suitNameValue;
		    }
		}
		_suitLevel = reader.ReadInt32();
		_SuitPropDesc1 = string.Empty;
		int SuitPropDesc1Count = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < SuitPropDesc1Count; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string SuitPropDesc1Value = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _SuitPropDesc1 = SuitPropDesc1Value;
		    }
		}
		_SuitPropDesc2 = string.Empty;
		int SuitPropDesc2Count = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < SuitPropDesc2Count; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string SuitPropDesc2Value = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _SuitPropDesc2 = SuitPropDesc2Value;
		    }
		}
		// SuitEquip is a 16-bit count followed by that many ints. It is the last field, so the
		// next record starts right after it.
		int SuitEquipLen = reader.ReadInt16();
		_SuitEquip = new int[SuitEquipLen];
		for(int i = 0; i < SuitEquipLen; i++)
		{
			_SuitEquip[i] = reader.ReadInt32();
		}
    }
	
	public static List<ConfSuitLevel> array = new List<ConfSuitLevel>();
	/// <summary>
	/// Arrays use reference equality by default, and Get creates a new key array for every lookup.
	/// Lookups therefore depend entirely on the KeyComparer passed here to find stored keys.
	/// </summary>
	private static Dictionary<int[], ConfSuitLevel> dict = new Dictionary<int[], ConfSuitLevel>(new SoltaDor.KeyComparer());
	
	public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SuitLevel");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        AssetLoader.LoadAssetAsync("config.bundle", "SuitLevel", OnLoadObject);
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

        int c = reader.ReadInt32();
        for (int i = 0; i < c; i++)
        {
			ConfSuitLevel v = new ConfSuitLevel();
            v.Read(reader);
            array.Add(v);
			// The key order is suitId then suitLevel, which is the same order Get(int, int) uses.
			// Swapping the order in only one of the two places would make every lookup miss.
			int[] key = {v.suitId, v.suitLevel};
			dict.Add(key, v);
        }
    }
    
	/// <summary>
	/// Builds a fresh {suitId, suitLevel} key and looks it up. For example, Get(3, 2) finds the
	/// record whose suitId is 3 and whose suitLevel is 2, and returns null if there is none.
	/// </summary>
	public static ConfSuitLevel Get(int suitId, int suitLevel)
	{
		ConfSuitLevel result;
		int[] key = {suitId, suitLevel};
		if(dict.TryGetValue(key, out result))
			return result;
		return null;
    }

    /// <summary>
    /// Several records can share a suitId while having different suitLevel values. So Get("suitId",
    /// 3) returns only the first level of suit 3 found in asset order, not all of them. The
    /// property name is matched case-insensitively, and propertyValue must not be null.
    /// </summary>
    public static ConfSuitLevel Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfSuitLevel);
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
