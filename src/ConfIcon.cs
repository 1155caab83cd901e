/*
 * Maps each sn to an icon name string, read from the Icon asset in config.bundle. Either load
 * method ends in OnLoadObject, which refills array in file order and fills dict keyed by sn.
 * Get(int) answers from dict, and Get(string, object) searches array by a public property named at
 * run time.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UniCore;
using Object = UnityEngine.Object;

public class ConfIcon
{
    public static List<ConfIcon> array = new List<ConfIcon>();
    private static Dictionary<int, ConfIcon> dict = new Dictionary<int, ConfIcon>();
    private static ObjectCallback s_ObjectCallback;

    public ConfIcon()
    {
    }

    public int sn
    {
        get { return _sn; }
    }
    private int _sn;

    public string icon
    {
        get { return _icon; }
    }
    private string _icon;

    private void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        // Each row is a 4-byte sn followed by a length-prefixed string, read in that order.
        this._icon = reader.ReadString();
    }

    public static void LoadAsset()
    {
        Object asset = AssetLoader.LoadAsset("config.bundle", "Icon");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "Icon";
        if (null == s_ObjectCallback)
        {
            s_ObjectCallback = new ObjectCallback(OnLoadObject);
        }
        AssetLoader.LoadAssetAsync(bundleName, assetName, s_ObjectCallback, null);
    }

    private static void OnLoadObject(string name, Object obj, object callbackData)
    {
        // A failed load, or an asset of another type, only logs an error, and the icons loaded
        // earlier remain available.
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

        // The leading 4-byte count sets how many rows follow. A count of 0 leaves both collections
        // empty, and an sn that repeats makes dict.Add throw partway through the load.
        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            ConfIcon value = new ConfIcon();
            value.Read(reader);
            array.Add(value);

            dict.Add(value.sn, value);
        }
    }

    public static ConfIcon Get(int id)
    {
        ConfIcon value;
        if (dict.TryGetValue(id, out value))
        {
            return value;
        }
        else
        {
            return null;
        }
    }

    public static ConfIcon Get(string propertyName, object propertyValue)
    {
        System.Type t = typeof(ConfIcon);
        PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        // ChangeType lets a caller pass the string "12" for sn and still match the int 12. A value
        // that cannot convert makes ChangeType throw, and a null value throws once the property is
        // found.
        if (null != p && p.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, p.PropertyType);
        }
        if (null != p)
        {
            for (int i = 0; i < array.Count; ++i)
            {
                if (p.GetValue(array[i], null).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }
}
