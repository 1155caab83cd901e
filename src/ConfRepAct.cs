/*
 * Holds one row of the "RepAct" table from config.bundle, and keeps all loaded rows in a static
 * list plus a dictionary keyed by sn. Both load methods end in OnLoadObject, which clears the
 * collections, reads an Int32 row count and calls Read per row in stream order. Get(int) and
 * Get(string, object) then query the loaded rows. Here name and desc are single length-prefixed
 * strings, not per-locale pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UniCore;



public class ConfRepAct
{
    private int _sn;
    public int sn
    {
        get { return _sn;}
    }
    private string _name;
    public string name
    {
        get { return _name;}
    }
    private string _desc;
    public string desc
    {
        get { return _desc;}
    }
    private int _lvEnter;
    public int lvEnter
    {
        get { return _lvEnter;}
    }
    private int _repSn;
    public int repSn
    {
        get { return _repSn;}
    }
    private int _numMin;
    public int numMin
    {
        get { return _numMin;}
    }
    private int _numMax;
    public int numMax
    {
        get { return _numMax;}
    }
    private int _numFit;
    public int numFit
    {
        get { return _numFit;}
    }
    private int _pvpMatchSec;
    public int pvpMatchSec
    {
        get { return _pvpMatchSec;}
    }
    private int _dayAwardNum;
    public int dayAwardNum
    {
        get { return _dayAwardNum;}
    }
    private int[] _openHour;
    public int[] openHour
    {
        get { return _openHour;}
    }
    private int[] _openMinute;
    public int[] openMinute
    {
        get { return _openMinute;}
    }
    private int[] _totalMinute;
    public int[] totalMinute
    {
        get { return _totalMinute;}
    }
    private int[] _openWeekDay;
    public int[] openWeekDay
    {
        get { return _openWeekDay;}
    }
    private string _openTip;
    public string openTip
    {
        get { return _openTip;}
    }
    /// <summary>
    /// Field order here is the binary layout. Four Int16-counted Int32 arrays follow the scalar
    /// fields, and reading them in any other order misaligns everything after them.
    /// </summary>
    private void Read(BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _name = reader.ReadString();
        _desc = reader.ReadString();
        _lvEnter = reader.ReadInt32();
        _repSn = reader.ReadInt32();
        _numMin = reader.ReadInt32();
        _numMax = reader.ReadInt32();
        _numFit = reader.ReadInt32();
        _pvpMatchSec = reader.ReadInt32();
        _dayAwardNum = reader.ReadInt32();
        // Each of the four schedule arrays has its own count and is read independently, so their
        // lengths can differ.
        _openHour = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _openHour.Length; ++i0)
            _openHour[i0] =  reader.ReadInt32();
        _openMinute = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _openMinute.Length; ++i0)
            _openMinute[i0] =  reader.ReadInt32();
        _totalMinute = new int[reader.ReadInt16()];
        for(int i0 = 0; i0 < _totalMinute.Length; ++i0)
            _totalMinute[i0] =  reader.ReadInt32();
        _openWeekDay = new int[reader.ReadInt16()];
        for (int _openWeekDay_i0 = 0; _openWeekDay_i0 < _openWeekDay.Length; ++ _openWeekDay_i0)
            _openWeekDay[_openWeekDay_i0] =  reader.ReadInt32();
        _openTip = reader.ReadString();
    }

    public static List<ConfRepAct> array = new List<ConfRepAct>();
    static Dictionary<int, ConfRepAct> dict = new Dictionary<int, ConfRepAct>();

    public static void LoadAsset()
    {
        var obj = AssetLoader.LoadAsset("config.bundle", "RepAct", false);

        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// Cached delegate that every async load reuses.
    /// </summary>
    static ObjectCallback s_LoadCB;

    public static void LoadAssetAsync()
    {
        var name = "config.bundle";
        var assetName = "RepAct";
        if (s_LoadCB == null) 
            s_LoadCB = OnLoadObject;
                
        AssetLoader.LoadAssetAsync(name, assetName, s_LoadCB, null, false);
    }

    /// <summary>
    /// An object that isn't a TextAsset is logged and ignored before anything is cleared, so the
    /// rows from an earlier load remain.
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
            ConfRepAct data = new ConfRepAct();
            data.Read(binaryReader);
            
            array.Add(data);
            // A duplicate sn makes Dictionary.Add throw and stops the load partway through.
            dict.Add(data.sn, data);
        }
    }

    /// <summary>
    /// Returns null when no row has this sn.
    /// </summary>
    public static ConfRepAct Get(int id)
    {
        ConfRepAct ret;
        if (dict.TryGetValue(id, out ret))
            return ret;
        return null;
    }

    /// <summary>
    /// Scans array in file order for the first row whose named public property equals
    /// propertyValue, after Convert.ChangeType has brought the value to the property's type.
    /// Returns null for an unknown property name or when nothing matches.
    /// </summary>
    public static ConfRepAct Get(string propertyName, object propertyValue)
    {
        Type t = typeof(ConfRepAct);
        System.Reflection.PropertyInfo propertyInfo = t.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        }
        if (propertyInfo != null)
        {
            for (int i = 0;i < ConfRepAct.array.Count;i++)            
            {
                if ((propertyInfo.GetValue(ConfRepAct.array[i], null)).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }

}
