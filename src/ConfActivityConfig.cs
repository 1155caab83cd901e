/*
 * Loads activity configuration records from a binary text asset in "config.bundle" and keeps them
 * in a static list and a dictionary keyed by sn. LoadAsset loads synchronously and LoadAssetAsync
 * loads through a callback, and both end in OnLoadObject. OnLoadObject rebuilds both collections
 * by reading a record count, then running Read once per record. Lookups go by sn through the
 * dictionary, or by any public instance property through a reflective scan of the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public class ConfActivityConfig
{
    private int _sn;
    private string _name;
    private string _desc;
    private string _openTip;
    private ConfActivityConfigsub[] _confActivityConfigsub;

    public int sn { get { return _sn; } }
    public string name { get { return _name; } }
    public string desc { get { return _desc; } }
    public string openTip { get { return _openTip; } }
    public ConfActivityConfigsub[] confActivityConfigsub { get { return _confActivityConfigsub; } }

    /// <summary>
    /// Fields are read in the fixed order the binary layout stores them, so reordering these reads
    /// shifts every later value.
    /// </summary>
    private void Read(BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _name = reader.ReadString();
        _desc = reader.ReadString();
        _openTip = reader.ReadString();

        // Exactly two schedule slots are always read, because each record stores both. Skipping an
        // empty slot would misalign the reader for the next record.
        List<ConfActivityConfigsub> list2 = new List<ConfActivityConfigsub>();
        for (int i2 = 0; i2 < 2; i2++)
        {
            // The flag becomes true as soon as any part of the slot holds data. For example, a
            // slot with no weekdays and a zero hour, minute and total is dropped, so the result
            // holds 0, 1 or 2 entries.
            bool flag2 = false;
            // A 16-bit count precedes the 32-bit weekday values.
            int len_openWeekDay = reader.ReadInt16();
            if (!flag2) {
                flag2 = len_openWeekDay > 0;
            }
            int[] openWeekDay = new int[len_openWeekDay];
            for (int i_openWeekDay = 0; i_openWeekDay < len_openWeekDay; i_openWeekDay++)
            {
                openWeekDay[i_openWeekDay] = reader.ReadInt32();
            }
            int openHour = reader.ReadInt32();
            if (!flag2) {
                flag2 = openHour != 0;
            }
            int openMinute = reader.ReadInt32();
            if (!flag2) {
                flag2 = openMinute != 0;
            }
            int totalMinute = reader.ReadInt32();
            if (!flag2) {
                flag2 = totalMinute != 0;
            }
            if (flag2) {
                list2.Add(new ConfActivityConfigsub(openWeekDay, openHour, openMinute, totalMinute));
            }
        }
        _confActivityConfigsub = list2.ToArray();
    }

    public class ConfActivityConfigsub
    {
        public int[] _openWeekDay;
        public int _openHour;
        public int _openMinute;
        public int _totalMinute;

        public ConfActivityConfigsub(int[] openWeekDay, int openHour, int openMinute, int totalMinute)
        {
            _openWeekDay = openWeekDay;
            _openHour = openHour;
            _openMinute = openMinute;
            _totalMinute = totalMinute;
        }

        public int[] openWeekDay { get { return _openWeekDay; } }
        public int openHour { get { return _openHour; } }
        public int openMinute { get { return _openMinute; } }
        public int totalMinute { get { return _totalMinute; } }

    }

    public static List<ConfActivityConfig> array = new List<ConfActivityConfig>();
    private static Dictionary<int, ConfActivityConfig> dict = new Dictionary<int, ConfActivityConfig>();

    static UniCore.ObjectCallback ber;
    public static void LoadAsset()
    {
        var assetObj = UniCore.AssetLoader.LoadAsset("config.bundle", "ActivityConfig", false);
        OnLoadObject(null, assetObj, null);
    }
    public static void LoadAssetAsync()
    {
        // The delegate is created once and reused on later async loads.
        if (ber == null) ber = new UniCore.ObjectCallback(OnLoadObject);
        UniCore.AssetLoader.LoadAssetAsync("config.bundle", "ActivityConfig", ber, null, false);
    }

    static void OnLoadObject(string name, UnityEngine.Object obj, System.Object callbackData)
    {
        UnityEngine.TextAsset asset = obj as UnityEngine.TextAsset;
        if (asset == null)
        {
            UniCore.Log.Asset.Error("text asset is null");
            return;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        // Clearing first makes a reload replace the data rather than append to it.
        array.Clear();
        dict.Clear();
        int len = reader.ReadInt32();
        for (int i = 0; i < len; i++)
        {
            ConfActivityConfig item = new ConfActivityConfig();
            item.Read(reader);
            array.Add(item);
            // A duplicate sn makes Dictionary.Add throw, which ends the load part way through.
            dict.Add(item.sn, item);
        }
    }

    /// <summary>
    /// Returns null when no record has this sn.
    /// </summary>
    public static ConfActivityConfig Get(int id)
    {
        ConfActivityConfig item;
        if (dict.TryGetValue(id, out item))
        {
            return item;
        }
        return null;
    }

    public static ConfActivityConfig Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfActivityConfig);
        const BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.Instance;
        PropertyInfo property = type.GetProperty(propertyName, bindingFlags);
        // The value is converted to the property's type so that Equals can match. For example,
        // Get("sn", "5") turns the string "5" into the int 5.
        if (property != null && property.PropertyType != propertyValue.GetType())
            propertyValue = Convert.ChangeType(propertyValue, property.PropertyType);
        if (property != null)
        {
            // The first match in file order wins, and an unknown property name returns null.
            for (int i = 0; i < array.Count; i++)
            {
                if (property.GetValue(array[i], null).Equals(propertyValue))
                    return array[i];
            }
        }
        return null;
    }
}
