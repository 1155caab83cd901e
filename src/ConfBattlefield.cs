/*
 * Loads the battlefield table from the "Battlefield" text asset in config.bundle and serves
 * lookups on it. LoadAsset and LoadAssetAsync both deliver the asset to OnLoadObject. OnLoadObject
 * reads a row count and then parses each row with Read into the static list and a dictionary keyed
 * by sn. The Get overloads only read those collections, so they return null until a load has
 * succeeded.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfBattlefield
{
    private int _sn;
    private string _name;
    private int _mapSn;
    private int _type;
    private int[] _value;
    private int[] _reliveBuff;
    private int _reliveTime;
    private int _times;
    private string[] _sceneItems;

    public static List<ConfBattlefield> array = new List<ConfBattlefield>();
    private static Dictionary<int, ConfBattlefield> dict = new Dictionary<int, ConfBattlefield>();

    public int sn { get { return _sn; } }
    public string name { get { return _name; } }
    public int mapSn { get { return _mapSn; } }
    public int type { get { return _type; } }
    public int[] value { get { return _value; } }
    public int[] reliveBuff { get { return _reliveBuff; } }
    public int reliveTime { get { return _reliveTime; } }
    public int times { get { return _times; } }
    public string[] sceneItems { get { return _sceneItems; } }

    /// <summary>
    /// Field order has to match the row layout exactly. value, reliveBuff and sceneItems are each a
    /// 16-bit count followed by that many items, int32s for the first two and length-prefixed
    /// strings for the last. A zero count gives an empty array. reliveTime and times sit between
    /// the second and third arrays, so their reads cannot be moved.
    /// </summary>
    void Read(System.IO.BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _name = reader.ReadString();
        _mapSn = reader.ReadInt32();
        _type = reader.ReadInt32();
        int value_len = reader.ReadInt16();
        _value = new int[value_len];
        for(int i=0; i<value_len; i++)
        {
            _value[i] = reader.ReadInt32();
        }
        int reliveBuff_len = reader.ReadInt16();
        _reliveBuff = new int[reliveBuff_len];
        for(int i=0; i<reliveBuff_len; i++)
        {
            _reliveBuff[i] = reader.ReadInt32();
        }
        _reliveTime = reader.ReadInt32();
        _times = reader.ReadInt32();
        int sceneItems_len = reader.ReadInt16();
        _sceneItems = new string[sceneItems_len];
        for(int i=0; i<sceneItems_len; i++)
        {
            _sceneItems[i] = reader.ReadString();
        }
    }

    
    /// <summary>
    /// Cached after first creation so each LoadAssetAsync call reuses one delegate.
    /// </summary>
    private static UniCore.ObjectCallback OnLoadCallbackCache = null;
    public static void LoadAsset()
    {
        Object obj = UniCore.AssetLoader.LoadAsset("config.bundle", "Battlefield", false);
        OnLoadObject(null, obj, null);
    }
    public static void LoadAssetAsync()
    {
        string name = "config.bundle";
        string path = "Battlefield";
        if(OnLoadCallbackCache == null)
        {
            OnLoadCallbackCache = new UniCore.ObjectCallback(OnLoadObject);
        }
        UniCore.AssetLoader.LoadAssetAsync(name, path, OnLoadCallbackCache);
    }
    
    /// <summary>
    /// Logs and returns without touching the current rows if the asset is not a text asset. A
    /// successful load replaces both collections from an int32 row count. A duplicate sn makes
    /// dict.Add throw and stops the load partway.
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
            ConfBattlefield value = new ConfBattlefield();
            value.Read(reader);
            array.Add(value); 
            dict.Add(value.sn, value);
        }
    }

    /// <summary>
    /// Returns null for an unknown sn or before any load has completed.
    /// </summary>
    public static ConfBattlefield Get(int id)
    {
        ConfBattlefield ret;
        if(dict.TryGetValue(id, out ret))
        {
            return ret;
        }
        return null;
    }
    
    /// <summary>
    /// Scans rows in file order and returns the first whose named property equals the value,
    /// converting the value to the property type first, e.g. "3" for mapSn becomes 3. Unknown names
    /// return null and unconvertible values throw. The array properties compare by reference, so
    /// only a string or int property can realistically match.
    /// </summary>
    public static ConfBattlefield Get(string propertyName, object propertyValue)
    {
        System.Type classType = typeof(ConfBattlefield);
        System.Reflection.PropertyInfo prop = classType.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if(prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if(prop != null)
        {
            for(int i=0; i<ConfBattlefield.array.Count; i++)
            {
                if(prop.GetValue(ConfBattlefield.array[i], null).Equals(propertyValue))
                {
                    return ConfBattlefield.array[i];
                }
            }
        }
        return null;
    }

}
