/*
 * Holds a table of per-level stat rows read from the LevelUp asset in config.bundle. LoadAsset
 * loads it synchronously, while LoadAssetAsync hands OnLoadObject to AssetLoader as a callback;
 * both paths end in OnLoadObject, which rebuilds the shared static array and dict from the asset
 * bytes. Get(int) finds a row by sn through dict, and Get(string, object) scans array by
 * reflection. Both return null until a load has finished.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;


public class ConfLevelUp {
    private int _sn;
    private int _turn;
    private int _level;
    private int _expUpgrade;
    private int _lvHpMax;
    private int _lvAtk;
    private int _lvDef;
    private int _lvActMax;
    private int _lvActAdd;
    private int _combatHpMax;
    private int _combatAtk;
    private int _combatDef;

    // 自增ID
    public int sn
    {
        get { return _sn; }
    }

    // 转生转数
    public int turn
    {
        get { return _turn; }
    }

    // 角色等级
    public int level
    {
        get { return _level; }
    }

    // 下一级所需经验
    public int expUpgrade
    {
        get { return _expUpgrade; }
    }

    // 生命上限
    public int lvHpMax
    {
        get { return _lvHpMax; }
    }

    // 攻击力
    public int lvAtk
    {
        get { return _lvAtk; }
    }

    // 防御力
    public int lvDef
    {
        get { return _lvDef; }
    }

    // 耐力上限
    public int lvActMax
    {
        get { return _lvActMax; }
    }

    // 消灭怪物获得耐力
    public int lvActAdd
    {
        get { return _lvActAdd; }
    }

    // 战力补充生命上限
    public int combatHpMax
    {
        get { return _combatHpMax; }
    }

    // 战力补充攻击力
    public int combatAtk
    {
        get { return _combatAtk; }
    }

    // 战力补充防御力
    public int combatDef
    {
        get { return _combatDef; }
    }

    /// <summary>
    /// Reads twelve 4-byte little-endian integers in declaration order, 48 bytes per row; the asset
    /// must use this same order, or every later value and every later row is shifted.
    /// </summary>
    private void Read(System.IO.BinaryReader reader) {
        _sn = reader.ReadInt32();
        _turn = reader.ReadInt32();
        _level = reader.ReadInt32();
        _expUpgrade = reader.ReadInt32();
        _lvHpMax = reader.ReadInt32();
        _lvAtk = reader.ReadInt32();
        _lvDef = reader.ReadInt32();
        _lvActMax = reader.ReadInt32();
        _lvActAdd = reader.ReadInt32();
        _combatHpMax = reader.ReadInt32();
        _combatAtk = reader.ReadInt32();
        _combatDef = reader.ReadInt32();
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadAsset() {
        UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "LevelUp", false);
        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// 异步加载配置文件
    /// </summary>
    public static void LoadAssetAsync() {
        string name = "config.bundle";
        string assetName = "LevelUp";
        // The delegate is created once and cached, so repeated async loads pass the same
        // ObjectCallback instance.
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

        // Clearing happens only after the asset proved to be a TextAsset, so a failed load keeps
        // the old rows and a successful one replaces them all.
        array.Clear();
        dict.Clear();

        int length = reader.ReadInt32();
        for (int i = 0; i < length; i++) {
            ConfLevelUp conf = new ConfLevelUp();
            conf.Read(reader);
            array.Add(conf);
            // Dictionary.Add throws on a repeated sn, stopping the load with the earlier rows
            // already stored.
            dict.Add(conf.sn, conf);
        }
    }

    public static ConfLevelUp Get(int id) {
        ConfLevelUp conf;
        if (dict.TryGetValue(id, out conf))
            return conf;
        return null;
    }

    public static ConfLevelUp Get(string propertyName, object propertyValue) {
        Type type = typeof(ConfLevelUp);
        // Example: Get("level", 5L) sees that long differs from int, converts the value to int 5,
        // and returns the first row with level 5; without this a boxed long would never equal a
        // boxed int. An unknown name returns null; propertyValue must not be null once the name is
        // found.
        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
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

    public static List<ConfLevelUp> array = new List<ConfLevelUp>();
    static Dictionary<int, ConfLevelUp> dict = new Dictionary<int, ConfLevelUp>();

    private static ObjectCallback onLoadCallback;
}
