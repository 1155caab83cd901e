/*
 * Loads the ChatShortcut rows from config.bundle and indexes them by the (sn, type) pair. Either
 * loader ends in OnLoadObject, which clears the shared array and dict, reads a row count, and has
 * Read decode each row. Read picks the text for the current locale as it goes. Get looks rows up
 * by key or by a scanned property value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

public class ConfChatShortcut
{
    private int _sn;
    private int _type;
    private string _fastReply;

    public ConfChatShortcut() { }

    public int sn { get { return _sn; } }
    public int type { get { return _type; } }
    public string fastReply { get { return _fastReply; } }

    /// <summary>
    /// Reads sn and type as Int32, then a localized fastReply block made of an Int16 count of
    /// locale/text pairs.
    /// </summary>
    void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._type = reader.ReadInt32();
        this._fastReply = string.Empty;
        // All pairs are consumed to keep the stream in step, and the last one matching the current
        // locale is kept. fastReply stays empty when nothing matches or the count is 0.
        int fastReplyCount = reader.ReadInt16();
        for (int i = 0; i < fastReplyCount; i++)
        {
            string key = reader.ReadString();
            string val = reader.ReadString();
            if (EnumUtils.IsEqual(key, Localization.GetLocale()))
            {
                this._fastReply = val;
            }
        }
    }

    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "ChatShortcut", false);
        OnLoadObject(null, asset, null);
    }

    static ObjectCallback s_OnLoadObject = null;
    public static void LoadAssetAsync()
    {
        string assetBundleName = "config.bundle";
        string assetName = "ChatShortcut";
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

        // Cleared only once a TextAsset is in hand; a null asset returns above and keeps the
        // earlier rows.
        array.Clear();
        dict.Clear();

        int arrayCount = reader.ReadInt32();
        for (int i = 0; i < arrayCount; i++)
        {
            ConfChatShortcut confChatShortcut = new ConfChatShortcut();
            confChatShortcut.Read(reader);
            array.Add(confChatShortcut);
            // The same sn with a different type is a separate row. Lookup by a new array relies on
            // the comparer matching arrays by content.
            int[] keyArr = new int[] { confChatShortcut.sn, confChatShortcut.type };
            dict.Add(keyArr, confChatShortcut);
        }
    }

    /// <summary>
    /// Both parts of the key are required, e.g. Get(7, 2) does not find a row stored as (7, 1).
    /// </summary>
    public static ConfChatShortcut Get(int sn, int type)
    {
        ConfChatShortcut value = null;
        int[] keyArr = new int[] { sn, type };
        if(dict.TryGetValue(keyArr, out value))
        {
            return value;
        }
        return null;
    }
    /// <summary>
    /// A non-null propertyValue is needed for a known name. It is converted to the property's type
    /// before comparing, so "2" searched on type matches int 2.
    /// </summary>
    public static ConfChatShortcut Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfChatShortcut);
        PropertyInfo prop = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if (prop != null)
        {
            for (int i = 0; i < ConfChatShortcut.array.Count; i++)
            {
                if (prop.GetValue(ConfChatShortcut.array[i], null).Equals(propertyValue))
                {
                    return ConfChatShortcut.array[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rows in file order, scanned by the property search and filled together with dict.
    /// </summary>
    public static List<ConfChatShortcut> array = new List<ConfChatShortcut>();

    static Dictionary<int[], ConfChatShortcut> dict = new Dictionary<int[], ConfChatShortcut>(new SoltaDor.KeyComparer());
}
