/*
 * Holds monster stat rows read from the MonsterProp asset in config.bundle, keyed by the pair of
 * monster type and level rather than by a single ID. Each row pairs a list of property names with
 * a list of integer values. OnLoadObject fills array and a dict keyed by two-element int arrays,
 * which Get(int, int) queries.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;


public class ConfMonsterProp {
    private int _monsterType;
    private int _monsterLevel;
    private string[] _propName;
    private int[] _propValue;

    // 怪物类型
    public int monsterType
    {
        get { return _monsterType; }
    }

    // 怪物等级
    public int monsterLevel
    {
        get { return _monsterLevel; }
    }

    // 属性名称
    public string[] propName
    {
        get { return _propName; }
    }

    // 怪物属性
    public int[] propValue
    {
        get { return _propValue; }
    }

    /// <summary>
    /// propName and propValue each have their own Int16 count; Read does not check that the two
    /// lists have the same length.
    /// </summary>
    private void Read(System.IO.BinaryReader reader) {
        _monsterType = reader.ReadInt32();
        _monsterLevel = reader.ReadInt32();
        int length_propName = reader.ReadInt16();
        _propName = new string[length_propName];
        for (int i = 0; i < length_propName; i++) {
            _propName[i] = reader.ReadString();
        }

        int count_propValue = reader.ReadInt16();
        _propValue = new int[count_propValue];
        for (int i = 0; i < count_propValue; i++) {
            _propValue[i] = reader.ReadInt32();
        }
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadAsset() {
        UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "MonsterProp", false);
        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// 异步加载配置文件
    /// </summary>
    public static void LoadAssetAsync() {
        string name = "config.bundle";
        string assetName = "MonsterProp";
        if (onLoadCallback == null) {
            onLoadCallback = OnLoadObject;
        }

        AssetLoader.LoadAssetAsync(name, assetName, onLoadCallback);
    }

    private static void OnLoadObject(string name, UnityEngine.Object obj, object callbackData) {
        TextAsset text = obj as TextAsset;
        if (text == null) {
            Log.Asset.Error("text asset is null");
            return;
        }

        MemoryStream stream = new MemoryStream(text.bytes);
        BinaryReader reader = new BinaryReader(stream);

        array.Clear();
        dict.Clear();

        int length = reader.ReadInt32();
        for (int i = 0; i < length; i++) {
            ConfMonsterProp conf = new ConfMonsterProp();
            conf.Read(reader);
            array.Add(conf);
            // The key is a new two-element array per row, type first and level second; Get must
            // build its key in the same order.
            int[] key = new int[] { conf.monsterType, conf.monsterLevel };
            dict.Add(key, conf);
        }
    }

    public static ConfMonsterProp Get(int monsterType, int monsterLevel) {
        ConfMonsterProp conf;
        // int[] compares by reference by default, so finding a row with this freshly built key
        // depends on the KeyComparer given to dict.
        int[] key = new int[] { monsterType, monsterLevel };
        if (dict.TryGetValue(key, out conf))
            return conf;
        return null;
    }

    public static ConfMonsterProp Get(string propertyName, object propertyValue) {
        Type type = typeof(ConfMonsterProp);
        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        // Only monsterType and monsterLevel are searchable by value here; for propName and
        // propValue, Equals compares array references.
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        if (propertyInfo != null) {
            //propertyName对应的字段存在
            for (int i = 0; i < array.Count; i++) {
                object itemValue = propertyInfo.GetValue(array[i], null);
                if (itemValue.Equals(propertyValue))
                    return array[i];
            }
        }
        return null;
    }

    public static List<ConfMonsterProp> array = new List<ConfMonsterProp>();
    /// <summary>
    /// The dictionary is built with SoltaDor.KeyComparer because separate int[] keys are otherwise
    /// never equal; with the default comparer, Get(int, int) would return null for every call.
    /// </summary>
    static Dictionary<int[], ConfMonsterProp> dict = new Dictionary<int[], ConfMonsterProp>(new SoltaDor.KeyComparer());

    private static ObjectCallback onLoadCallback;
}
