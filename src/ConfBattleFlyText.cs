/*
 * Loads the battle fly-text table from the "BattleFlyText" text asset in config.bundle and serves
 * lookups by sn or by any property. Both load methods route the asset to OnLoadObject, which
 * parses rows with Read into the static list and an sn-keyed dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfBattleFlyText
{
    private int _sn;
    private string _color;
    private int _type;
    private string _text;

    public static List<ConfBattleFlyText> array = new List<ConfBattleFlyText>();
    private static Dictionary<int, ConfBattleFlyText> dict = new Dictionary<int, ConfBattleFlyText>();

    public int sn { get { return _sn; } }
    public string color { get { return _color; } }
    public int type { get { return _type; } }
    public string text { get { return _text; } }

    /// <summary>
    /// After sn, color and type comes a 16-bit count of locale/text pairs. Every pair must be read
    /// to keep the stream aligned, but text keeps only the value whose key matches the current
    /// locale. If none match, text stays empty; if several match, the last one wins. The locale is
    /// read at load time, so a later locale change needs a reload.
    /// </summary>
    void Read(System.IO.BinaryReader reader)
    {
        _sn = reader.ReadInt32();
        _color = reader.ReadString();
        _type = reader.ReadInt32();
        _text = string.Empty;
        int value_map_len = reader.ReadInt16();
        for(int i=0; i<value_map_len; i++)
        {
            string key = reader.ReadString();
            string value = reader.ReadString();
            if(UniCore.EnumUtils.IsEqual<UniCore.Locale>(key, UniCore.Localization.GetLocale()))
            {
                _text = value;
            }
        }
    }

    
    private static UniCore.ObjectCallback OnLoadCallbackCache = null;
    public static void LoadAsset()
    {
        Object obj = UniCore.AssetLoader.LoadAsset("config.bundle", "BattleFlyText", false);
        OnLoadObject(null, obj, null);
    }
    public static void LoadAssetAsync()
    {
        string name = "config.bundle";
        string path = "BattleFlyText";
        if(OnLoadCallbackCache == null)
        {
            OnLoadCallbackCache = new UniCore.ObjectCallback(OnLoadObject);
        }
        UniCore.AssetLoader.LoadAssetAsync(name, path, OnLoadCallbackCache);
    }
    
    /// <summary>
    /// Leaves existing rows untouched when the asset is missing. Otherwise it clears and refills
    /// both collections; a repeated sn makes dict.Add throw mid-load.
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
            ConfBattleFlyText value = new ConfBattleFlyText();
            value.Read(reader);
            array.Add(value); 
            dict.Add(value.sn, value);
        }
    }

    public static ConfBattleFlyText Get(int id)
    {
        ConfBattleFlyText ret;
        if(dict.TryGetValue(id, out ret))
        {
            return ret;
        }
        return null;
    }
    
    /// <summary>
    /// Returns the first matching row in file order, or null. The value is converted to the
    /// property's type when the types differ, and a null value throws.
    /// </summary>
    public static ConfBattleFlyText Get(string propertyName, object propertyValue)
    {
        System.Type classType = typeof(ConfBattleFlyText);
        System.Reflection.PropertyInfo prop = classType.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        if(prop != null && prop.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, prop.PropertyType);
        }
        if(prop != null)
        {
            for(int i=0; i<ConfBattleFlyText.array.Count; i++)
            {
                if(prop.GetValue(ConfBattleFlyText.array[i], null).Equals(propertyValue))
                {
                    return ConfBattleFlyText.array[i];
                }
            }
        }
        return null;
    }

}
