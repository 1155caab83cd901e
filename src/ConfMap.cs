/*
 * Holds map settings read from the Map asset in config.bundle: a localized name, type, asset name,
 * scene flag, three music names, volume and two integer references. OnLoadObject parses every row
 * with Read, stores it in array and indexes it by sn in dict; Get(int) uses dict, and Get(string,
 * object) scans array. A failed or still pending load leaves whatever rows were stored before.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;


public class ConfMap {
    private int _sn;
    private string _name;
    private int _type;
    private double _width;
    private double _height;
    private string _asset;
    private bool _multiScene;
    private string _music;
    private string _fightingMusic;
    private string _bossMusic;
    private float _musicVolume;
    private int _posID;
    private int _transferId;

    // 地图ID
    public int sn
    {
        get { return _sn; }
    }

    // 地图名称
    public string name
    {
        get { return _name; }
    }

    // 地图类型
    public int type
    {
        get { return _type; }
    }

    // 地图宽度
    public double width
    {
        get { return _width; }
    }

    // 地图高度
    public double height
    {
        get { return _height; }
    }

    // 美术资源
    public string asset
    {
        get { return _asset; }
    }

    // 是否多场景
    public bool multiScene
    {
        get { return _multiScene; }
    }

    // 背景音乐
    public string music
    {
        get { return _music; }
    }

    // 冒险背景音乐
    public string fightingMusic
    {
        get { return _fightingMusic; }
    }

    // BOSS战背景音乐
    public string bossMusic
    {
        get { return _bossMusic; }
    }

    // 音乐音量
    public float musicVolume
    {
        get { return _musicVolume; }
    }

    // 本地图的主角初始位置组
    public int posID
    {
        get { return _posID; }
    }

    // 地图传送绑定
    public int transferId
    {
        get { return _transferId; }
    }

    /// <summary>
    /// Field order here is the binary layout of a row: Int32 sn, the localized name block, Int32
    /// type, the asset string, a one-byte Boolean, three music strings, a 4-byte Single volume,
    /// then two Int32 values.
    /// </summary>
    private void Read(System.IO.BinaryReader reader) {
        _sn = reader.ReadInt32();
        _name = string.Empty;
        // The last locale match wins; if none matches the current locale, name stays empty.
        int lengthName = reader.ReadInt16();
        for (int i = 0; i < lengthName; i++) {
            string locale = reader.ReadString();
            string name = reader.ReadString();
            if (EnumUtils.IsEqual(locale, Localization.GetLocale()))
                _name = name;
        }

        _type = reader.ReadInt32();
        _asset = reader.ReadString();
        // ReadBoolean consumes one byte and treats any nonzero byte as true.
        _multiScene = reader.ReadBoolean();
        _music = reader.ReadString();
        _fightingMusic = reader.ReadString();
        _bossMusic = reader.ReadString();
        _musicVolume = reader.ReadSingle();
        _posID = reader.ReadInt32();
        _transferId = reader.ReadInt32();
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadAsset() {
        // The loaded object goes straight to the same parser the async callback uses.
        UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "Map", false);
        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// 异步加载配置文件
    /// </summary>
    public static void LoadAssetAsync() {
        string name = "config.bundle";
        string assetName = "Map";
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

        // Clearing follows the TextAsset check, so a bad asset never empties a table already in
        // use.
        array.Clear();
        dict.Clear();

        int length = reader.ReadInt32();
        for (int i = 0; i < length; i++) {
            ConfMap conf = new ConfMap();
            conf.Read(reader);
            array.Add(conf);
            dict.Add(conf.sn, conf);
        }
    }

    public static ConfMap Get(int id) {
        ConfMap conf;
        if (dict.TryGetValue(id, out conf))
            return conf;
        return null;
    }

    public static ConfMap Get(string propertyName, object propertyValue) {
        Type type = typeof(ConfMap);
        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        // Example: Get("multiScene", 1) converts the int 1 to bool true through Convert.ChangeType
        // and returns the first multi-scene map; Get("musicVolume", 0.5) converts the double to
        // float 0.5f and matches only an exactly equal stored volume.
        if (propertyInfo != null && propertyInfo.PropertyType != propertyValue.GetType())
            propertyValue = Convert.ChangeType(propertyValue, propertyInfo.PropertyType);
        if (propertyInfo != null) {
            //propertyName对应的字段存在
            for (int i = 0; i < array.Count; i++) {
                object itemValue = propertyInfo.GetValue(array[i], null);
                // array keeps file order, so with several matches the earliest row in the asset is
                // returned.
                if (itemValue.Equals(propertyValue))
                    return array[i];
            }
        }
        return null;
    }

    public static List<ConfMap> array = new List<ConfMap>();
    static Dictionary<int, ConfMap> dict = new Dictionary<int, ConfMap>();

    private static ObjectCallback onLoadCallback;
}
