/*
 * Loads the skill-talent table from the "SkillTalent" binary TextAsset in "config.bundle" and
 * answers lookups over it. LoadAsset fetches the asset directly and LoadAssetAsync fetches it
 * through a callback, and both end in OnLoadObject. OnLoadObject clears the two shared static
 * collections and refills them by calling Read once per record. The list keeps the records in file
 * order, and the dictionary indexes them by sn. Both Get overloads only read these collections, so
 * they return null until a load has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UniCore;

public class ConfSkillTalent
{
    private int _sn;    ///<sn
    private int _triggerCondition;    ///<触发需求 以前是配的次数，后来统一加了%
    private int[] _triggerParams;    ///<触发参数1 需要几层
    private int _triggerPercent;    ///<触发概率
    private int _targetSkillSn;    ///<指定技能
    private int[] _targetEffects;    ///<指定DebuffEffect
    private int _talentType;    ///<天赋类型 1伤害 2治疗 3buff 4debuff
    private int[] _talentParams;    ///<参数1 天赋类型的参数

    public int sn
    {
        get { return _sn;}
    }

    /// <summary>
    /// 触发需求 以前是配的次数，后来统一加了%
    /// </summary>
    public int triggerCondition
    {
        get { return _triggerCondition;}
    }

    /// <summary>
    /// 触发参数1 需要几层
    /// </summary>
    public int[] triggerParams
    {
        get { return _triggerParams;}
    }

    /// <summary>
    /// 触发概率
    /// </summary>
    public int triggerPercent
    {
        get { return _triggerPercent;}
    }

    /// <summary>
    /// 指定技能
    /// </summary>
    public int targetSkillSn
    {
        get { return _targetSkillSn;}
    }

    /// <summary>
    /// 指定DebuffEffect
    /// </summary>
    public int[] targetEffects
    {
        get { return _targetEffects;}
    }

    /// <summary>
    /// 天赋类型 1伤害 2治疗 3buff 4debuff
    /// </summary>
    public int talentType
    {
        get { return _talentType;}
    }

    /// <summary>
    /// 参数1 天赋类型的参数
    /// </summary>
    public int[] talentParams
    {
        get { return _talentParams;}
    }

    /// <summary>
    /// Reads one record's fields in the exact order the asset stores them. Each array is a 16-bit
    /// count followed by that many 32-bit ints, so a count of 0 gives an empty array rather than
    /// null. Changing the order or width of any read here shifts every later field and record.
    /// </summary>
    void Read(BinaryReader reader)
    {
		_sn = reader.ReadInt32();
		_triggerCondition = reader.ReadInt32();
		int triggerParamsLen = reader.ReadInt16();
		_triggerParams = new int[triggerParamsLen];
		for(int i = 0; i < triggerParamsLen; i++)
		{
			_triggerParams[i] = reader.ReadInt32();
		}
		_triggerPercent = reader.ReadInt32();
		_targetSkillSn = reader.ReadInt32();
		int targetEffectsLen = reader.ReadInt16();
		_targetEffects = new int[targetEffectsLen];
		for(int i = 0; i < targetEffectsLen; i++)
		{
			_targetEffects[i] = reader.ReadInt32();
		}
		_talentType = reader.ReadInt32();
		int talentParamsLen = reader.ReadInt16();
		_talentParams = new int[talentParamsLen];
		for(int i = 0; i < talentParamsLen; i++)
		{
			_talentParams[i] = reader.ReadInt32();
		}
    }
	
	/// <summary>
	/// Holds the records in asset order. The reflection-based Get scans this list from the front.
	/// </summary>
	public static List<ConfSkillTalent> array = new List<ConfSkillTalent>();
	private static Dictionary<int, ConfSkillTalent> dict = new Dictionary<int, ConfSkillTalent>();
	
	public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "SkillTalent");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        AssetLoader.LoadAssetAsync("config.bundle", "SkillTalent", OnLoadObject);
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

        // The clears happen only after the asset check has passed, so a failed load keeps the
        // records already loaded. A successful load replaces the records instead of appending to
        // them.
        array.Clear();
        dict.Clear();

        int c = reader.ReadInt32();
        for (int i = 0; i < c; i++)
        {
			ConfSkillTalent v = new ConfSkillTalent();
            v.Read(reader);
            array.Add(v);
			// A repeated sn makes Dictionary.Add throw. This stops the load after that record has
			// already been added to array, and the records after it are never read.
			dict.Add(v.sn, v);
        }
    }
    
	/// <summary>
	/// Does a constant-time lookup by sn. It returns null for an unknown sn, and also when no load
	/// has run yet.
	/// </summary>
	public static ConfSkillTalent Get(int id)
	{
		ConfSkillTalent result;
		if(dict.TryGetValue(id, out result))
			return result;
		return null;
    }

    /// <summary>
    /// Searches array in order and returns the first record whose named public property equals
    /// propertyValue. The name is matched case-insensitively, so "TalentType" finds talentType.
    /// propertyValue must not be null, because GetType is called on it first. A value of another
    /// type is converted with Convert.ChangeType, so a long 4 becomes int 4, and a value that
    /// cannot be converted throws. An unknown property name returns null.
    /// </summary>
    public static ConfSkillTalent Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfSkillTalent);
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
