/*
 * Loads the RandomRepModeExact table from config.bundle into static storage keyed by the pair of
 * sn and type. LoadAsset and LoadAssetAsync both end in OnLoadObject, which resets the list and
 * dictionary and reads every row with Read in sequence from one BinaryReader. Each row is six
 * Int32 values followed by an Int16-counted array of Int32 values in repSn. Get(int, int) returns
 * the row for an exact sn and type pair, and Get(string, object) returns the first row matching
 * one property.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Reflection;
using UniCore;

public class ConfRandomRepModeExact
{   
    private int _sn;
    private int _type;
    private int _startRoom;
    private int _exactPro;
    private int _minExact;
    private int _maxExact;
    private int[] _repSn;
        
    public ConfRandomRepModeExact()
    {
    }
    
    public int sn
    {
        get {
            return _sn;
        }
    }
    
    public int type
    {
        get {
            return _type;
        }
    }
    
    public int startRoom
    {
        get {
            return _startRoom;
        }
    }
    
    public int exactPro
    {
        get {
            return _exactPro;
        }
    }
    
    public int minExact
    {
        get {
            return _minExact;
        }
    }
    
    public int maxExact
    {
        get {
            return _maxExact;
        }
    }
    
    public int[] repSn
    {
        get {
            return _repSn;
        }
    }
    
    private void Read(System.IO.BinaryReader reader)
    {
        // The six fixed Int32 fields take 24 bytes, and repSn then adds 2 bytes of count plus 4
        // per entry. A row with three repSn values is 24 + 2 + 12 = 38 bytes.
        this._sn = reader.ReadInt32();
        this._type = reader.ReadInt32();
        this._startRoom = reader.ReadInt32();
        this._exactPro = reader.ReadInt32();
        this._minExact = reader.ReadInt32();
        this._maxExact = reader.ReadInt32();
        int repSnLen = reader.ReadInt16();
        this._repSn = new int[repSnLen];
        for(int repSnIdx = 0; repSnIdx < repSnLen; repSnIdx++)
        {
            this._repSn[repSnIdx] = reader.ReadInt32();
        }
    }
    
    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "RandomRepModeExact");
        OnLoadObject(null, asset, null);
    }
    
    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "RandomRepModeExact";
        if(s_OnLoadObject == null)
        {
            // The delegate is created once and reused for every async request.
            s_OnLoadObject = OnLoadObject;
        }
        AssetLoader.LoadAssetAsync(bundleName, assetName, s_OnLoadObject, null);
    }
    
    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        TextAsset textAsset = obj as TextAsset;
        if(textAsset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }
        // The whole asset is wrapped in a memory stream so that rows are decoded in sequence from
        // one reader.
        System.IO.MemoryStream stream = new System.IO.MemoryStream(textAsset.bytes);
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        array.Clear();
        dict.Clear();
        // The row count is an Int32 at the start of the asset, and a count of zero leaves both
        // tables empty.
        int lineLen = reader.ReadInt32();
        for(int lineIdx = 0; lineIdx < lineLen; lineIdx++)
        {
            ConfRandomRepModeExact data = new ConfRandomRepModeExact();
            data.Read(reader);
            array.Add(data);
            // The key order sn, type must match Get(int, int); the key arrays are compared by
            // content through SoltaDor.KeyComparer.
            int[] key = { data.sn, data.type };
            dict.Add(key, data);
        }
    }

    public static List<ConfRandomRepModeExact> array = new List<ConfRandomRepModeExact>();
    private static Dictionary<int[], ConfRandomRepModeExact> dict = new Dictionary<int[], ConfRandomRepModeExact>(new SoltaDor.KeyComparer());
    public static ConfRandomRepModeExact Get(int sn, int type) {
        ConfRandomRepModeExact result;
        int[] key = { sn, type };
        // Returns null when no row has this exact pair, including before any load.
        if (dict.TryGetValue(key, out result)) return result;
        return null;
    }
    
    public static ConfRandomRepModeExact Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfRandomRepModeExact);
        PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Default | BindingFlags.Public | BindingFlags.Instance);
        // The value is converted only when its type differs; for example, a long 2 becomes int 2
        // for type. A null value throws at GetType once the property name is found.
        if(property != null && property.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
        }
        if(property != null)
        {
            for(int arrayIdx = 0; arrayIdx < array.Count; arrayIdx++)
            {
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
