/*
 * Loads weapon-advance records from the "WeaponAdvance" asset of "config.bundle" and indexes them
 * by the pair of sn and advLv. OnLoadObject calls Read once per record, appends each record to the
 * list, and stores it under a two-element int[] key. Get(int, int) builds the same kind of key for
 * lookups. Read turns three fixed slots in the stream into a compact array of ConfWeaponAdvancesub
 * entries, dropping any slot whose values are all zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UniCore;

public class ConfWeaponAdvance
{
    private int _sn;    ///<sn
    private int _advLv;    ///<进阶级别
    private string[] _advCost;    ///<进阶消耗
    private int _starLimit;    ///<进阶需求星阶
    private ConfWeaponAdvancesub[] _confWeaponAdvancesub;    ///<新技能

    /// <summary>
    /// Holds one slot of three ints, built only by Read. Its fields are public as well as exposed
    /// through read-only properties, so code outside this class can change them.
    /// </summary>
    public class ConfWeaponAdvancesub {
        public int _weaponBasicSn;    ///<物品Sn
        public int _skill;    ///<新技能
        public int _skillPower;    ///<技能星等
        public ConfWeaponAdvancesub(int weaponBasicSn, int skill, int skillPower)
        {
            _weaponBasicSn = weaponBasicSn;
            _skill = skill;
            _skillPower = skillPower;
        } 
        public int weaponBasicSn
        {
            get { return _weaponBasicSn;}
        }

        /// <summary>
        /// 新技能
        /// </summary>
        public int skill
        {
            get { return _skill;}
        }

        /// <summary>
        /// 技能星等
        /// </summary>
        public int skillPower
        {
            get { return _skillPower;}
        }
    }

    public int sn
    {
        get { return _sn;}
    }

    /// <summary>
    /// 进阶级别
    /// </summary>
    public int advLv
    {
        get { return _advLv;}
    }

    /// <summary>
    /// 进阶消耗
    /// </summary>
    public string[] advCost
    {
        get { return _advCost;}
    }

    /// <summary>
    /// 进阶需求星阶
    /// </summary>
    public int starLimit
    {
        get { return _starLimit;}
    }

    /// <summary>
    /// 新技能
    /// </summary>
    public ConfWeaponAdvancesub[] confWeaponAdvancesub
    {
        get { return _confWeaponAdvancesub;}
    }

    /// <summary>
    /// Reads sn, advLv, the advCost string array, starLimit and then three fixed slots. The slots
    /// are always read in full, which is 36 bytes per record, no matter how many of them are kept.
    /// </summary>
    void Read(BinaryReader reader)
    {
		_sn = reader.ReadInt32();
		_advLv = reader.ReadInt32();
		// advCost is a 16-bit count followed by that many length-prefixed strings.
		int advCostLen = reader.ReadInt16();
		_advCost = new string[advCostLen];
		for(int i = 0; i < advCostLen; i++)
		{
			_advCost[i] = reader.ReadString();
		}
		_starLimit = reader.ReadInt32();
		List<ConfWeaponAdvancesub> confWeaponAdvancesubList = new List<ConfWeaponAdvancesub>();
		for(int i = 0; i < 3; i++)
		{
			// isHas becomes true when any of the slot's three ints is non-zero. The !isHas test
			// only skips assignments that are already done.
			bool isHas = false;
			int weaponBasicSn0 = reader.ReadInt32();
			if(!isHas && weaponBasicSn0 != 0)
			{
				isHas = true;
			}
			int skill0 = reader.ReadInt32();
			if(!isHas && skill0 != 0)
			{
				isHas = true;
			}
			int skillPower0 = reader.ReadInt32();
			if(!isHas && skillPower0 != 0)
			{
				isHas = true;
			}
			// An all-zero slot is dropped. For example, the slots (1001,5,2), (0,0,0) and (0,7,0)
			// give two entries, and (0,7,0) ends up at index 1. An entry's index therefore need
			// not match its slot position.
			if(isHas)
			{
				ConfWeaponAdvancesub confWeaponAdvancesub = new ConfWeaponAdvancesub(weaponBasicSn0, skill0, skillPower0);
				confWeaponAdvancesubList.Add(confWeaponAdvancesub);
			}
		}
		// The resulting array holds between 0 and 3 entries and is never null.
		_confWeaponAdvancesub = confWeaponAdvancesubList.ToArray();
    }
	
	public static List<ConfWeaponAdvance> array = new List<ConfWeaponAdvance>();
	/// <summary>
	/// Records are keyed by {sn, advLv}, so one sn can have a record for each advance level.
	/// Because Get builds a new array for every lookup, matching depends on the KeyComparer passed
	/// here.
	/// </summary>
	private static Dictionary<int[], ConfWeaponAdvance> dict = new Dictionary<int[], ConfWeaponAdvance>(new SoltaDor.KeyComparer());
	
	public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "WeaponAdvance");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        AssetLoader.LoadAssetAsync("config.bundle", "WeaponAdvance", OnLoadObject);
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
			ConfWeaponAdvance v = new ConfWeaponAdvance();
            v.Read(reader);
            array.Add(v);
			int[] key = {v.sn, v.advLv};
			dict.Add(key, v);
        }
    }
    
	/// <summary>
	/// Builds {sn, advLv} in the same order OnLoadObject uses. For example, Get(5, 2) returns the
	/// level-2 advance of sn 5, or null if there is none.
	/// </summary>
	public static ConfWeaponAdvance Get(int sn, int advLv)
	{
		ConfWeaponAdvance result;
		int[] key = {sn, advLv};
		if(dict.TryGetValue(key, out result))
			return result;
		return null;
    }

    /// <summary>
    /// Returns the first record in asset order whose named property equals the value. Get("sn", 5)
    /// therefore gives whichever advance level of sn 5 appears first. advCost and
    /// confWeaponAdvancesub are arrays and compare by reference. propertyValue must not be null.
    /// </summary>
    public static ConfWeaponAdvance Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfWeaponAdvance);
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
