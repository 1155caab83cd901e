/*
 * Loads a table of quest chapter rows from the QuestChapter text asset in config.bundle and keeps
 * them in static lookups. LoadAsset and LoadAssetAsync fetch the asset, and both end in
 * OnLoadObject. OnLoadObject clears the static list and dictionary, reads a row count, then builds
 * one instance per row with Read. Read consumes fields in a fixed binary order and keeps only the
 * text for the current locale. Afterwards Get(int) looks rows up by sn and Get(string, object)
 * scans the list by a public property; both return null until a load has filled the tables.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Reflection;
using UniCore;

public class ConfQuestChapter
{   
    private int _sn;
    private string _name;
    private string _desc;
    private string _res;
    private int[] _point;
        
    public ConfQuestChapter()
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
    
    public string desc
    {
        get {
            return _desc;
        }
    }
    
    public string res
    {
        get {
            return _res;
        }
    }
    
    public int[] point
    {
        get {
            return _point;
        }
    }
    
    private void Read(System.IO.BinaryReader reader)
    {
        // The reads follow the asset's byte layout exactly, so moving, adding or dropping one
        // shifts every later field and every later row.
        this._sn = reader.ReadInt32();
        this._name = string.Empty;
        // Each localized text is an Int16 pair count followed by locale and text strings. Every
        // pair is read even after a match so the stream stays aligned. The last matching pair
        // wins, and no match leaves string.Empty. Example: a count of 2 where the second locale is
        // the current one leaves the second text.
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
        this._desc = string.Empty;
        int descLen = reader.ReadInt16();
        for(int descIdx = 0; descIdx < descLen; descIdx++)
        {
            string descLocale = reader.ReadString();
            string descValue = reader.ReadString();
            if (UniCore.EnumUtils.IsEqual(descLocale, Localization.GetLocale()))
            {
				this._desc = descValue;
			}
        }
        this._res = reader.ReadString();
        int pointLen = reader.ReadInt16();
        // A count of 0 gives an empty array, never null.
        this._point = new int[pointLen];
        for(int pointIdx = 0; pointIdx < pointLen; pointIdx++)
        {
            this._point[pointIdx] = reader.ReadInt32();
        }
    }
    
    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "QuestChapter");
        OnLoadObject(null, asset, null);
    }
    
    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "QuestChapter";
        // The method-group conversion is cached so every async request passes the same delegate
        // instance.
        if(s_OnLoadObject == null)
        {
            s_OnLoadObject = OnLoadObject;
        }
        AssetLoader.LoadAssetAsync(bundleName, assetName, s_OnLoadObject, null);
    }
    
    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData)
    {
        TextAsset textAsset = obj as TextAsset;
        // Returning before the clears keeps any previously loaded rows when the asset is missing
        // or is not a TextAsset.
        if(textAsset == null)
        {
            Log.Asset.Error("text asset is null");
            return;
        }
        System.IO.MemoryStream stream = new System.IO.MemoryStream(textAsset.bytes);
        System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
        array.Clear();
        dict.Clear();
        int lineLen = reader.ReadInt32();
        for(int lineIdx = 0; lineIdx < lineLen; lineIdx++)
        {
            ConfQuestChapter data = new ConfQuestChapter();
            data.Read(reader);
            array.Add(data);
            // Dictionary.Add throws on a repeated sn, which ends the load with the rows read so
            // far already in both tables.
            dict.Add(data.sn, data);
        }
    }

    public static List<ConfQuestChapter> array = new List<ConfQuestChapter>();
    private static Dictionary<int, ConfQuestChapter> dict = new Dictionary<int, ConfQuestChapter>();
    public static ConfQuestChapter Get(int id) {
        ConfQuestChapter result;
        if (dict.TryGetValue(id, out result)) return result;
        return null;
    }
    
    public static ConfQuestChapter Get(string propertyName, object propertyValue)
    {
        Type type = typeof(ConfQuestChapter);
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
