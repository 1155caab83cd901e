/*
 * Reads the QuestPoint table from config.bundle into static collections of ConfQuestPoint rows.
 * The synchronous LoadAsset and the asynchronous LoadAssetAsync both hand the loaded object to
 * OnLoadObject. OnLoadObject replaces the contents of the list and the sn-keyed dictionary by
 * decoding a row count and then calling Read once per row on a shared BinaryReader. Read takes the
 * localized name, map name and two description texts for the current locale, and reads icon,
 * position, start and end ids and reward strings as stored. Get(int) and Get(string, object) serve
 * lookups from those tables.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Reflection;
using UniCore;

public class ConfQuestPoint
{   
    private int _sn;
    private string _name;
    private string _mapName;
    private string _icon;
    private int _position;
    private int _startId;
    private int _endId;
    private string[] _reward;
    private string _blockDesc;
    private string _unblockDesc;
        
    public ConfQuestPoint()
    {
    }
    
    public int sn
    {
        get {
            return _sn;
        }
    }
    
    public string name
    {
        get {
            return _name;
        }
    }
    
    public string mapName
    {
        get {
            return _mapName;
        }
    }
    
    public string icon
    {
        get {
            return _icon;
        }
    }
    
    public int position
    {
        get {
            return _position;
        }
    }
    
    public int startId
    {
        get {
            return _startId;
        }
    }
    
    public int endId
    {
        get {
            return _endId;
        }
    }
    
    public string[] reward
    {
        get {
            return _reward;
        }
    }
    
    public string blockDesc
    {
        get {
            return _blockDesc;
        }
    }
    
    public string unblockDesc
    {
        get {
            return _unblockDesc;
        }
    }
    
    private void Read(System.IO.BinaryReader reader)
    {
        // Each row is read in place from the shared reader, so this order is the row's byte layout
        // and a row ends exactly where the next one begins.
        this._sn = reader.ReadInt32();
        this._name = string.Empty;
        int nameLen = reader.ReadInt16();
        for(int nameIdx = 0; nameIdx < nameLen; nameIdx++)
        {
            string nameLocale = reader.ReadString();
            string nameValue = reader.ReadString();
            if (UniCore.EnumUtils.IsEqual(nameLocale, Localization.GetLocale()))
            {
				this._name = nameValue;
			}
        }
        // Like name, mapName keeps only the current locale's text, read from an Int16 count of
        // locale/text pairs. Every pair is consumed, and no match leaves the text empty rather
        // than null.
        this._mapName = string.Empty;
        int mapNameLen = reader.ReadInt16();
        for(int mapNameIdx = 0; mapNameIdx < mapNameLen; mapNameIdx++)
        {
            string mapNameLocale = reader.ReadString();
            string mapNameValue = reader.ReadString();
            if (UniCore.EnumUtils.IsEqual(mapNameLocale, Localization.GetLocale()))
            {
				this._mapName = mapNameValue;
			}
        }
        this._icon = reader.ReadString();
        this._position = reader.ReadInt32();
        this._startId = reader.ReadInt32();
        this._endId = reader.ReadInt32();
        int rewardLen = reader.ReadInt16();
        // Reward entries are stored as raw strings and kept in file order.
        this._reward = new string[rewardLen];
        for(int rewardIdx = 0; rewardIdx < rewardLen; rewardIdx++)
        {
            this._reward[rewardIdx] = reader.ReadString();
        }
        this._blockDesc = string.Empty;
        int blockDescLen = reader.ReadInt16();
        for(int blockDescIdx = 0; blockDescIdx < blockDescLen; blockDescIdx++)
        {
            string blockDescLocale = reader.ReadString();
            string blockDescValue = reader.ReadString();
            if (UniCore.EnumUtils.IsEqual(blockDescLocale, Localization.GetLocale()))
            {
				this._blockDesc = blockDescValue;
			}
        }
        this._unblockDesc = string.Empty;
        int unblockDescLen = reader.ReadInt16();
        for(int unblockDescIdx = 0; unblockDescIdx < unblockDescLen; unblockDescIdx++)
        {
            string unblockDescLocale = reader.ReadString();
            string unblockDescValue = reader.ReadString();
            if (UniCore.EnumUtils.IsEqual(unblockDescLocale, Localization.GetLocale()))
            {
				this._unblockDesc = unblockDescValue;
			}
        }
    }
    
    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "QuestPoint");
        OnLoadObject(null, asset, null);
    }
    
    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "QuestPoint";
        if(s_OnLoadObject == null)
        {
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
        System.IO.MemoryStream stream = new System.IO.MemoryStream(textAsset.bytes);
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        // Both tables are cleared only after the asset checks out, so calling a load twice
        // replaces the rows rather than appending to them.
        array.Clear();
        dict.Clear();
        // The Int32 row count comes first, and each Read then advances the reader past one full
        // row.
        int lineLen = reader.ReadInt32();
        for(int lineIdx = 0; lineIdx < lineLen; lineIdx++)
        {
            ConfQuestPoint data = new ConfQuestPoint();
            data.Read(reader);
            array.Add(data);
            dict.Add(data.sn, data);
        }
    }

    public static List<ConfQuestPoint> array = new List<ConfQuestPoint>();
    private static Dictionary<int, ConfQuestPoint> dict = new Dictionary<int, ConfQuestPoint>();
    /// <summary>
    /// Returns null for an unknown sn or before any load has run.
    /// </summary>
    public static ConfQuestPoint Get(int id) {
        ConfQuestPoint result;
        if (dict.TryGetValue(id, out result)) return result;
        return null;
    }
    
    public static ConfQuestPoint Get(string propertyName, object propertyValue)
    {
        // Scans rows in list order and returns the first one whose public instance property equals
        // the value. The property is matched by its exact, case-sensitive name, and an unknown
        // name returns null. The value is converted to the property type first because boxed
        // values of different types never compare equal. For example, Get("position", 4L) turns 4L
        // into int 4 and then matches a row whose position is 4. A null value with a known
        // property name throws, since GetType is called on it.
        Type type = typeof(ConfQuestPoint);
        PropertyInfo property = type.GetProperty(propertyName, BindingFlags.Default | BindingFlags.Public | BindingFlags.Instance);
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
