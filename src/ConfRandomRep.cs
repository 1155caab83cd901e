/*
 * Loads the RandomRep table from config.bundle and exposes its rows through static lookups. Each
 * row combines plain Int32 settings, two texts picked for the current locale, and several
 * length-prefixed arrays of ids, counts and strings. Loading through LoadAsset or through the
 * callback registered by LoadAssetAsync runs OnLoadObject. OnLoadObject resets the shared list and
 * sn dictionary and fills them by calling Read for each row in turn. Rows can then be fetched by
 * sn with Get(int) or by a public property value with Get(string, object).
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Reflection;
using UniCore;

public class ConfRandomRep
{   
    private int _sn;
    private int _tier;
    private string _name;
    private string _desc;
    private int _scenceSn;
    private int _roomNumbers;
    private int _healthCount;
    private int _cosumption;
    private int _modeId;
    private int[] _modeMonsterType;
    private string[] _reward;
    private string[] _dropItem;
    private int[] _dropItemNum;
    private int _maxMultiple;
    private int[] _mapSn;
    private int[] _npcSn;
    private int _element;
    private string[] _monsterPropCorrect1;
    private string[] _monsterPropCorrect2;
    private string[] _monsterPropCorrect3;
    private string[] _monsterPropCorrect4;
        
    public ConfRandomRep()
    {
    }
    
    public int sn
    {
        get {
            return _sn;
        }
    }
    
    public int tier
    {
        get {
            return _tier;
        }
    }
    
    public string name
    {
        get {
            return _name;
        }
    }
    
    public string desc
    {
        get {
            return _desc;
        }
    }
    
    public int scenceSn
    {
        get {
            return _scenceSn;
        }
    }
    
    public int roomNumbers
    {
        get {
            return _roomNumbers;
        }
    }
    
    public int healthCount
    {
        get {
            return _healthCount;
        }
    }
    
    public int cosumption
    {
        get {
            return _cosumption;
        }
    }
    
    public int modeId
    {
        get {
            return _modeId;
        }
    }
    
    public int[] modeMonsterType
    {
        get {
            return _modeMonsterType;
        }
    }
    
    public string[] reward
    {
        get {
            return _reward;
        }
    }
    
    public string[] dropItem
    {
        get {
            return _dropItem;
        }
    }
    
    public int[] dropItemNum
    {
        get {
            return _dropItemNum;
        }
    }
    
    public int maxMultiple
    {
        get {
            return _maxMultiple;
        }
    }
    
    public int[] mapSn
    {
        get {
            return _mapSn;
        }
    }
    
    public int[] npcSn
    {
        get {
            return _npcSn;
        }
    }
    
    public int element
    {
        get {
            return _element;
        }
    }
    
    public string[] monsterPropCorrect1
    {
        get {
            return _monsterPropCorrect1;
        }
    }
    
    public string[] monsterPropCorrect2
    {
        get {
            return _monsterPropCorrect2;
        }
    }
    
    public string[] monsterPropCorrect3
    {
        get {
            return _monsterPropCorrect3;
        }
    }
    
    public string[] monsterPropCorrect4
    {
        get {
            return _monsterPropCorrect4;
        }
    }
    
    private void Read(System.IO.BinaryReader reader)
    {
        // Reads must follow the stored order field by field. tier comes right after sn and before
        // the localized texts, and every later Int32 or array starts where the previous one ended.
        this._sn = reader.ReadInt32();
        this._tier = reader.ReadInt32();
        this._name = string.Empty;
        // The loop reads every locale/text pair, not just the matching one, so the reader ends
        // after the name block. The last pair whose locale matches the current one sets the name;
        // otherwise it stays string.Empty.
        int nameLen = reader.ReadInt16();
        for(int nameIdx = 0; nameIdx < nameLen; nameIdx++)
        {
            string nameLocale = reader.ReadString();
            string nameValue = reader.ReadString();
            if (UniCore.EnumUtils.IsEqual(nameLocale, Localization.GetLocale()))
            {
				this._name = nameValue;
			}
        }
        this._desc = string.Empty;
        int descLen = reader.ReadInt16();
        for(int descIdx = 0; descIdx < descLen; descIdx++)
        {
            string descLocale = reader.ReadString();
            string descValue = reader.ReadString();
            if (UniCore.EnumUtils.IsEqual(descLocale, Localization.GetLocale()))
            {
				this._desc = descValue;
			}
        }
        // Five plain Int32 values follow the description block with no count prefix, so together
        // they take 20 bytes.
        this._scenceSn = reader.ReadInt32();
        this._roomNumbers = reader.ReadInt32();
        this._healthCount = reader.ReadInt32();
        this._cosumption = reader.ReadInt32();
        this._modeId = reader.ReadInt32();
        // Every array here has the same shape: an Int16 count, then that many Int32 values or
        // strings. A count of 2 for modeMonsterType consumes 2 + 2 × 4 = 10 bytes, and a count of
        // 0 yields an empty array.
        int modeMonsterTypeLen = reader.ReadInt16();
        this._modeMonsterType = new int[modeMonsterTypeLen];
        for(int modeMonsterTypeIdx = 0; modeMonsterTypeIdx < modeMonsterTypeLen; modeMonsterTypeIdx++)
        {
            this._modeMonsterType[modeMonsterTypeIdx] = reader.ReadInt32();
        }
        int rewardLen = reader.ReadInt16();
        this._reward = new string[rewardLen];
        for(int rewardIdx = 0; rewardIdx < rewardLen; rewardIdx++)
        {
            this._reward[rewardIdx] = reader.ReadString();
        }
        // dropItem and dropItemNum each carry their own count prefix, so their lengths are read
        // independently of each other.
        int dropItemLen = reader.ReadInt16();
        this._dropItem = new string[dropItemLen];
        for(int dropItemIdx = 0; dropItemIdx < dropItemLen; dropItemIdx++)
        {
            this._dropItem[dropItemIdx] = reader.ReadString();
        }
        int dropItemNumLen = reader.ReadInt16();
        this._dropItemNum = new int[dropItemNumLen];
        for(int dropItemNumIdx = 0; dropItemNumIdx < dropItemNumLen; dropItemNumIdx++)
        {
            this._dropItemNum[dropItemNumIdx] = reader.ReadInt32();
        }
        // maxMultiple sits between the drop arrays and mapSn and is read alone, without a prefix.
        this._maxMultiple = reader.ReadInt32();
        int mapSnLen = reader.ReadInt16();
        this._mapSn = new int[mapSnLen];
        for(int mapSnIdx = 0; mapSnIdx < mapSnLen; mapSnIdx++)
        {
            this._mapSn[mapSnIdx] = reader.ReadInt32();
        }
        int npcSnLen = reader.ReadInt16();
        this._npcSn = new int[npcSnLen];
        for(int npcSnIdx = 0; npcSnIdx < npcSnLen; npcSnIdx++)
        {
            this._npcSn[npcSnIdx] = reader.ReadInt32();
        }
        // element is a single Int32 between npcSn and the four monsterPropCorrect string arrays,
        // which finish the row.
        this._element = reader.ReadInt32();
        int monsterPropCorrect1Len = reader.ReadInt16();
        this._monsterPropCorrect1 = new string[monsterPropCorrect1Len];
        for(int monsterPropCorrect1Idx = 0; monsterPropCorrect1Idx < monsterPropCorrect1Len; monsterPropCorrect1Idx++)
        {
            this._monsterPropCorrect1[monsterPropCorrect1Idx] = reader.ReadString();
        }
        int monsterPropCorrect2Len = reader.ReadInt16();
        this._monsterPropCorrect2 = new string[monsterPropCorrect2Len];
        for(int monsterPropCorrect2Idx = 0; monsterPropCorrect2Idx < monsterPropCorrect2Len; monsterPropCorrect2Idx++)
        {
            this._monsterPropCorrect2[monsterPropCorrect2Idx] = reader.ReadString();
        }
        int monsterPropCorrect3Len = reader.ReadInt16();
        this._monsterPropCorrect3 = new string[monsterPropCorrect3Len];
        for(int monsterPropCorrect3Idx = 0; monsterPropCorrect3Idx < monsterPropCorrect3Len; monsterPropCorrect3Idx++)
        {
            this._monsterPropCorrect3[monsterPropCorrect3Idx] = reader.ReadString();
        }
        int monsterPropCorrect4Len = reader.ReadInt16();
        this._monsterPropCorrect4 = new string[monsterPropCorrect4Len];
        for(int monsterPropCorrect4Idx = 0; monsterPropCorrect4Idx < monsterPropCorrect4Len; monsterPropCorrect4Idx++)
        {
            this._monsterPropCorrect4[monsterPropCorrect4Idx] = reader.ReadString();
        }
    }
    
    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "RandomRep");
        OnLoadObject(null, asset, null);
    }
    
    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "RandomRep";
        if(s_OnLoadObject == null)
        {
            // Caching the delegate lets repeated async loads pass one instance instead of
            // converting the method group each time.
            s_OnLoadObject = OnLoadObject;
        }
        AssetLoader.LoadAssetAsync(bundleName, assetName, s_OnLoadObject, null);
    }
    
    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        TextAsset textAsset = obj as TextAsset;
        if(textAsset == null)
        {
            // A missing or non-text asset is logged and leaves earlier rows untouched.
            Log.Asset.Error("text asset is null");
            return;
        }
        System.IO.MemoryStream stream = new System.IO.MemoryStream(textAsset.bytes);
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // The tables are reset before parsing, so a reload drops rows that are no longer in the
        // asset.
        array.Clear();
        dict.Clear();
        int lineLen = reader.ReadInt32();
        for(int lineIdx = 0; lineIdx < lineLen; lineIdx++)
        {
            ConfRandomRep data = new ConfRandomRep();
            data.Read(reader);
            array.Add(data);
            // Dictionary.Add throws if two rows share an sn, which stops the load with the earlier
            // rows already stored.
            dict.Add(data.sn, data);
        }
    }

    public static List<ConfRandomRep> array = new List<ConfRandomRep>();
    private static Dictionary<int, ConfRandomRep> dict = new Dictionary<int, ConfRandomRep>();
    public static ConfRandomRep Get(int id) {
        ConfRandomRep result;
        // An sn that is not loaded gives null rather than an exception.
        if (dict.TryGetValue(id, out result)) return result;
        return null;
    }
    
    public static ConfRandomRep Get(string propertyName, object propertyValue)
    {
        // Does a linear search for the first row, in file order, whose named public instance
        // property equals the value. The conversion happens first because a boxed long never
        // equals a boxed int: Get("tier", 3L) becomes int 3 and matches a row with tier 3. For
        // array properties such as mapSn, Equals compares references, so only the row's own array
        // instance matches.
        Type type = typeof(ConfRandomRep);
        PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Default | BindingFlags.Public | BindingFlags.Instance);
        if(property != null && property.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
        }
        if(property != null)
        {
            for(int arrayIdx = 0; arrayIdx < array.Count; arrayIdx++)
            {
                // Read sets every property to a non-null value, so calling Equals on the result
                // does not throw for loaded rows.
                if (property.GetValue(array[arrayIdx], null).Equals(propertyValue))
                {
                    return array[arrayIdx];
                }
            }
        }
        return null;
    }
    
    private static ObjectCallback s_OnLoadObject;
}
