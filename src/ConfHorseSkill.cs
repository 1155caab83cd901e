/*
 * Decodes the HorseSkill asset from config.bundle into rows of seven ints plus a description
 * picked for the current locale. Both load methods end in OnLoadObject, which refills the static
 * array in file order and fills dict keyed by the pair sn and level, so one sn can appear at
 * several levels. Get(sn, level) looks a row up by that pair. Get(string, object) returns the
 * first row whose named public property equals a given value. Before any load, both return null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UniCore;
using Object = UnityEngine.Object;

public class ConfHorseSkill
{
    public static List<ConfHorseSkill> array = new List<ConfHorseSkill>();
    /// <summary>
    /// Keys are int arrays, and arrays compare by reference by default. Each lookup builds a new
    /// array, so a match depends on the comparer passed here comparing the pairs by content.
    /// </summary>
    private static Dictionary<int[], ConfHorseSkill> dict = new Dictionary<int[], ConfHorseSkill>(new SoltaDor.KeyComparer());
    private static ObjectCallback s_ObjectCallback;

    public ConfHorseSkill()
    {
    }

    public int sn
    {
        get { return _sn; }
    }
    private int _sn;

    public int level
    {
        get { return _level; }
    }
    private int _level;

    public int atkProb
    {
        get { return _atkProb; }
    }
    private int _atkProb;

    public int atkFix
    {
        get { return _atkFix; }
    }
    private int _atkFix;

    public int worldAtkProb
    {
        get { return _worldAtkProb; }
    }
    private int _worldAtkProb;

    public int talentSn
    {
        get { return _talentSn; }
    }
    private int _talentSn;

    public int needScoreLevel
    {
        get { return _needScoreLevel; }
    }
    private int _needScoreLevel;

    public string desc
    {
        get { return _desc; }
    }
    private string _desc;

    private void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._level = reader.ReadInt32();
        this._atkProb = reader.ReadInt32();
        this._atkFix = reader.ReadInt32();
        this._worldAtkProb = reader.ReadInt32();
        this._talentSn = reader.ReadInt32();
        this._needScoreLevel = reader.ReadInt32();

        // The description is stored as a 16-bit count followed by locale and text pairs. Only text
        // whose locale IsEqual the result of Localization.GetLocale() is kept, and a later match
        // overwrites an earlier one. With no match, or a count of 0, the field stays empty. Every
        // pair is still read, so the stream stays aligned on the next row.
        this._desc = string.Empty;
        short descCount = reader.ReadInt16();
        for (short descIndex = 0; descIndex < descCount; ++descIndex)
        {
            string descLocale = reader.ReadString();
            string descValue = reader.ReadString();
            if (descLocale.IsEqual(Localization.GetLocale()))
            {
                this._desc = descValue;
            }
        }
    }

    public static void LoadAsset()
    {
        Object asset = AssetLoader.LoadAsset("config.bundle", "HorseSkill");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "HorseSkill";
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

        array.Clear();
        dict.Clear();

        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            ConfHorseSkill value = new ConfHorseSkill();
            value.Read(reader);
            array.Add(value);

            // A second row with the same sn and level makes Add throw, which ends the load with
            // only the earlier rows stored.
            int[] key = new int[] { value.sn, value.level };
            dict.Add(key, value);
        }
    }

    public static ConfHorseSkill Get(int sn, int level)
    {
        ConfHorseSkill value;
        // The pair is packed sn first, the same layout the stored keys use.
        int[] key = new int[] { sn, level };
        if (dict.TryGetValue(key, out value))
        {
            return value;
        }
        else
        {
            return null;
        }
    }

    public static ConfHorseSkill Get(string propertyName, object propertyValue)
    {
        System.Type t = typeof(ConfHorseSkill);
        PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        // An int field such as atkProb can be searched with a long or a string; ChangeType turns
        // it into an int before the boxed Equals. A value that cannot convert makes ChangeType
        // throw.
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
