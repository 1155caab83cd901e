/*
 * Loads the rows of the ChallengeRepBox text asset from config.bundle and serves lookups on them.
 * LoadAsset, or LoadAssetAsync through its callback, hands the asset to OnLoadObject. OnLoadObject
 * clears the shared static array and dict, reads an Int32 row count, and has Read decode each row
 * in a fixed field order. A row is then found by its (sn, index) pair through dict, or by any
 * public property through a linear scan of array.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

public class ConfChallengeRepBox
{
    /// <summary>
    /// _sn and _index together form the dict key, so one pair maps to one row in the lookup.
    /// </summary>
    private int _sn;
    private int _index;
    private int _limit;
    private string _name;
    private string _desc;
    private int _star;
    private string[] _rewards;
    private string _res;
    private int _model;

    public ConfChallengeRepBox() { }

    public int sn { get { return _sn; } }
    public int index { get { return _index; } }
    public int limit { get { return _limit; } }
    public string name { get { return _name; } }
    public string desc { get { return _desc; } }
    public int star { get { return _star; } }
    public string[] rewards { get { return _rewards; } }
    public string res { get { return _res; } }
    public int model { get { return _model; } }

    /// <summary>
    /// Reads one row. The asset carries no field tags, so the order and width of every read here
    /// must match the writer exactly; one extra or missing read shifts all later fields and rows.
    /// Each localized text is an Int16 count of locale/text string pairs.
    /// </summary>
    void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._index = reader.ReadInt32();
        this._limit = reader.ReadInt32();
        this._name = string.Empty;
        // Every pair is read even when it does not match, to keep the stream aligned. The last
        // pair whose key EnumUtils.IsEqual matches to the current locale wins. For example, pairs
        // (A, x) and (B, y) under locale B give y, and with no match the name stays empty.
        int nameCount = reader.ReadInt16();
        for (int i = 0; i < nameCount; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._name = val;
            }
        }
        this._desc = string.Empty;
        int descCount = reader.ReadInt16();
        for (int i = 0; i < descCount; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._desc = val;
            }
        }
        this._star = reader.ReadInt32();
        // An Int16 count followed by that many strings; a count of 0 gives an empty array rather
        // than null.
        int rewardsCount = reader.ReadInt16();
        this._rewards = new string[rewardsCount];
        for (int i = 0; i < rewardsCount; i++)
        {
            this._rewards[i] = reader.ReadString();
        }
        this._res = reader.ReadString();
        this._model = reader.ReadInt32();
    }

    public static void LoadAsset()
    {
        // Synchronous path: the loaded object goes straight to OnLoadObject, which logs and
        // returns if it is not a TextAsset.
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "ChallengeRepBox", false);
        OnLoadObject(null, asset, null);
    }

    /// <summary>
    /// The callback delegate is built on the first LoadAssetAsync call and reused by later calls.
    /// </summary>
    static ObjectCallback s_OnLoadObject = null;
    public static void LoadAssetAsync()
    {
        string assetBundleName = "config.bundle";
        string assetName = "ChallengeRepBox";
        if (s_OnLoadObject == null)
        {
            s_OnLoadObject = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(assetBundleName, assetName, s_OnLoadObject, null, false);
    }

    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        var asset = obj as TextAsset;
        if(asset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        // Cleared only after the asset check passes, so a failed load keeps the previous rows and
        // a successful one replaces them all. If a read throws partway, the rows added so far
        // remain.
        array.Clear();
        dict.Clear();

        int arrayCount = reader.ReadInt32();
        for (int i = 0; i < arrayCount; i++)
        {
            ConfChallengeRepBox confChallengeRepBox = new ConfChallengeRepBox();
            confChallengeRepBox.Read(reader);
            array.Add(confChallengeRepBox);
            // A new array is the key. Get finds it again only if the comparer matches arrays by
            // their elements, because array equality is by reference by default.
            int[] keyArr = new int[] { confChallengeRepBox.sn, confChallengeRepBox.index };
            dict.Add(keyArr, confChallengeRepBox);
        }
    }

    /// <summary>
    /// Returns the row for the (sn, index) pair, or null when there is no such pair or nothing is
    /// loaded.
    /// </summary>
    public static ConfChallengeRepBox Get(int sn, int index)
    {
        ConfChallengeRepBox value = null;
        int[] keyArr = new int[] { sn, index };
        if(dict.TryGetValue(keyArr, out value))
        {
            return value;
        }
        return null;
    }
    /// <summary>
    /// propertyName must match a public instance property name exactly, or null is returned. For a
    /// known name, propertyValue must be non-null because GetType is called on it. A value of
    /// another type is passed through Convert.ChangeType, so long 3 or string "3" for sn becomes
    /// int 3; a failed conversion throws.
    /// </summary>
    public static ConfChallengeRepBox Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfChallengeRepBox);
        PropertyInfo prop = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if (prop != null)
        {
            // Scans in file order and returns the first match. Array-valued properties such as
            // rewards compare by reference, so they match only the very same array instance.
            for (int i = 0; i < ConfChallengeRepBox.array.Count; i++)
            {
                if (prop.GetValue(ConfChallengeRepBox.array[i], null).Equals(propertyValue))
                {
                    return ConfChallengeRepBox.array[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps rows in file order and backs the property search, while dict indexes the same rows by
    /// key; OnLoadObject fills and clears both together.
    /// </summary>
    public static List<ConfChallengeRepBox> array = new List<ConfChallengeRepBox>();

    static Dictionary<int[], ConfChallengeRepBox> dict = new Dictionary<int[], ConfChallengeRepBox>(new SoltaDor.KeyComparer());
}
