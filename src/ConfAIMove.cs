/*
 * Loads the AI move table from the "AIMove" text asset in config.bundle and serves lookups on it.
 * The blocking LoadAsset path and the callback-based LoadAssetAsync path both end in OnLoadObject.
 * OnLoadObject fills the static list in file order and a dictionary keyed by sn and groupId, using
 * Read for each row. Lookups work only on that static state, so they find nothing before a load
 * finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfAIMove
{
    private int _sn;
    private int _groupId;
    private int _groupCD;
    private int _groupDistanceMin;
    private int _groupDistanceMax;
    private int _groupPriority;
    private int _groupLife;
    private int _groupProb;
    private int _name;
    private int _type;
    private int[] _values;
    private int[] _buffSn;
    private int _CD;
    private int _priority;
    private int _life;
    private int _prob;

    public static List<ConfAIMove> array = new List<ConfAIMove>();
    /// <summary>
    /// The key is a two-int array, and Get allocates a new one per call, so lookups rely on the
    /// comparer matching arrays by their contents rather than by reference.
    /// </summary>
    private static Dictionary<int[], ConfAIMove> dict = new Dictionary<int[], ConfAIMove>(new SoltaDor.KeyComparer());

    public int sn { get { return _sn; } }
    public int groupId { get { return _groupId; } }
    public int groupCD { get { return _groupCD; } }
    public int groupDistanceMin { get { return _groupDistanceMin; } }
    public int groupDistanceMax { get { return _groupDistanceMax; } }
    public int groupPriority { get { return _groupPriority; } }
    public int groupLife { get { return _groupLife; } }
    public int groupProb { get { return _groupProb; } }
    public int name { get { return _name; } }
    public int type { get { return _type; } }
    public int[] values { get { return _values; } }
    public int[] buffSn { get { return _buffSn; } }
    public int CD { get { return _CD; } }
    public int priority { get { return _priority; } }
    public int life { get { return _life; } }
    public int prob { get { return _prob; } }

    /// <summary>
    /// Reads must follow the binary row layout field by field. values and buffSn each start with a
    /// 16-bit count followed by that many int32s, read in that order. A count of 0 yields an empty
    /// array, not null.
    /// </summary>
    void Read(System.IO.BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _groupId = reader.ReadInt32();
        _groupCD = reader.ReadInt32();
        _groupDistanceMin = reader.ReadInt32();
        _groupDistanceMax = reader.ReadInt32();
        _groupPriority = reader.ReadInt32();
        _groupLife = reader.ReadInt32();
        _groupProb = reader.ReadInt32();
        _name = reader.ReadInt32();
        _type = reader.ReadInt32();
        int values_len = reader.ReadInt16();
        _values = new int[values_len];
        for(int i=0; i<values_len; i++)
        {
            _values[i] = reader.ReadInt32();
        }
        int buffSn_len = reader.ReadInt16();
        _buffSn = new int[buffSn_len];
        for(int i=0; i<buffSn_len; i++)
        {
            _buffSn[i] = reader.ReadInt32();
        }
        _CD = reader.ReadInt32();
        _priority = reader.ReadInt32();
        _life = reader.ReadInt32();
        _prob = reader.ReadInt32();
    }

    
    /// <summary>
    /// Built once on first use so every async request reuses the same callback delegate.
    /// </summary>
    private static UniCore.ObjectCallback OnLoadCallbackCache = null;
    public static void LoadAsset()
    {
        Object obj = UniCore.AssetLoader.LoadAsset("config.bundle", "AIMove", false);
        OnLoadObject(null, obj, null);
    }
    public static void LoadAssetAsync()
    {
        string name = "config.bundle";
        string path = "AIMove";
        if(OnLoadCallbackCache == null)
        {
            OnLoadCallbackCache = new UniCore.ObjectCallback(OnLoadObject);
        }
        UniCore.AssetLoader.LoadAssetAsync(name, path, OnLoadCallbackCache);
    }
    
    /// <summary>
    /// Returns before clearing if the asset is missing or not text, so an earlier load survives. A
    /// successful load discards old rows and reads an int32 count of rows. A duplicate (sn,
    /// groupId) pair makes dict.Add throw partway through, leaving only the rows before it.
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
            ConfAIMove value = new ConfAIMove();
            value.Read(reader);
            array.Add(value); 
            int[] key = new int[]{value.sn, value.groupId};
            dict.Add(key, value);
        }
    }

    public static ConfAIMove Get(int sn, int groupId)
    {
        ConfAIMove ret;
        int[] key = new int[]{sn, groupId};
        if(dict.TryGetValue(key, out ret))
        {
            return ret;
        }
        return null;
    }
    
    /// <summary>
    /// Returns the first row in list order whose public property of that name equals the value, or
    /// null for an unknown name or no match. Values of a different type go through
    /// Convert.ChangeType, which throws if they cannot convert. values and buffSn are arrays and
    /// compare by reference, so they never match a new array.
    /// </summary>
    public static ConfAIMove Get(string propertyName, object propertyValue)
    {
        System.Type classType = typeof(ConfAIMove);
        System.Reflection.PropertyInfo prop = classType.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if(prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if(prop != null)
        {
            for(int i=0; i<ConfAIMove.array.Count; i++)
            {
                if(prop.GetValue(ConfAIMove.array[i], null).Equals(propertyValue))
                {
                    return ConfAIMove.array[i];
                }
            }
        }
        return null;
    }

}
