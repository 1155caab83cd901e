/*
 * Loads the AI table from the "AI" text asset in config.bundle and serves lookups on it. LoadAsset
 * loads it blocking and LoadAssetAsync loads it through the loader's callback; both hand the asset
 * to OnLoadObject. OnLoadObject reads a row count, then that many rows parsed by Read, into the
 * shared static list and a dictionary keyed by sn, SkillAI and groupID. Both Get overloads read
 * only that static state, so they return null until a load has completed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfAI
{
    private int _sn;
    private int _SkillAI;
    private int _groupID;
    private int _moveAiProb;
    private int _SkillAIProb;
    private int _MoveAIs;
    private int _groupCD;
    private int _groupDistanceMin;
    private int _groupDistanceMax;
    private int _groupPriority;
    private int _groupLife;
    private int _groupProb;
    private string[] _Skills;
    private int _CD;
    private int _ignoreUnderAttack;
    private int _batiType;
    private int _distanceMin;
    private int _distanceMax;
    private int _priority;
    private int _life;
    private int _prob;

    public static List<ConfAI> array = new List<ConfAI>();
    /// <summary>
    /// Keyed by a three-int array. Get builds a fresh array for every lookup, so an entry can only
    /// be found if the comparer matches keys by content; default array equality compares references
    /// and would miss every time.
    /// </summary>
    private static Dictionary<int[], ConfAI> dict = new Dictionary<int[], ConfAI>(new SoltaDor.KeyComparer());

    public int sn { get { return _sn; } }
    public int SkillAI { get { return _SkillAI; } }
    public int groupID { get { return _groupID; } }
    public int moveAiProb { get { return _moveAiProb; } }
    public int SkillAIProb { get { return _SkillAIProb; } }
    public int MoveAIs { get { return _MoveAIs; } }
    public int groupCD { get { return _groupCD; } }
    public int groupDistanceMin { get { return _groupDistanceMin; } }
    public int groupDistanceMax { get { return _groupDistanceMax; } }
    public int groupPriority { get { return _groupPriority; } }
    public int groupLife { get { return _groupLife; } }
    public int groupProb { get { return _groupProb; } }
    public string[] Skills { get { return _Skills; } }
    public int CD { get { return _CD; } }
    public int ignoreUnderAttack { get { return _ignoreUnderAttack; } }
    public int batiType { get { return _batiType; } }
    public int distanceMin { get { return _distanceMin; } }
    public int distanceMax { get { return _distanceMax; } }
    public int priority { get { return _priority; } }
    public int life { get { return _life; } }
    public int prob { get { return _prob; } }

    /// <summary>
    /// Values are read in the exact order the row was written, so adding, dropping or reordering a
    /// read shifts every later field. Skills is a 16-bit count followed by that many
    /// length-prefixed strings; a count of 0 gives an empty array rather than null.
    /// </summary>
    void Read(System.IO.BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _SkillAI = reader.ReadInt32();
        _groupID = reader.ReadInt32();
        _moveAiProb = reader.ReadInt32();
        _SkillAIProb = reader.ReadInt32();
        _MoveAIs = reader.ReadInt32();
        _groupCD = reader.ReadInt32();
        _groupDistanceMin = reader.ReadInt32();
        _groupDistanceMax = reader.ReadInt32();
        _groupPriority = reader.ReadInt32();
        _groupLife = reader.ReadInt32();
        _groupProb = reader.ReadInt32();
        int Skills_len = reader.ReadInt16();
        _Skills = new string[Skills_len];
        for(int i=0; i<Skills_len; i++)
        {
            _Skills[i] = reader.ReadString();
        }
        _CD = reader.ReadInt32();
        _ignoreUnderAttack = reader.ReadInt32();
        _batiType = reader.ReadInt32();
        _distanceMin = reader.ReadInt32();
        _distanceMax = reader.ReadInt32();
        _priority = reader.ReadInt32();
        _life = reader.ReadInt32();
        _prob = reader.ReadInt32();
    }

    
    /// <summary>
    /// Created on the first async load and reused, so repeated LoadAssetAsync calls pass the same
    /// delegate instance.
    /// </summary>
    private static UniCore.ObjectCallback OnLoadCallbackCache = null;
    public static void LoadAsset()
    {
        Object obj = UniCore.AssetLoader.LoadAsset("config.bundle", "AI", false);
        OnLoadObject(null, obj, null);
    }
    public static void LoadAssetAsync()
    {
        string name = "config.bundle";
        string path = "AI";
        if(OnLoadCallbackCache == null)
        {
            OnLoadCallbackCache = new UniCore.ObjectCallback(OnLoadObject);
        }
        UniCore.AssetLoader.LoadAssetAsync(name, path, OnLoadCallbackCache);
    }
    
    /// <summary>
    /// A missing or non-text asset is logged and leaves the current rows in place, because the
    /// return comes before the clears. Otherwise the table is replaced: an int32 row count comes
    /// first and rows follow back to back. dict.Add throws on a repeated (sn, SkillAI, groupID)
    /// key, which ends the load with the rows read so far already in array and dict.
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
            ConfAI value = new ConfAI();
            value.Read(reader);
            array.Add(value); 
            int[] key = new int[]{value.sn, value.SkillAI, value.groupID};
            dict.Add(key, value);
        }
    }

    public static ConfAI Get(int sn, int SkillAI, int groupID)
    {
        ConfAI ret;
        int[] key = new int[]{sn, SkillAI, groupID};
        if(dict.TryGetValue(key, out ret))
        {
            return ret;
        }
        return null;
    }
    
    /// <summary>
    /// Linear scan that returns the first row, in file order, whose named public instance property
    /// equals the value; an unknown name returns null. A value of another type is converted first,
    /// e.g. the string "12" for sn becomes int 12, and an unconvertible value throws. A null value
    /// throws at GetType. Array properties such as Skills compare by reference, so a newly built
    /// array never matches.
    /// </summary>
    public static ConfAI Get(string propertyName, object propertyValue)
    {
        System.Type classType = typeof(ConfAI);
        System.Reflection.PropertyInfo prop = classType.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if(prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if(prop != null)
        {
            for(int i=0; i<ConfAI.array.Count; i++)
            {
                if(prop.GetValue(ConfAI.array[i], null).Equals(propertyValue))
                {
                    return ConfAI.array[i];
                }
            }
        }
        return null;
    }

}
