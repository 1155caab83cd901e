/*
 * Loads the challenge table from the "ChallengeRep" text asset in config.bundle and serves lookups
 * on it. LoadAsset and LoadAssetAsync both pass the asset to OnLoadObject. OnLoadObject fills the
 * static list and an sn-keyed dictionary with rows parsed by Read. Each row holds its level range,
 * map list and up to five level/reward sub-entries built by Read.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfChallengeRep
{
    private int _sn;
    private int _minLevel;
    private int _maxLevel;
    private int _challengeRepBoxSn;
    private int[] _mapSn;
    private ConfChallengeRepsub[] _confChallengeRepsub;
    
    /// <summary>
    /// One sub-entry of a row: a level number paired with its reward strings, built only by Read
    /// from a non-empty slot.
    /// </summary>
    public class ConfChallengeRepsub
    {
        public int _repLevel;
        public string[] _firstReward;
        public ConfChallengeRepsub(int repLevel, string[] firstReward)
        {
            this._repLevel = repLevel;
            this._firstReward = firstReward;
        }
        public int repLevel
        {
            get { return _repLevel; }
        }
        public string[] firstReward
        {
            get { return _firstReward; }
        }
    }
    public static List<ConfChallengeRep> array = new List<ConfChallengeRep>();
    private static Dictionary<int, ConfChallengeRep> dict = new Dictionary<int, ConfChallengeRep>();

    public int sn { get { return _sn; } }
    public int minLevel { get { return _minLevel; } }
    public int maxLevel { get { return _maxLevel; } }
    public int challengeRepBoxSn { get { return _challengeRepBoxSn; } }
    public int[] mapSn { get { return _mapSn; } }
    public ConfChallengeRepsub[] confChallengeRepsub { get { return _confChallengeRepsub; } }

    void Read(System.IO.BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _minLevel = reader.ReadInt32();
        _maxLevel = reader.ReadInt32();
        _challengeRepBoxSn = reader.ReadInt32();
        int mapSn_len = reader.ReadInt16();
        _mapSn = new int[mapSn_len];
        for(int i=0; i<mapSn_len; i++)
        {
            _mapSn[i] = reader.ReadInt32();
        }
        // Each row always stores exactly five slots, each an int32 level then a 16-bit count of
        // reward strings. Every slot is fully read to keep the stream aligned, but it is kept only
        // if its level is nonzero or it has at least one reward. has_items is reset for each slot.
        // For example, slots (3,[a]), (0,[]), (0,[b]), (0,[]), (0,[]) keep two entries, so array
        // index 1 holds the third slot and the position no longer matches the slot number. With
        // all five slots empty, the array is empty.
        List<ConfChallengeRepsub> confChallengeRepsub_list = new List<ConfChallengeRepsub>();
        for(int i=0; i<5; i++)
        {
            bool has_items = false;
            int repLevel = reader.ReadInt32();
            if(!has_items && repLevel != 0)
            {
                has_items = true;
            }
            int firstReward_len = reader.ReadInt16();
            if(!has_items && firstReward_len > 0)
            {
                has_items = true;
            }
            string[] firstReward = new string[firstReward_len];
            for(int j=0; j<firstReward_len; j++)
            {
                firstReward[j] = reader.ReadString();
            }
            if(has_items)
            {
                ConfChallengeRepsub item = new ConfChallengeRepsub(repLevel, firstReward);
                confChallengeRepsub_list.Add(item);
            }
        }
        _confChallengeRepsub = confChallengeRepsub_list.ToArray();
    }

    
    private static UniCore.ObjectCallback OnLoadCallbackCache = null;
    public static void LoadAsset()
    {
        Object obj = UniCore.AssetLoader.LoadAsset("config.bundle", "ChallengeRep", false);
        OnLoadObject(null, obj, null);
    }
    public static void LoadAssetAsync()
    {
        string name = "config.bundle";
        string path = "ChallengeRep";
        if(OnLoadCallbackCache == null)
        {
            OnLoadCallbackCache = new UniCore.ObjectCallback(OnLoadObject);
        }
        UniCore.AssetLoader.LoadAssetAsync(name, path, OnLoadCallbackCache);
    }
    
    /// <summary>
    /// The asset check comes before the clears, so a failed load keeps the previous rows. Otherwise
    /// both collections are rebuilt from an int32 row count, and a repeated sn makes dict.Add throw
    /// partway.
    /// </summary>
    static void OnLoadObject(string name, Object obj, object callbackData)
    {
        TextAsset mapFile = obj as TextAsset;
        if(mapFile == null)
        {
            UniCore.Log.Asset.Error("text asset is null");
            return;
        }
        System.IO.MemoryStream ms = new System.IO.MemoryStream(mapFile.bytes);
        System.IO.BinaryReader reader = new System.IO.BinaryReader(ms);
        array.Clear();
        dict.Clear();
        int array_len = reader.ReadInt32();
        for(int i=0; i<array_len; i++)
        {
            ConfChallengeRep value = new ConfChallengeRep();
            value.Read(reader);
            array.Add(value); 
            dict.Add(value.sn, value);
        }
    }

    public static ConfChallengeRep Get(int id)
    {
        ConfChallengeRep ret;
        if(dict.TryGetValue(id, out ret))
        {
            return ret;
        }
        return null;
    }
    
    /// <summary>
    /// Returns the first row in file order whose named property equals the value after type
    /// conversion, or null. Properties such as mapSn and confChallengeRepsub are arrays and compare
    /// by reference, so they never match a new array.
    /// </summary>
    public static ConfChallengeRep Get(string propertyName, object propertyValue)
    {
        System.Type classType = typeof(ConfChallengeRep);
        System.Reflection.PropertyInfo prop = classType.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if(prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if(prop != null)
        {
            for(int i=0; i<ConfChallengeRep.array.Count; i++)
            {
                if(prop.GetValue(ConfChallengeRep.array[i], null).Equals(propertyValue))
                {
                    return ConfChallengeRep.array[i];
                }
            }
        }
        return null;
    }

}
