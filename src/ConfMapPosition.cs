/*
 * Holds groups of start positions and facings read from the MapPosition asset in config.bundle,
 * each group kept as two arrays of raw strings. OnLoadObject parses rows with Read, lists them in
 * array and indexes them by sn in dict for Get(int).
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UniCore;


public class ConfMapPosition {
    private int _sn;
    private string[] _humanPos;
    private string[] _humanDir;

    // 位置组ID
    public int sn
    {
        get { return _sn; }
    }

    // 主角位置池（X，Y，Z）
    public string[] humanPos
    {
        get { return _humanPos; }
    }

    // 主角朝向池
    public string[] humanDir
    {
        get { return _humanDir; }
    }

    /// <summary>
    /// Each array is an Int16 count followed by that many length-prefixed strings; a count of 0
    /// yields an empty array rather than null. The two arrays have separate counts, and Read does
    /// not check that they match.
    /// </summary>
    private void Read(System.IO.BinaryReader reader) {
        _sn = reader.ReadInt32();
        int d_humanPos = reader.ReadInt16();
        _humanPos = new string[d_humanPos];
        for (int w_humanPos = 0; w_humanPos < d_humanPos; w_humanPos++) {
            // Entries are stored as text exactly as read; nothing here parses them.
            _humanPos[w_humanPos] = reader.ReadString();
        }

        int d_humanDir = reader.ReadInt16();
        _humanDir = new string[d_humanDir];
        for (int w_humanDir = 0; w_humanDir < d_humanDir; w_humanDir++) {
            _humanDir[w_humanDir] = reader.ReadString();
        }
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static void LoadAsset() {
        UnityEngine.Object obj = AssetLoader.LoadAsset("config.bundle", "MapPosition", false);
        OnLoadObject(null, obj, null);
    }

    /// <summary>
    /// 异步加载配置文件
    /// </summary>
    public static void LoadAssetAsync() {
        string name = "config.bundle";
        string assetName = "MapPosition";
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

        // The row count comes first; each row's length varies with its array counts, so rows can
        // only be read in sequence.
        int length = reader.ReadInt32();
        for (int i = 0; i < length; i++) {
            ConfMapPosition conf = new ConfMapPosition();
            conf.Read(reader);
            array.Add(conf);
            // A repeated sn makes Dictionary.Add throw, ending the load partway.
            dict.Add(conf.sn, conf);
        }
    }

    public static ConfMapPosition Get(int id) {
        ConfMapPosition conf;
        if (dict.TryGetValue(id, out conf))
            return conf;
        return null;
    }

    public static ConfMapPosition Get(string propertyName, object propertyValue) {
        Type type = typeof(ConfMapPosition);
        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        // For humanPos or humanDir, Equals compares array references, so only the very array held
        // by a row matches; a freshly built array with the same strings does not. Searching by sn
        // works by value.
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

    public static List<ConfMapPosition> array = new List<ConfMapPosition>();
    static Dictionary<int, ConfMapPosition> dict = new Dictionary<int, ConfMapPosition>();

    private static ObjectCallback onLoadCallback;
}
