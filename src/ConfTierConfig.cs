/*
 * Loads the tier configuration table from the "TierConfig" asset of "config.bundle" and indexes it
 * by sn. LoadAsset and LoadAssetAsync both deliver the asset to OnLoadObject. OnLoadObject clears
 * the shared static list and dictionary and refills them by calling Read once per record. Only
 * lvDesc and questDesc are per-locale text. acessName and the numeric fields are the same for
 * every locale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UniCore;

public class ConfTierConfig
{
    private int _sn;    ///<sn赛季阶数
    private int _levelUpSn;    ///<增幅的npc的sn
    private int _publicSceneSn;    ///<基地的sn
    private string _acessName;    ///<入场锚点名字
    private int _equipChipNumMax;    ///<装配碎片最大值
    private int _lvSn;    ///<等级解锁Sn
    private string _lvDesc;    ///<等级解锁描述
    private bool _questComplete;    ///<任务已完成
    private string _questDesc;    ///<任务描述
    private int _npcSn;    ///<NPC_Sn
    private int[] _weaponAll;    ///<雇佣兵sn范围

	
    public int sn { get { return _sn; }
	 }

    /// <summary>
    /// 增幅的npc的sn
    /// </summary>
    public int levelUpSn { get { return _levelUpSn; }
	 }

    /// <summary>
    /// 基地的sn
    /// </summary>
    public int publicSceneSn { get { return _publicSceneSn; }
	 }

    /// <summary>
    /// 入场锚点名字
    /// </summary>
    public string acessName { get { return _acessName; }
	 }

    /// <summary>
    /// 装配碎片最大值
    /// </summary>
    public int equipChipNumMax { get { return _equipChipNumMax; }
	 }

    /// <summary>
    /// 等级解锁Sn
    /// </summary>
    public int lvSn { get { return _lvSn; }
	 }

    /// <summary>
    /// 等级解锁描述
    /// </summary>
    public string lvDesc { get { return _lvDesc; }
	 }

    /// <summary>
    /// 任务已完成
    /// </summary>
    public bool questComplete { get { return _questComplete; }
	 }

    /// <summary>
    /// 任务描述
    /// </summary>
    public string questDesc { get { return _questDesc; }
	 }

    /// <summary>
    /// NPC_Sn
    /// </summary>
    public int npcSn { get { return _npcSn; }
	 }

    /// <summary>
    /// 雇佣兵sn范围
    /// </summary>
    public int[] weaponAll { get { return _weaponAll; }
	 }

    /// <summary>
    /// Reads the fields in stored order: four ints, a plain string, two ints, a localized block, a
    /// boolean, another localized block, an int and an int array. A change here shifts every later
    /// field and record.
    /// </summary>
    void Read(BinaryReader reader)
    {
		_sn = reader.ReadInt32();
		_levelUpSn = reader.ReadInt32();
		_publicSceneSn = reader.ReadInt32();
		// acessName is read as one plain length-prefixed string, with no per-locale entries.
		_acessName = reader.ReadString();
		_equipChipNumMax = reader.ReadInt32();
		_lvSn = reader.ReadInt32();
		_lvDesc = string.Empty;
		// A 16-bit count of (locale, value) pairs follows. All pairs are read to keep the stream
		// aligned, the last matching value is kept, and an empty string remains when none match.
		int lvDescCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < lvDescCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string lvDescValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _lvDesc = lvDescValue;
		    }
		}
		// ReadBoolean consumes one byte, and any non-zero byte reads as true.
		_questComplete = reader.ReadBoolean();
		_questDesc = string.Empty;
		int questDescCount = reader.ReadInt16();
		for (int localeIdx = 0; localeIdx < questDescCount; localeIdx++)
		{
		    string locale = reader.ReadString();
		    string questDescValue = reader.ReadString();
		    if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
		    {
		        _questDesc = questDescValue;
		    }
		}
		_npcSn = reader.ReadInt32();
		// weaponAll is a 16-bit count followed by that many ints. It is the record's last field,
		// and a count of 0 gives an empty array.
		int weaponAllLen = reader.ReadInt16();
		_weaponAll = new int[weaponAllLen];
		for(int i = 0; i < weaponAllLen; i++)
		{
			_weaponAll[i] = reader.ReadInt32();
		}
    }
	
	public static List<ConfTierConfig> array = new List<ConfTierConfig>();
	private static Dictionary<int, ConfTierConfig> dict = new Dictionary<int, ConfTierConfig>();
	
	public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "TierConfig");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        AssetLoader.LoadAssetAsync("config.bundle", "TierConfig", OnLoadObject);
    }
	
	private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        // When the loaded object is not a TextAsset, the method logs the problem and keeps the
        // existing records.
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

        // The record count comes first. Reading past the end of the bytes throws
        // EndOfStreamException.
        int c = reader.ReadInt32();
        for (int i = 0; i < c; i++)
        {
			ConfTierConfig v = new ConfTierConfig();
            v.Read(reader);
            array.Add(v);
			// A repeated sn throws here after the record was already added to array, which ends
			// the load early.
			dict.Add(v.sn, v);
        }
    }
    
	/// <summary>
	/// Returns the tier with this sn, or null when it is missing or before any load.
	/// </summary>
	public static ConfTierConfig Get(int id)
	{
		ConfTierConfig result;
		if(dict.TryGetValue(id, out result))
			return result;
		return null;
    }

    /// <summary>
    /// Scans array in order for the first record whose named property equals the value. For
    /// example, Get("npcSn", 12) returns the first tier whose npcSn is 12. The name is matched
    /// case-insensitively, and a mismatched value type goes through Convert.ChangeType. weaponAll
    /// compares by reference. propertyValue must not be null.
    /// </summary>
    public static ConfTierConfig Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfTierConfig);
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
