/*
 * Loads the HorseSkillAct table from config.bundle, where each row is sn, skillSn and an action
 * name string. OnLoadObject, reached from either load method, refills array in file order and
 * fills dict keyed by the pair sn and skillSn. Get(sn, skillSn) looks up that pair. Get(string,
 * object) scans array through reflection for the first row whose named property matches.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using UniCore;
using Object = UnityEngine.Object;

public class ConfHorseSkillAct
{
    public static List<ConfHorseSkillAct> array = new List<ConfHorseSkillAct>();
    /// <summary>
    /// The int[] keys rely on this comparer, because each Get call builds a new array that would
    /// never equal a stored one by reference.
    /// </summary>
    private static Dictionary<int[], ConfHorseSkillAct> dict = new Dictionary<int[], ConfHorseSkillAct>(new SoltaDor.KeyComparer());
    private static ObjectCallback s_ObjectCallback;

    public ConfHorseSkillAct()
    {
    }

    public int sn
    {
        get { return _sn; }
    }
    private int _sn;

    public int skillSn
    {
        get { return _skillSn; }
    }
    private int _skillSn;

    public string actName
    {
        get { return _actName; }
    }
    private string _actName;

    private void Read(BinaryReader reader)
    {
        this._sn = reader.ReadInt32();
        this._skillSn = reader.ReadInt32();
        // ReadString reads a length prefix and then UTF-8 text, so the size of a row varies with
        // the length of its action name.
        this._actName = reader.ReadString();
    }

    public static void LoadAsset()
    {
        Object asset = AssetLoader.LoadAsset("config.bundle", "HorseSkillAct");
        OnLoadObject(null, asset, null);
    }

    public static void LoadAssetAsync()
    {
        string bundleName = "config.bundle";
        string assetName = "HorseSkillAct";
        // The delegate is created once and kept in s_ObjectCallback, so repeated calls pass the
        // same instance. The table changes only when OnLoadObject runs and keeps its old rows
        // until then.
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
            ConfHorseSkillAct value = new ConfHorseSkillAct();
            value.Read(reader);
            array.Add(value);

            // The key packs sn first and skillSn second, the same order Get uses. A repeated pair
            // makes Add throw partway through the load.
            int[] key = new int[] { value.sn, value.skillSn };
            dict.Add(key, value);
        }
    }

    public static ConfHorseSkillAct Get(int sn, int skillSn)
    {
        ConfHorseSkillAct value;
        int[] key = new int[] { sn, skillSn };
        if (dict.TryGetValue(key, out value))
        {
            return value;
        }
        else
        {
            return null;
        }
    }

    public static ConfHorseSkillAct Get(string propertyName, object propertyValue)
    {
        System.Type t = typeof(ConfHorseSkillAct);
        PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (null != p && p.PropertyType != propertyValue.GetType())
        {
            propertyValue = System.Convert.ChangeType(propertyValue, p.PropertyType);
        }
        if (null != p)
        {
            for (int i = 0; i < array.Count; ++i)
            {
                // For a string property such as actName, Equals compares the text, so a name
                // search returns the first row whose actName matches exactly.
                if (p.GetValue(array[i], null).Equals(propertyValue))
                {
                    return array[i];
                }
            }
        }
        return null;
    }
}
