/*
 * Loads the RandomRepDrop table from config.bundle into static storage; each row holds only an sn
 * and a times value. OnLoadObject is reached from either LoadAsset or the LoadAssetAsync callback.
 * It clears the list and dictionary, then reads each row and indexes it by the pair of both
 * values. Get(int, int) looks up that exact pair, while Get(string, object) finds the first row
 * with one matching property.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Reflection;
using UniCore;

public class ConfRandomRepDrop
{   
    private int _sn;
    private int _times;
        
    public ConfRandomRepDrop()
    {
    }
    
    public int sn
    {
        get {
            return _sn;
        }
    }
    
    public int times
    {
        get {
            return _times;
        }
    }
    
    private void Read(System.IO.BinaryReader reader)
    {
        // Each row is exactly two Int32 values, sn then times, so a table of n rows takes 4 + 8n
        // bytes.
        this._sn = reader.ReadInt32();
        this._times = reader.ReadInt32();
    }
    
    public static void LoadAsset()
    {
        UnityEngine.Object asset = AssetLoader.LoadAsset("config.bundle", "RandomRepDrop");
        OnLoadObject(null, asset, null);
    }
    
    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "RandomRepDrop";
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
        array.Clear();
        dict.Clear();
        int lineLen = reader.ReadInt32();
        for(int lineIdx = 0; lineIdx < lineLen; lineIdx++)
        {
            ConfRandomRepDrop data = new ConfRandomRepDrop();
            data.Read(reader);
            array.Add(data);
            // The key is a fresh array, so the dictionary depends on SoltaDor.KeyComparer to
            // compare keys by content; with the default comparer every lookup would miss.
            int[] key = { data.sn, data.times };
            // Add throws when a second row has a pair the comparer treats as equal, leaving the
            // earlier rows in both tables.
            dict.Add(key, data);
        }
    }

    public static List<ConfRandomRepDrop> array = new List<ConfRandomRepDrop>();
    private static Dictionary<int[], ConfRandomRepDrop> dict = new Dictionary<int[], ConfRandomRepDrop>(new SoltaDor.KeyComparer());
    public static ConfRandomRepDrop Get(int sn, int times) {
        ConfRandomRepDrop result;
        // The pair must be built as sn then times to match the keys stored while loading.
        int[] key = { sn, times };
        if (dict.TryGetValue(key, out result)) return result;
        return null;
    }
    
    public static ConfRandomRepDrop Get(string propertyName, object propertyValue)
    {
        // Because sn alone is not the dictionary key, Get("sn", 7) is the way to find a row by sn,
        // and it returns the first such row in file order. A long such as 7L is converted to int
        // first.
        Type type = typeof(ConfRandomRepDrop);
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
