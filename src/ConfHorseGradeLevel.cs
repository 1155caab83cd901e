/*
 * Builds a lookup table of sn and grade integer pairs from the binary HorseGradeLevel asset in
 * config.bundle. LoadAsset loads the asset at once. LoadAssetAsync instead hands OnLoadObject to
 * the loader as a callback. Either way, OnLoadObject rebuilds the static array in file order and
 * rebuilds dict keyed by sn. Get(int) is a hash lookup in dict, while Get(string, object) scans
 * array by a public property named at run time. Both return null until a load has filled the
 * collections.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UniCore;
using Object = UnityEngine.Object;

public class ConfHorseGradeLevel
{
    /// <summary>
    /// Rows are kept in the order they appear in the asset. Get(string, object) walks this list, so
    /// its first match is the earliest row in the file.
    /// </summary>
    public static List<ConfHorseGradeLevel> array = new List<ConfHorseGradeLevel>();
    private static Dictionary<int, ConfHorseGradeLevel> dict = new Dictionary<int, ConfHorseGradeLevel>();
    private static ObjectCallback s_ObjectCallback;

    public ConfHorseGradeLevel()
    {
    }

    public int sn
    {
        get { return _sn; }
    }
    private int _sn;

    public int grade
    {
        get { return _grade; }
    }
    private int _grade;

    /// <summary>
    /// Each row is read as two little-endian 4-byte ints, sn then grade, so each row takes 8 bytes
    /// and the asset must store the fields in that order.
    /// </summary>
    private void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._grade = reader.ReadInt32();
    }

    public static void LoadAsset()
    {
        Object asset = AssetLoader.LoadAsset("config.bundle", "HorseGradeLevel");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "HorseGradeLevel";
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

        // The clears happen only after the asset passes the TextAsset check, so a null or non-text
        // asset leaves the old rows in place. A stream that ends early, or a repeated sn, throws
        // partway and leaves only the rows read so far.
        array.Clear();
        dict.Clear();

        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            ConfHorseGradeLevel value = new ConfHorseGradeLevel();
            value.Read(reader);
            array.Add(value);

            dict.Add(value.sn, value);
        }
    }

    public static ConfHorseGradeLevel Get(int id)
    {
        ConfHorseGradeLevel value;
        if (dict.TryGetValue(id, out value))
        {
            return value;
        }
        else
        {
            return null;
        }
    }

    public static ConfHorseGradeLevel Get(string propertyName, object propertyValue)
    {
        System.Type t = typeof(ConfHorseGradeLevel);
        PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        // Boxed values compare equal only when their types match. A long 3 passed for grade is
        // therefore converted to int 3 first. A null propertyValue throws here once the property
        // exists, and an unknown name returns null.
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
