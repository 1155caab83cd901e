/*
 * Loads the ChatEmoji rows from config.bundle into a static list and an sn-keyed dictionary, and
 * answers lookups on them. Both loaders pass the asset to OnLoadObject, which replaces the old
 * rows by reading an Int32 count and then three fields per row. Get then finds a row by sn or by
 * scanning array for a property value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

public class ConfChatEmoji
{
    private int _sn;
    private string _emoCode;
    private string _emoRes;

    public ConfChatEmoji() { }

    public int sn { get { return _sn; } }
    public string emoCode { get { return _emoCode; } }
    public string emoRes { get { return _emoRes; } }

    /// <summary>
    /// Each row is an Int32 followed by two length-prefixed strings, read in this fixed order;
    /// reordering the reads would misread every later row.
    /// </summary>
    void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._emoCode = reader.ReadString();
        this._emoRes = reader.ReadString();
    }

    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "ChatEmoji", false);
        OnLoadObject(null, asset, null);
    }

    static ObjectCallback s_OnLoadObject = null;
    public static void LoadAssetAsync()
    {
        string assetBundleName = "config.bundle";
        string assetName = "ChatEmoji";
        if (s_OnLoadObject == null)
        {
            s_OnLoadObject = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(assetBundleName, assetName, s_OnLoadObject, null, false);
    }

    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        // A null or non-text asset is logged, and the current rows stay untouched.
        var asset = obj as TextAsset;
        if(asset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(asset.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        int arrayCount = reader.ReadInt32();
        for (int i = 0; i < arrayCount; i++)
        {
            ConfChatEmoji confChatEmoji = new ConfChatEmoji();
            confChatEmoji.Read(reader);
            array.Add(confChatEmoji);
            // Dictionary.Add throws on a repeated sn, which ends the load with the earlier rows
            // still in array and dict.
            dict.Add(confChatEmoji.sn, confChatEmoji);
        }
    }

    /// <summary>
    /// Returns null for an unknown id or before any load, so callers must check the result.
    /// </summary>
    public static ConfChatEmoji Get(int id)
    {
        ConfChatEmoji value = null;
        if(dict.TryGetValue(id, out value))
        {
            return value;
        }
        return null;
    }
    /// <summary>
    /// For example, Get("emoCode", x) compares each row's emoCode with x using Equals and returns
    /// the first match in file order, or null.
    /// </summary>
    public static ConfChatEmoji Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfChatEmoji);
        PropertyInfo prop = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if (prop != null)
        {
            for (int i = 0; i < ConfChatEmoji.array.Count; i++)
            {
                if (prop.GetValue(ConfChatEmoji.array[i], null).Equals(propertyValue))
                {
                    return ConfChatEmoji.array[i];
                }
            }
        }
        return null;
    }

    public static List<ConfChatEmoji> array = new List<ConfChatEmoji>();

    static Dictionary<int, ConfChatEmoji> dict = new Dictionary<int, ConfChatEmoji>();
}
