/*
 * Holds one row of the "RepZoneGroup" table from config.bundle; a row is identified by the pair sn
 * and zoneGroupSn. OnLoadObject, reached from LoadAsset or LoadAssetAsync, clears the shared
 * static list and dictionary, reads an Int32 row count and calls Read per row. It then indexes
 * each row under the int[] key {sn, zoneGroupSn}. Get(int, int) rebuilds that key for lookup, and
 * Get(string, object) scans the list by property value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UniCore;



public class ConfRepZoneGroup
{
    private int _sn;
    public int sn
    {
        get { return _sn;}
    }
    private int _zoneGroupSn;
    public int zoneGroupSn
    {
        get { return _zoneGroupSn;}
    }
    private int _type;
    public int type
    {
        get { return _type;}
    }
    private int[] _typeParams;
    public int[] typeParams
    {
        get { return _typeParams;}
    }
    private int _starMode;
    public int starMode
    {
        get { return _starMode;}
    }
    private int[] _starModeParams;
    public int[] starModeParams
    {
        get { return _starModeParams;}
    }
    private int[] _zones;
    public int[] zones
    {
        get { return _zones;}
    }
    private int[] _winConditions;
    public int[] winConditions
    {
        get { return _winConditions;}
    }
    private string[] _winParams;
    public string[] winParams
    {
        get { return _winParams;}
    }
    private int[] _failConditions;
    public int[] failConditions
    {
        get { return _failConditions;}
    }
    private string[] _failParams;
    public string[] failParams
    {
        get { return _failParams;}
    }
    private string _timeModeFailedAct;
    public string timeModeFailedAct
    {
        get { return _timeModeFailedAct;}
    }
    private string _timeModeTitle;
    public string timeModeTitle
    {
        get { return _timeModeTitle;}
    }
    private string[] _guardModeMonsterPropCorrect;
    public string[] guardModeMonsterPropCorrect
    {
        get { return _guardModeMonsterPropCorrect;}
    }
    private int[] _weaponList;
    public int[] weaponList
    {
        get { return _weaponList;}
    }
    private string _scale;
    public string scale
    {
        get { return _scale;}
    }
    private int _monsterSearchRange;
    public int monsterSearchRange
    {
        get { return _monsterSearchRange;}
    }
    private int _triggerNextWaveMonsterNum;
    public int triggerNextWaveMonsterNum
    {
        get { return _triggerNextWaveMonsterNum;}
    }
    private int _dragon;
    public int dragon
    {
        get { return _dragon;}
    }
    /// <summary>
    /// Reads fields in binary layout order. Every array is an Int16 count followed by that many
    /// Int32 values or length-prefixed strings, and a zero count yields an empty array.
    /// </summary>
    private void Read(BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _zoneGroupSn = reader.ReadInt32();
        _type = reader.ReadInt32();
        _typeParams = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _typeParams.Length; ++i0)
            _typeParams[i0] =  reader.ReadInt32();
        _starMode = reader.ReadInt32();
        _starModeParams = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _starModeParams.Length; ++i0)
            _starModeParams[i0] =  reader.ReadInt32();
        _zones = new int[reader.ReadInt16()];
        for (int _zones_i0 = 0; _zones_i0 < _zones.Length; ++ _zones_i0)
            _zones[_zones_i0] =  reader.ReadInt32();
        // The condition arrays and their parameter arrays are read independently, each with its
        // own count, so nothing here ties their lengths together.
        _winConditions = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _winConditions.Length; ++i0)
            _winConditions[i0] =  reader.ReadInt32();
        _winParams = new string[reader.ReadInt16()];
        for(int i0 = 0; i0 < _winParams.Length; ++i0)
            _winParams[i0] =  reader.ReadString();
        _failConditions = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _failConditions.Length; ++i0)
            _failConditions[i0] =  reader.ReadInt32();
        _failParams = new string[reader.ReadInt16()];
        for(int i0 = 0; i0 < _failParams.Length; ++i0)
            _failParams[i0] =  reader.ReadString();
        _timeModeFailedAct = reader.ReadString();
        _timeModeTitle = reader.ReadString();
        _guardModeMonsterPropCorrect = new string[reader.ReadInt16()];
        for(int i0 = 0; i0 < _guardModeMonsterPropCorrect.Length; ++i0)
            _guardModeMonsterPropCorrect[i0] =  reader.ReadString();
        _weaponList = new int[reader.ReadInt16()];
        for (int _weaponList_i0 = 0; _weaponList_i0 < _weaponList.Length; ++ _weaponList_i0)
            _weaponList[_weaponList_i0] =  reader.ReadInt32();
        // scale is kept as the raw string and is not parsed here.
        _scale = reader.ReadString();
        _monsterSearchRange = reader.ReadInt32();
        _triggerNextWaveMonsterNum = reader.ReadInt32();
        _dragon = reader.ReadInt32();
    }

    public static List<ConfRepZoneGroup> array = new List<ConfRepZoneGroup>();
    /// <summary>
    /// Uses the same comparer type as ConfRepZone's dictionary, here with two-element keys.
    /// </summary>
    static Dictionary<int[], ConfRepZoneGroup> dict = new Dictionary<int[], ConfRepZoneGroup>(new SoltaDor.KeyComparer());

    public static void LoadAsset()
    {
        var obj = AssetLoader.LoadAsset("config.bundle", "RepZoneGroup", false);

        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// Cached delegate that every async load reuses.
    /// </summary>
    static ObjectCallback s_LoadCB;

    public static void LoadAssetAsync()
    {
        var name = "config.bundle";
        var assetName = "RepZoneGroup";
        if (s_LoadCB == null) 
            s_LoadCB = OnLoadObject;
                
        AssetLoader.LoadAssetAsync(name, assetName, s_LoadCB, null, false);
    }

    /// <summary>
    /// Leaves the previous rows in place when the asset is missing or isn't a TextAsset; otherwise
    /// it rebuilds both collections from scratch.
    /// </summary>
    static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        TextAsset textAsset = obj as TextAsset;
        
        if (textAsset == null)
        {
            UniCore.Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream mem = new MemoryStream(textAsset.bytes);
        BinaryReader binaryReader = new BinaryReader(mem);

        array.Clear();
        dict.Clear();

        int length = binaryReader.ReadInt32();

        for (int i = 0; i < length; ++i)
        {
            ConfRepZoneGroup data = new ConfRepZoneGroup();
            data.Read(binaryReader);
            
            array.Add(data);
            // The key order, sn then zoneGroupSn, must match the order Get(int, int) uses.
            int [] key = new int [] {data.sn,data.zoneGroupSn};
            // A repeated key pair makes Dictionary.Add throw and ends the load with only the
            // earlier rows stored.
            dict.Add(key, data);
        }
    }

    /// <summary>
    /// Returns null when no row was loaded under this pair.
    /// </summary>
    public static ConfRepZoneGroup Get(int sn,int zoneGroupSn)
    {
        ConfRepZoneGroup ret;
        int[] key = new int [] {sn,zoneGroupSn};
        if (dict.TryGetValue(key, out ret))
            return ret;
        return null;
    }

    /// <summary>
    /// Returns the first row in file order whose named public property equals the converted
    /// propertyValue. Returns null for an unknown property name or when nothing matches.
    /// </summary>
    public static ConfRepZoneGroup Get(string propertyName, object propertyValue)
    {
        Type t = typeof(ConfRepZoneGroup);
        System.Reflection.PropertyInfo propertyInfo = t.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        }
        if (propertyInfo != null)
        {
            for (int i = 0;i < ConfRepZoneGroup.array.Count;i++)            
            {
                if ((propertyInfo.GetValue(ConfRepZoneGroup.array[i], null)).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }

}
