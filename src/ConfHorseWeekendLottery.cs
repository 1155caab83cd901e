/*
 * Decodes the HorseWeekendLottery asset from config.bundle into rows of six ints followed by a
 * variable-length int array. OnLoadObject runs either directly from LoadAsset or as the callback
 * from LoadAssetAsync. It refills array in file order and fills dict keyed by sn. Get(int) reads
 * from dict, and Get(string, object) walks array using reflection. A null or non-text asset is
 * only logged, and the previously loaded rows are kept.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UniCore;
using Object = UnityEngine.Object;

public class ConfHorseWeekendLottery
{
    public static List<ConfHorseWeekendLottery> array = new List<ConfHorseWeekendLottery>();
    private static Dictionary<int, ConfHorseWeekendLottery> dict = new Dictionary<int, ConfHorseWeekendLottery>();
    private static ObjectCallback s_ObjectCallback;

    public ConfHorseWeekendLottery()
    {
    }

    public int sn
    {
        get { return _sn; }
    }
    private int _sn;

    public int minLevel
    {
        get { return _minLevel; }
    }
    private int _minLevel;

    public int maxLevel
    {
        get { return _maxLevel; }
    }
    private int _maxLevel;

    public int costItemSn
    {
        get { return _costItemSn; }
    }
    private int _costItemSn;

    public int costItemNum
    {
        get { return _costItemNum; }
    }
    private int _costItemNum;

    public int costGoldNum
    {
        get { return _costGoldNum; }
    }
    private int _costGoldNum;

    /// <summary>
    /// The getter hands out the row's own array, so writing into it changes the loaded table for
    /// every later reader.
    /// </summary>
    public int[] horseBoxItemSn
    {
        get { return _horseBoxItemSn; }
    }
    private int[] _horseBoxItemSn;

    private void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._minLevel = reader.ReadInt32();
        this._maxLevel = reader.ReadInt32();
        this._costItemSn = reader.ReadInt32();
        this._costItemNum = reader.ReadInt32();
        this._costGoldNum = reader.ReadInt32();

        // The list is a 16-bit count followed by that many 4-byte ints. A count of 3 therefore
        // takes 2 + 12 = 14 bytes, and a count of 0 gives an empty array. A negative count makes
        // the array allocation throw.
        short horseBoxItemSnCount = reader.ReadInt16();
        this._horseBoxItemSn = new int[horseBoxItemSnCount];
        for (short horseBoxItemSnIndex = 0; horseBoxItemSnIndex < horseBoxItemSnCount; ++horseBoxItemSnIndex)
        {
            this._horseBoxItemSn[horseBoxItemSnIndex] = reader.ReadInt32();
        }
    }

    public static void LoadAsset()
    {
        Object asset = AssetLoader.LoadAsset("config.bundle", "HorseWeekendLottery");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "HorseWeekendLottery";
        if (null == s_ObjectCallback)
        {
            s_ObjectCallback = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(bundleName, assetName, s_ObjectCallback, null);
    }

    private static void OnLoadObject(string name, Object obj, object callbackData)
    {
        TextAsset textAsset = obj as TextAsset;
        if (null == textAsset)
        {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(textAsset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        // The leading 4-byte count sets how many rows follow. Any bytes after the last row are
        // left unread.
        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            ConfHorseWeekendLottery value = new ConfHorseWeekendLottery();
            value.Read(reader);
            array.Add(value);

            dict.Add(value.sn, value);
        }
    }

    public static ConfHorseWeekendLottery Get(int id)
    {
        ConfHorseWeekendLottery value;
        // Returns null for an sn that is not loaded, so callers must check the result before using
        // the row.
        if (dict.TryGetValue(id, out value))
        {
            return value;
        }
        else
        {
            return null;
        }
    }

    public static ConfHorseWeekendLottery Get(string propertyName, object propertyValue)
    {
        System.Type t = typeof(ConfHorseWeekendLottery);
        PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (null != p && p.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, p.PropertyType);
        }
        if (null != p)
        {
            for (int i = 0; i < array.Count; ++i)
            {
                // Array-typed properties such as horseBoxItemSn compare by reference here, so only
                // the exact array held by a row matches. Int properties such as minLevel compare
                // by value, and the first match in file order is returned.
                if (p.GetValue(array[i], null).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }
}
